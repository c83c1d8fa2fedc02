using CoreSystem;
using CoreSystem.Expander;
using UnityEngine;

namespace MissionScene
{
	/// <summary>
	/// シーン「MissionScene」の、スクリプトのフィールドが指さずシーンファイルが置いていた部品：
	/// ミッション一覧の行（ListButtonHandler と行番号）、ボタンの処理の結び付け、部品の絵の表。
	/// </summary>
	public class MissionSceneLayout : MonoBehaviour
	{
		[SerializeField]
		MissionControl _control;

		/// <summary>一覧の行：ミッション表（LDMissionDataSet）の行数に足りる 16 とした</summary>
		[SerializeField, SetComponent("./MissionControl/EventCanvas/eventlist/plate_list/List/row{0}", 16)]
		ListButtonHandler[] _rows;

		[SerializeField, SetComponent("./MissionControl/EventCanvas/eventlist/plate_list/List/row{0}", 16)]
		SimpleListBaseExpanderReciever[] _rowIndex;

		[SerializeField, SetComponent("./MissionControl/EventCanvas/info/platetop/Button")]
		ButtonExpander _start;

		[SerializeField, SetComponent("./MissionControl/LoveCanvas/lovers/bottom/Button{0}", 2)]
		ButtonExpander[] _lover;

		private void Awake()
		{
			SceneAssets.Fill(FindObjectsOfType<MonoBehaviour>());
			foreach (ListButtonHandler row in this._rows)
			{
				ButtonExpander b = row.GetComponent<ButtonExpander>();
				b.onClick.AddListener(this._control.OnSelectSet);
			}
			this._start.onClick.AddListener(this._control.OnDone);
			for (int i = 0; i < this._lover.Length; i++)
			{
				this._lover[i].buttonIndex = i;
				this._lover[i].onClick.AddListener(this._control.OnLoverSwicth);
			}
		}
	}
}
