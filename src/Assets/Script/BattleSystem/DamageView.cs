/*
 * Shows a floating damage number for a battle unit and removes it once shown. Init hands unit,
 * camera, target and offset to the PanelViewBase helpers and picks the wait factor. Play shows the
 * text, waits 0.15 real seconds, positions it again and moves it. It then waits on the view's
 * click-skip flag before Delete destroys the object.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using CoreSystem.DataAccess;
using DataSet;

namespace BattleSystem
{
    public class DamageView : PanelViewBase
    {
        #region //

        public TextMeshProUGUI text;

        #endregion //
        #region //
        private bool isMove;
        private float xWait;
        private Coroutine viewPanel;
        private int _damage;

        /// <summary>
        /// Stores the magnitude only: SetDamage with -120 or 120 both display 120.
        /// </summary>
        private int damage {
          set { _damage = value < 0 ? -value : value; }
          get { return _damage; } }

        public void SetDamage(string mode, int v)
        {
            damage = v;
        }

        public void Init(int unit, Camera cam, GameObject obj, Transform target, Vector2 offset,BattleView bv,UnitMotionControl umc)
        {
            Init(unit,bv,umc);
            SetCamera(cam,obj);
            OnConvert(target,offset);
            // xWait becomes -1 when the view is in click mode, otherwise the view's own wait
            // factor.
            xWait = view.isClick ? -1f : 1f * view.xWait;
        }

        void ShowDamage()
        {
            OnView();
            // Text is written on this object's own TextMeshPro component.
            GetComponent<TextMeshProUGUI>().text = damage.ToString();
            gameObject.SetActive(true);
            StartCoroutine(ShowDamagePlate());
        }

        IEnumerator ShowDamagePlate()
        {
            isMove = true;

            // スキル名表示後に存在した表示のずれ問題がうまくいったのか予測できない...
            yield return new WaitForSecondsRealtime(0.15f);

            // Positioning is run a second time after the delay before the panel moves.
            OnView();

            // 残像対策
            int zanzo = 0;
            if (GetComponent<RectTransform>().localPosition.x < 0) {
              zanzo = -zanzo;
            }
            var x = GetComponent<RectTransform>().position.x + zanzo;

            gameObject.SetActive(true);

            MoveDamagePanel(x);

            // Deletion waits on a predicate over view.isClickSkip through WaitForSecondsSkipFunc.
            yield return new WaitForSecondsSkipFunc(-1, () => !view.isClickSkip);
            Delete();
        }

        IEnumerator HideDamage()
        {
            CDebug.Logx(CDEnum.BTL, "ダメージオブジェクト消去開始(" + gameObject.name + ")");
            CDebug.Logx(CDEnum.BTL, "削除完了(" + gameObject.name + ")");
            // Unity defers Destroy to the end of the frame, so OnClose and the isMove reset below
            // still run.
            Destroy(gameObject);
            OnClose();

            isMove = false;
            yield break;
        }

        public void Play()
        {
            ShowDamage();
        }

        public void Delete()
        {
            CDebug.Logx(CDEnum.BTL, "damage:消去スタートコルーチン");
            StartCoroutine(HideDamage());
        }
        #endregion //
    }
}
