/*
 * Event component for an equipment target that keeps a reference to a unit list handler; all three
 * of its Unity callbacks are empty.
 */
using CoreSystem;
using CoreSystem.Expander;
using DataSet;
using FunctionSets;
using HomeScene;
using UnityEngine;
using UnityEngine.UI;

namespace EquipScene {
    /// <summary>装備セット対象のイベント処理コンポーネント.</summary>
    public class SetEquipReceiver : CoreMonoBehaviour {
        #region Field inspector
        /// <summary>
        /// Parent list handler, assigned in the inspector.
        /// </summary>
        [SerializeField]
        private UnitListHandler _parent = default;
        #endregion

        #region MonoBehaviour
        /// <summary>スクリプトインスタンスがロードされた時に呼び出されます.</summary>
        private void Awake() {

        }
        /// <summary>フレームを開始する前に共有</summary>
        private void Start() {

        }
        /// <summary>フレームごとに呼び出されます.</summary>
        private void Update() {

        }
        #endregion
    }
}
