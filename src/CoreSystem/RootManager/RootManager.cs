/*
 * Drives the game flow as a graph of nodes read from a CSV resource, moving from node to node and
 * recording the current position in the save data. StartFlow and ContinueFlow call Begin, which
 * marks the route as started, registers EndNode as CoreModalControl's go-node handler and loads
 * the route. GoNode runs the node's Pre event and functions, then either loads a scene or leaves
 * at once. EndNode picks the next node from a reserved guid or from the exit names and calls
 * GoNode again. The node list and route name are static; the current node, event handler and
 * reservation belong to the single Instance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CoreSystem.AdvSystem;

namespace CoreSystem.RootManager
{
	/// <summary>
	/// ルート（ゲームの流れ）：ノードからノードへ進める。
	/// ノードは Resources の "adv/ルート名" に並ぶ（RootManagerDataNode）。最初の行が新しいゲームの始まり。
	/// ノードに入ると Pre イベント・ノードの関数を呼び、種類ごとに
	///   SceneName：シーンを読み込む（シーンの画面が CoreModalControl.ModalGoNode(出口) で次へ）
	///   AdvName  ：シナリオのシーンを読み込んで再生する（終わると出口 "next" で次へ）
	///   none     ：そのまま出口 "next" で次へ
	/// ノードを出る時は Post イベントを呼び、出口（over・overflag・SetSelectGoNode の差し替えを先に見る）の先のノードへ。
	/// SetGoNode / SetGoNodeGuid が予約されていれば出口を使わずそのノードへ。
	/// </summary>
	public class RootManager
	{
		/// <summary>ルートのデータの置き場所（Resources 内）</summary>
		public const string ROOT_PATH = "adv/";

		/// <summary>新しいゲームのルート</summary>
		public const string FIRST_ROOT = "rootnode";

		/// <summary>シナリオを再生するシーン</summary>
		public const string ADV_SCENE = "AdvScene";

		/// <summary>ルートを始めたか（シーンを直接起動した時は false）</summary>
		public static bool isStart = false;

		private static RootManager _instance;

		public static RootManager Instance
		{
			// Creates the one instance on first use and returns the same one afterwards.
			get { return _instance = _instance ?? new RootManager(); }
		}

		/// <summary>読み込んだルートの名前</summary>
		private static string _root;

		/// <summary>読み込んだルートのノード</summary>
		private static List<RootManagerDataNode> _nodes;

		/// <summary>ノードのイベント</summary>
		private RootManagerEvent _event;

		/// <summary>今のノード</summary>
		private RootManagerDataNode _current;

		/// <summary>予約された次のノード（SetGoNode / SetGoNodeGuid）</summary>
		private string _goGuid;

		private static List<RootManagerDataNode> Nodes
		{
			get
			{
				// A lookup made before any route is loaded falls back to the first route.
				if (_nodes == null)
				{
					LoadRoot(FIRST_ROOT);
				}
				return _nodes;
			}
		}

		/// <summary>ルートのデータを読む</summary>
		private static void LoadRoot(string root)
		{
			var nodes = new List<RootManagerDataNode>();
			// Each CSV row becomes one node in file order, so index 0 is the first row that
			// StartFlow uses; _nodes is replaced only after the whole file has been read.
			BinaryLoad.LoadCsv(ROOT_PATH + root, (string[] c) => nodes.Add(RootManagerDataNode.Parse(c)));
			_nodes = nodes;
			_root = root;
		}

		/// <summary>名前のノードの guid（無ければ null）</summary>
		public static string GetNameToGuid(string name)
		{
			// If names repeat, the first matching node is used.
			RootManagerDataNode node = Nodes.Find(a => a.Name == name);
			return (node != null) ? node.guid : null;
		}

		/// <summary>今のノード</summary>
		public RootManagerDataNode GetCurrentNode()
		{
			return this._current;
		}

		/// <summary>新しいゲーム：ルートの最初のノードから始める</summary>
		public void StartFlow()
		{
			this.Begin(FIRST_ROOT);
			this.GoNode(Nodes[0]);
		}

		/// <summary>続きから：保存データのノードから始める</summary>
		public void ContinueFlow()
		{
			RootManagerSaveNode save = GameDataSaveSet.Instance.rootNode;
			this.Begin(save.root);
			// Resumes at the route and guid that GoNode last wrote to the save data.
			this.GoNode(Nodes.Find(a => a.guid == save.guid));
		}

		private void Begin(string root)
		{
			isStart = true;
			// Routes go-node requests from scene screens into EndNode; this must be in place
			// before the first node loads a scene.
			CoreModalControl.OnGoNode = this.EndNode;
			LoadRoot(root);
			this._event = new DefaultNodeEventClass();
			this._event.OnNodeInitEvent();
		}

		/// <summary>ノードに入る</summary>
		private void GoNode(RootManagerDataNode node)
		{
			Debug.Log("RootManager.GoNode(" + node.Name + ")");
			// The position is saved before the node's functions run, so the save points at this
			// node. over and select are reset for each node, while overflag is left as it is.
			RootManagerSaveNode save = GameDataSaveSet.Instance.rootNode;
			this._current = node;
			// Cleared so a reservation from an earlier node does not carry over; only the
			// functions run below, or the Post event later, can set it.
			this._goGuid = null;
			save.root = _root;
			save.guid = node.guid;
			save.over = "";
			save.select.Clear();
			this._event.OnNodePreEvent();
			foreach (string f in node.func)
			{
				// Each function string is split on spaces into a method name and arguments; for
				// example, "Foo a  b" gives name "Foo" and arguments ["a", "b"], with the repeated
				// space dropped.
				string[] a = f.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
				this._event.CallMethod(a[0], a[1..]);
			}
			// 続きから：読み込んだノードの関数（オートセーブ・章送り）は読込中として飛ばした。次のノードからは行う
			GameDatas.isLoaded = false;
			// When a function has reserved a node, the flow jumps there at once, skipping both the
			// scene load and this node's Post event.
			if (this._goGuid != null)
			{
				this.GoReserved();
				return;
			}
			switch (node.sceneType)
			{
				case SCENETYPE.SceneName:
					CoreModalControl.Instance.ModalLoadScene(node.target);
					break;
				case SCENETYPE.AdvName:
					CoreModalControl.Instance.ModalLoadScene(ADV_SCENE);
					break;
				// A node with neither a scene nor a scenario passes straight through with exit
				// "next", so a chain of such nodes runs as nested calls.
				default:
					this.EndNode("next");
					break;
			}
		}

		/// <summary>今のノードを出口 exit で出る（CoreModalControl.ModalGoNode / RestorModalGoNode もここへ来る）</summary>
		public void EndNode(string exit)
		{
			this._event.OnNodePostEvent();
			// A reservation made while the node ran or during the Post event wins over any exit.
			if (this._goGuid != null)
			{
				this.GoReserved();
				return;
			}
			// Picks the destination name from the override candidates and the given exit.
			string name = this.ExitTo(exit);
			if (name == null)
			{
				// The flow stops here: the current node stays and no scene is loaded.
				Debug.LogError("RootManager: ノード " + this._current.Name + " に出口 " + exit + " がありません");
				return;
			}
			RootManagerDataNode node = Nodes.Find(a => a.Name == name);
			if (node == null)
			{
				Debug.LogError("RootManager: ノード " + name + " がありません");
				return;
			}
			this.GoNode(node);
		}

		/// <summary>出口の先のノード名（over・overflag・選んだ出口・exit の順に、今のノードにある物）</summary>
		private string ExitTo(string exit)
		{
			// Candidates in priority order are save.over, each overflag, the select substitute for
			// this exit, then the exit itself; the first non-empty one found in the current node's
			// next map wins. For example, with over "" and overflag ["win"], exit "next" goes to
			// next["win"] if that key exists, and to next["next"] otherwise.
			RootManagerSaveNode save = GameDataSaveSet.Instance.rootNode;
			var exits = new List<string> { save.over };
			exits.AddRange(save.overflag);
			string select;
			if (save.select.TryGetValue(exit, out select))
			{
				exits.Add(select);
			}
			exits.Add(exit);
			foreach (string e in exits)
			{
				string name;
				if (!string.IsNullOrEmpty(e) && this._current.next.TryGetValue(e, out name))
				{
					return name;
				}
			}
			return null;
		}

		private void GoReserved()
		{
			// Cleared before GoNode so each reservation is used only once.
			string guid = this._goGuid;
			this._goGuid = null;
			RootManagerDataNode node = Nodes.Find(a => a.guid == guid);
			if (node == null)
			{
				Debug.LogError("RootManager: guid " + guid + " のノードがありません");
				return;
			}
			this.GoNode(node);
		}

		/// <summary>ルート root のノード name へ移る</summary>
		public void SetGoNode(string name, string root)
		{
			// Loading another route replaces the static node list at once, so the name is resolved
			// in the new route.
			if (root != _root)
			{
				LoadRoot(root);
			}
			// When no node has that name, the name itself is kept as the guid.
			this._goGuid = GetNameToGuid(name) ?? name;
		}

		/// <summary>guid のノードへ移る</summary>
		public void SetGoNodeGuid(string guid)
		{
			// null becomes "" so the call still counts as a reservation; GoReserved then looks for
			// a node whose guid is empty.
			this._goGuid = guid ?? "";
		}

		/// <summary>今のノードを出口 exit で出る時、代わりに出口 select を使う</summary>
		public void SetSelectGoNode(string select, string exit)
		{
			// Stored in the save data and cleared by the next GoNode, so it applies only to the
			// current node.
			GameDataSaveSet.Instance.rootNode.select[exit] = select;
		}

		/// <summary>
		/// シナリオのタグをノードのイベントに渡す。true ならシナリオをそこで終える
		/// （Pre が 1：タグより後を飛ばす、Post が 1：移り先を決めた）
		/// </summary>
		public bool OnTag(string tags)
		{
			this._event._tag = tags;
			// A Pre result of 1 stops here; the Post event runs only otherwise.
			if (this._event.OnTagEventPre() == 1)
			{
				return true;
			}
			return this._event.OnTagEventPost() == 1;
		}
	}
}
