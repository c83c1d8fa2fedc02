using CoreSystem;
using UnityEngine;

namespace EquipScene
{
	/// <summary>
	/// シーン「EquipScene」の、スクリプトのフィールドが指さずシーンファイルが置いていた部品：
	/// ユニット一覧の相手（UnitListHandler が GetComponent で取る IUnitListHandler）と、
	/// スキル・称号の説明を出す InfoEventHandler（各情報表示が GetComponent で取る）、部品の絵の表（SetAsset）。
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

		[SerializeField, SetComponent("./EquipControl/EquipCanvas/panel/itemInfo/panel/skillItem{0}", 2)]
		InfoEventHandler[] _itemSkillItem;

		private void Awake()
		{
			// シーンの部品の絵の表
			SceneAssets.Fill(FindObjectsOfType<MonoBehaviour>());
		}
	}
}
