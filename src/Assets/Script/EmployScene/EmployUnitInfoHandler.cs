/*
 * Shows one candidate unit's summary from a HeroineData kept in its ExpanderData. SetData stores
 * the object, and UpdateDraw reads it back to fill the name, face sprite, count and love values,
 * the point gauge and an evaluation mark. ResetDraw, which also runs from Awake, zeroes the text
 * and gauges. SetData must run before UpdateDraw, because UpdateDraw reads the stored object.
 */
using CoreSystem;
using DataSet;
using EquipScene;
using UnityEngine;
using UnityEngine.UI;

namespace EmployScene {
	/// <summary>入社交渉ユニットから表示するユニット情報ハンドラ.</summary>
	public class EmployUnitInfoHandler : CoreMonoBehaviour {
		#region Field inspector
		[SetComponent("panel")]
		[SerializeField]
		private GameObject _panel = default;

		[SetComponent("panel/name")]
		[SerializeField]
		private CoreSystem.Expander.ValueControl _name = default;
		[SetComponent("panel/Image")]
		[SerializeField]
		private Image _image = default;
		[SetComponent("panel/comp")]
		[SerializeField]
		private Image _comp = default;
		[SetComponent("panel/values{0}", 2)]
		[SerializeField]
		private CoreSystem.Expander.ValueControl[] _values = default;
		[SetComponent("panel/lp")]
		[SerializeField]
		private CoreSystem.Expander.ValueControl _lp = default;
		[SetComponent("this")]
		[SerializeField]
		private CoreSystem.Expander.ExpanderData _data = default;

		[SerializeField]
		[SetAsset("EvaluationImageObjects")]
		private EvaluationImageObject _evols;
		#endregion
		#region Field private
		/// <summary>
		/// Evaluation sprite index. -1 means none and is drawn with sprite 0 tinted black; any
		/// other value picks that sprite at normal colour and must lie inside the sprite array.
		/// </summary>
		public int comp = -1;
		#endregion
		#region Property
		/// <summary>Expanderデータ.</summary>
		public CoreSystem.Expander.ExpanderData data { get { return _data; } }
		#endregion
		#region MonoBehaviour
		/// <summary>初期化処理.</summary>
		private void Awake() {
			ResetDraw();
		}
		/// <summary>更新処理.</summary>
		private void Start() {

		}
		/// <summary>描画系更新.</summary>
		private void Update() {

		}
		#endregion
		#region Button function
		/// <summary>データ構成用.</summary>
		public void PanelActive(bool b) {
			_panel.SetActive(b);
		}
		/// <summary>データ構成用.</summary>
		public void SetData(object o) {
			_data.Set(o);
		}
		/// <summary>表示更新を行う.</summary>
		public void UpdateDraw() {
			HeroineData hd = _data.Get<HeroineData>();
			_name.text = hd.name;
			// The face sprite is loaded from a fixed resource prefix joined to the unit's list
			// image name.
			_image.sprite = CoreSystem.AssetLoad.Resource<Sprite>("chip_face_mam_124:" + hd.listImage);
			_values[0].value1 = hd.spawns.count;
			_values[1].value1 = hd.love;
			_lp.max1 = hd.spawns.pointMax;
			_lp.value1 = hd.spawns.pointNow;
			// The evaluation image is optional; without it only the text and gauges are updated.
			if (_comp != null) {
				if (comp == -1) {
					_comp.sprite = _evols.sprites[0];
					_comp.color = Color.black;
				} else {
					_comp.sprite = _evols.sprites[comp];
					_comp.color = Color.white;
				}
			}
		}
		/// <summary>クリア処理を行う.</summary>
		public void ResetDraw(){
			_name.text = "";
			_values[0].value1 = 0;
			_values[1].value1 = 0;
			_lp.value1 = 0;
			_lp.max1 = 0;
			if (_comp != null) {
				_comp.sprite = _evols.sprites[0];
				_comp.color = Color.black;
			}
		}
		#endregion
	}
}
