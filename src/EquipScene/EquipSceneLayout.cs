using CoreSystem;
using UnityEngine;

namespace EquipScene
{
	/// <summary>
	/// シーン「EquipScene」の、スクリプトのフィールドが指さずシーンファイルが置いていた部品：
	/// ユニット一覧の相手（UnitListHandler が GetComponent で取る IUnitListHandler）と、
	/// スキル・称号の説明を出す InfoEventHandler（各情報表示が GetComponent で取る）、部品の絵の表（SetAsset）、お気に入りボタンの画像。
	/// </summary>
	public class EquipSceneLayout : MonoBehaviour
	{
		[SerializeField, SetComponent("./EquipControl/UnitListCanvas")]
		UnitListEquipHandler _unitList;

		[SerializeField, SetComponent("./EquipControl/UnitInfoCanvas/info/panel/unitskills/skill{0}", 8)]
		InfoEventHandler[] _skill;

		[SerializeField, SetComponent("./EquipControl/UnitInfoCanvas/info/panel/unitskills/skillTitle{0}", 2)]
		InfoEventHandler[] _skillTitle;

		[SerializeField, SetComponent("./EquipControl/UnitInfoCanvas/info/panel/unitskills/skillItem{0}", 5)]
		InfoEventHandler[] _skillItem;

		[SerializeField, SetComponent("./EquipControl/UnitInfoCanvas/info/panel/unitskills/tactics{0}", 5)]
		InfoEventHandler[] _tactics;

		[SerializeField, SetComponent("./EquipControl/UnitInfoCanvas/info/panel/unitskills/movement")]
		InfoEventHandler _movement;

		[SerializeField, SetComponent("./EquipControl/UnitInfoCanvas/info/panel/unitskills/assist")]
		InfoEventHandler _assist;

		[SerializeField, SetComponent("./EquipControl/UnitInfoCanvas/info/panel/unitskills/leader{0}", 2)]
		InfoEventHandler[] _leader;

		[SerializeField, SetComponent("./EquipControl/UnitInfoCanvas/info/panel/unitskills/disleader{0}", 2)]
		InfoEventHandler[] _disleader;

		[SerializeField, SetComponent("./EquipControl/UnitInfoCanvas/info/panel/unitstatus/nskill")]
		InfoEventHandler _nskill;

		[SerializeField, SetComponent("./EquipControl/UnitInfoCanvas/info/panel/unitskills/reg{0}", 2)]
		InfoEventHandler[] _reg;

		[SerializeField, SetComponent("./EquipControl/EquipCanvas/panel/itemInfo/panel/skillItem{0}", 2)]
		InfoEventHandler[] _itemSkillItem;

		/// <summary>お気に入りボタンの Button とその画像（UnitInfoHandler が色を変える）</summary>
		[SerializeField, SetComponent("./EquipControl/UnitInfoCanvas/info/panel/unitimage/Fav")]
		UnityEngine.UI.Button _favButton;

		[SerializeField, SetComponent("./EquipControl/UnitInfoCanvas/info/panel/unitimage/Fav")]
		UnityEngine.UI.Image _favImage;

		private void Awake()
		{
			// シーンの部品の絵の表
			SceneAssets.Fill(FindObjectsOfType<MonoBehaviour>());
			this._favButton.targetGraphic = this._favImage;
		}
	}
}
