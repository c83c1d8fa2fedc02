using CoreSystem;
using CoreSystem.Expander;
using UnityEngine;

namespace OperationScene
{
	/// <summary>
	/// シーン「OperationScene」の、スクリプトのフィールドが指さずシーンファイルが置いていた部品：
	/// 投資・回復ボタンの処理の結び付け、
	/// 師団の入れ替えボタンのドラッグ（DivisionsHandler が GetComponent で取る DrugExpander）と、
	/// スキルの説明を出す InfoEventHandler（UnitInfoHandler が GetComponent で取る）、部品の絵の表（SetAsset）、お気に入りボタンの画像。
	/// </summary>
	public class OperationSceneLayout : MonoBehaviour
	{
		[SerializeField]
		OperationControl _control;

		/// <summary>内政の投資ボタン（資源ごと、buttonIndex が資源の番号）</summary>
		[SerializeField, SetComponent("./OperationControl/OperationCanvas/panel/controlplate/resource{0}", 6)]
		ButtonExpander[] _investment;

		/// <summary>全ユニット・全師団の回復ボタン</summary>
		[SerializeField, SetComponent("./OperationControl/OperationCanvas/button/units")]
		ButtonExpander _units;

		[SerializeField, SetComponent("./OperationControl/OperationCanvas/button/divs")]
		ButtonExpander _divs;

		/// <summary>回復の割合の切り替え</summary>
		[SerializeField, SetComponent("./OperationControl/OperationCanvas/button/health")]
		ButtonExpander _health;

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

		[SerializeField, SetComponent("./OperationControl/UnitInfoCanvas/info/panel/unitskills/movement")]
		InfoEventHandler _movement;

		[SerializeField, SetComponent("./OperationControl/UnitInfoCanvas/info/panel/unitskills/assist")]
		InfoEventHandler _assist;

		[SerializeField, SetComponent("./OperationControl/UnitInfoCanvas/info/panel/unitskills/leader{0}", 2)]
		InfoEventHandler[] _leader;

		[SerializeField, SetComponent("./OperationControl/UnitInfoCanvas/info/panel/unitskills/disleader{0}", 2)]
		InfoEventHandler[] _disleader;

		[SerializeField, SetComponent("./OperationControl/UnitInfoCanvas/info/panel/unitstatus/nskill")]
		InfoEventHandler _nskill;

		[SerializeField, SetComponent("./OperationControl/UnitInfoCanvas/info/panel/unitskills/reg{0}", 2)]
		InfoEventHandler[] _reg;

		/// <summary>お気に入りボタンの Button とその画像（UnitInfoHandler が色を変える）</summary>
		[SerializeField, SetComponent("./OperationControl/UnitInfoCanvas/info/panel/unitimage/Fav")]
		UnityEngine.UI.Button _favButton;

		[SerializeField, SetComponent("./OperationControl/UnitInfoCanvas/info/panel/unitimage/Fav")]
		UnityEngine.UI.Image _favImage;

		private void Awake()
		{
			// シーンの部品の絵の表
			SceneAssets.Fill(FindObjectsOfType<MonoBehaviour>());
			this._favButton.targetGraphic = this._favImage;
			for (int i = 0; i < this._investment.Length; i++)
			{
				this._investment[i].buttonIndex = i;
				this._investment[i].onClick.AddListener(this._control.OnInvestment);
			}
			this._units.onClick.AddListener(this._control.OnAllUnitRecovery);
			this._divs.onClick.AddListener(this._control.OnAllDivisionRecovery);
			this._health.onClick.AddListener(this._control.SetSwitchPar);
		}
	}
}
