/*
 * Shows one heroine's panel on the mission screen. SetData stores an object in ExpanderData, and
 * UpdateDraw reads it back as HeroineData to show name, face, spawn count, love and LP. So SetData
 * must come before UpdateDraw. PanelActive hides unused blocks, and ResetDraw blanks the text and
 * numbers on Awake.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using CoreSystem;
using CoreSystem.Expander;
using DataSet;
using CoreSystem.UI;

namespace MissionScene
{
	public class MissionUnitInfoHandler : CoreMonoBehaviour
	{
		[SerializeField, SetComponent("panel")]
		GameObject _panel = null;
		[SerializeField, SetComponent("panel/name")]
		ValueControl _name = null;
		[SerializeField, SetComponent("panel/Image")]
		Image _image = null;
		[SerializeField, SetComponent("panel/values{0}", 2)]
		ValueControl[] _values = null;
		[SerializeField, SetComponent("panel/lp")]
		ValueControl _lp = null;

		[SerializeField, SetComponent("this")]
		ExpanderData _data = null;

		public ExpanderData data { get { return _data; } }
		// Use this for initialization
		void Awake()
		{
			ResetDraw();
		}

		// Use this for initialization
		void Start()
		{

		}

		// Update is called once per frame
		void Update()
		{

		}

		public void PanelActive(bool b)
		{
			_panel.SetActive(b);
		}

		public void SetData(object o)
		{
			_data.Set(o);
		}

		public void UpdateDraw()
		{
			// Get returns what SetData last stored, read here as HeroineData.
			var data = _data.Get<HeroineData>();

			_name.text = data.name;
			// The face sprite is looked up by listImage within the "td16_chip_face_rectangle_L"
			// resource.
			_image.sprite = CoreSystem.AssetLoad.Resource<Sprite>("td16_chip_face_rectangle_L:" + data.listImage);
			_values[0].value1 = data.spawns.count;
			_values[1].value1 = data.love;
			_lp.value1 = data.spawns.pointNow;
			// LP is shown as the current point over its maximum.
			_lp.max1 = data.spawns.pointMax;
		}

		public void ResetDraw()
		{
			_name.text = "";
			_values[0].value1 = 0;
			_values[1].value1 = 0;
			_lp.value1 = 0;
			_lp.max1 = 0;
		}
	}
}
