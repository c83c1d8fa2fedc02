/*
 * One row of a result screen's list of items. Awake fills the serialized text fields by their
 * paths, and Init stores the id and count and writes the name and count text. The
 * FinalResultTreasureCode overload passes the code's id, count and name to the string overload.
 */
using UnityEngine;
using TMPro;
using BattleSystem;

namespace CoreSystem.RootManager
{
	/// <summary>
	/// 結果画面の入手品の欄１つ（名前と個数を出す）
	/// </summary>
	public class VsTreasureDataControl : ComponentsBase
	{
		[SerializeField]
		[SetComponent("Name")]
		private TextMeshProUGUI _name;

		[SerializeField]
		[SetComponent("Count")]
		private TextMeshProUGUI _count;

		/// <summary>アイテムの識別子</summary>
		public string id = "";

		/// <summary>個数</summary>
		public int count = 0;

		private void Awake()
		{
			// Must run before Init, because Init writes into _name and _count.
			this.SetControlComponents();
		}

		/// <summary>最終結果の入手品（owner：並べた画面）</summary>
		public void Init(ControlBase owner, FinalResultTreasureCode code)
		{
			this.Init(code.id, code.count, code.name);
		}

		/// <summary>入手品（識別子・個数・名前）</summary>
		public void Init(string id, int count, string name)
		{
			this.id = id;
			this.count = count;
			this._name.text = name;
			// For example, a count of 3 shows "×3".
			this._count.text = "×" + count;
		}
	}
}
