using CoreSystem;
using CoreSystem.Expander;
using UnityEngine;

namespace OperationScene
{
	/// <summary>
	/// シーン「OperationScene」の、スクリプトのフィールドが指さずシーンファイルが置いていた部品：
	/// 師団の入れ替えボタンのドラッグ（DivisionsHandler が GetComponent で取る DrugExpander）と、
	/// スキルの説明を出す InfoEventHandler（UnitInfoHandler が GetComponent で取る）、部品の絵の表（SetAsset）。
	/// </summary>
	public class OperationSceneLayout : MonoBehaviour
	{
		[SerializeField, SetComponent("./OperationControl/DivisionCanvas/divinfo/divblock{0}/panel/divspanel/stor", 6)]
		DrugExpander[] _divstor;

		[SerializeField, SetComponent("./OperationControl/UnitInfoCanvas/info/panel/unitskills/skill{0}", 8)]
		InfoEventHandler[] _skill;

		[SerializeField, SetComponent("./OperationControl/UnitInfoCanvas/info/panel/unitskills/skillTitle{0}", 2)]
		InfoEventHandler[] _skillTitle;

		[SerializeField, SetComponent("./OperationControl/UnitInfoCanvas/info/panel/unitskills/skillItem{0}", 5)]
		InfoEventHandler[] _skillItem;

		[SerializeField, SetComponent("./OperationControl/UnitInfoCanvas/info/panel/unitskills/tactics{0}", 5)]
		InfoEventHandler[] _tactics;

		private void Awake()
		{
			// シーンの部品の絵の表
			SceneAssets.Fill(FindObjectsOfType<MonoBehaviour>());
		}
	}
}
