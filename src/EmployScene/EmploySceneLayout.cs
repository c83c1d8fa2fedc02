using CoreSystem;
using CoreSystem.Expander;
using UnityEngine;

namespace EmployScene
{
	/// <summary>
	/// シーン「EmployScene」の、スクリプトのフィールドが指さずシーンファイルが置いていた部品：
	/// 登用・称号・母体ボタンの処理の結び付け、
	/// ユニット一覧の相手（UnitListHandler が GetComponent で取る IUnitListHandler）と、
	/// スキル・称号の説明を出す InfoEventHandler（各情報表示が GetComponent で取る）、部品の絵の表（SetAsset）、お気に入りボタンの画像。
	/// </summary>
	public class EmploySceneLayout : MonoBehaviour
	{
		[SerializeField]
		EmpolyControl _control;

		[SerializeField, SetComponent("./EmpolyControl/EmpolyCanvas/unit/panel/Done")]
		ButtonExpander _done;

		[SerializeField, SetComponent("./EmpolyControl/EmpolyCanvas/buttonplate/medalbutton")]
		ButtonExpander _medal;

		[SerializeField, SetComponent("./EmpolyControl/EmpolyCanvas/buttonplate/mother")]
		ButtonExpander _mother;

		[SerializeField, SetComponent("./EmpolyControl/UnitListCanvas")]
		UnitListDivisionHandler _unitList;

		[SerializeField, SetComponent("./EmpolyControl/UnitInfoCanvas/info/panel/unitskills/skill{0}", 8)]
		InfoEventHandler[] _skill;

		[SerializeField, SetComponent("./EmpolyControl/UnitInfoCanvas/info/panel/unitskills/skillTitle{0}", 2)]
		InfoEventHandler[] _skillTitle;

		[SerializeField, SetComponent("./EmpolyControl/UnitInfoCanvas/info/panel/unitskills/skillItem{0}", 5)]
		InfoEventHandler[] _skillItem;

		[SerializeField, SetComponent("./EmpolyControl/UnitInfoCanvas/info/panel/unitskills/tactics{0}", 5)]
		InfoEventHandler[] _tactics;

		[SerializeField, SetComponent("./EmpolyControl/UnitInfoCanvas/info/panel/unitskills/movement")]
		InfoEventHandler _movement;

		[SerializeField, SetComponent("./EmpolyControl/UnitInfoCanvas/info/panel/unitskills/assist")]
		InfoEventHandler _assist;

		[SerializeField, SetComponent("./EmpolyControl/UnitInfoCanvas/info/panel/unitskills/leader{0}", 2)]
		InfoEventHandler[] _leader;

		[SerializeField, SetComponent("./EmpolyControl/UnitInfoCanvas/info/panel/unitskills/disleader{0}", 2)]
		InfoEventHandler[] _disleader;

		[SerializeField, SetComponent("./EmpolyControl/UnitInfoCanvas/info/panel/unitstatus/nskill")]
		InfoEventHandler _nskill;

		[SerializeField, SetComponent("./EmpolyControl/UnitInfoCanvas/info/panel/unitskills/reg{0}", 2)]
		InfoEventHandler[] _reg;

		[SerializeField, SetComponent("./EmpolyControl/MedalCanvas/panel/itemInfo/panel/skillItem{0}", 2)]
		InfoEventHandler[] _medalSkillItem;

		/// <summary>お気に入りボタンの Button とその画像（UnitInfoHandler が色を変える）</summary>
		[SerializeField, SetComponent("./EmpolyControl/UnitInfoCanvas/info/panel/unitimage/Fav")]
		UnityEngine.UI.Button _favButton;

		[SerializeField, SetComponent("./EmpolyControl/UnitInfoCanvas/info/panel/unitimage/Fav")]
		UnityEngine.UI.Image _favImage;

		private void Awake()
		{
			// シーンの部品の絵の表
			SceneAssets.Fill(FindObjectsOfType<MonoBehaviour>());
			this._favButton.targetGraphic = this._favImage;
			this._done.onClick.AddListener(this._control.OnCreateUnit);
			this._medal.onClick.AddListener(this._control.OnShowMedal);
			this._mother.onClick.AddListener(this._control.OnShowMother);
		}
	}
}
