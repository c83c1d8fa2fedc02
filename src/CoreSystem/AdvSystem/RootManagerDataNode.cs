/*
 * Builds one route node from the columns of a data line: identifier, name, type, target, mode,
 * entry functions and named exits.
 */
using System;
using System.Collections.Generic;

namespace CoreSystem.AdvSystem
{
	/// <summary>
	/// ルートのノード１つ（ルートのデータの１行）
	/// 行：",guid,名前,種類,シーン名かシナリオ名,モード,関数;関数...,出口=ノード名;出口=ノード名..."
	/// </summary>
	public class RootManagerDataNode
	{
		/// <summary>識別子</summary>
		public string guid = "";

		/// <summary>ノードの名前</summary>
		public string Name = "";

		/// <summary>種類</summary>
		public SCENETYPE sceneType = SCENETYPE.none;

		/// <summary>読み込むシーンの名前か、再生するシナリオの名前</summary>
		public string target = "";

		/// <summary>モード（0:本編。0 以外は本編の後始末（シナリオ終わりの加入など）をしない）</summary>
		public int nodeModeType = 0;

		/// <summary>ノードに入った時に呼ぶ関数（"関数名 引数 引数"）</summary>
		public List<string> func = new List<string>();

		/// <summary>出口（出口の名前 → 次のノードの名前）。ふつうは "next" で出る</summary>
		public Dictionary<string, string> next = new Dictionary<string, string>();

		/// <summary>ルートのデータの１行（列に分けた物）を読む</summary>
		public static RootManagerDataNode Parse(string[] c)
		{
			RootManagerDataNode node = new RootManagerDataNode();
			// Column 0 is never read, so the fields begin at index 1.
			node.guid = c[1].Trim();
			node.Name = c[2].Trim();
			// Enum.Parse throws on a name that is not a SCENETYPE member, so a bad type column
			// fails the whole line.
			node.sceneType = (SCENETYPE)Enum.Parse(typeof(SCENETYPE), c[3].Trim());
			node.target = c[4].Trim();
			// An empty mode column gives 0. Any other text must parse as an integer, or int.Parse
			// throws.
			node.nodeModeType = (c[5].Trim().Length > 0) ? int.Parse(c[5]) : 0;
			foreach (string f in c[6].Split(';'))
			{
				if (f.Trim().Length > 0)
				{
					node.func.Add(f.Trim());
				}
			}
			foreach (string n in c[7].Split(';'))
			{
				// Only entries with exactly one '=' are kept. A repeated exit name overwrites the
				// earlier one, so "next=A;next=B" maps next to B.
				string[] pair = n.Split('=');
				if (pair.Length == 2)
				{
					node.next[pair[0].Trim()] = pair[1].Trim();
				}
			}
			return node;
		}
	}
}
