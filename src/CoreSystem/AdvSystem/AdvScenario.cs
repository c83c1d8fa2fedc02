/*
 * Runs an adventure scenario written as plain text, one command per line. The constructor parses
 * every line into a Line list, maps each label to its position, and builds one ViewControlData cut
 * per text line in the user's cut list. Run then executes lines from _pc until it reaches a text
 * line, which it shows and waits on, or until the scenario ends. Next and Select resume it. The
 * parsed lines, _pc and the user's _stage are shared by all the methods. The first Run must come
 * after construction.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace CoreSystem.AdvSystem
{
	/// <summary>
	/// アドベンチャーのシナリオ：Resources の "adv/scenario/名前" のテキストを１行ずつ進める。
	///   # ...                        注記
	///   label 名前                   ラベル（次の text のカットの名前）
	///   text 話者|台詞               台詞を出してクリック（Next）を待つ（話者が無ければ "|" を省く）
	///   select 文 -> ラベル          直前の text の選択肢（選ぶまで待ち、選んだラベルへ）
	///   call 関数 引数... [-> ラベル...]  [AdvEventUserClass] のクラスの関数を呼ぶ。戻り値 n（0 以上、true は 0）なら n 番目のラベルへ
	///   tag タグ;タグ;               ルートのノードのイベントへタグを渡す（イベントが 1 を返すとシナリオを終える）
	///   set 名前 値                  パラメーターを書く（ParameterGetter）
	///   if 名前 値 -> ラベル         パラメーター（ParameterSetter）が値ならラベルへ
	///   jump ラベル / end            ラベルへ / 終わる
	/// 終わると既読（"S_名前;saveTagControl"）を記録して onEnd を呼ぶ。
	/// </summary>
	public class AdvScenario
	{
		/// <summary>シナリオの置き場所（Resources 内）</summary>
		public const string SCENARIO_PATH = "adv/scenario/";

		/// <summary>
		/// One stored command line. kind is the first word; args are the space-separated words
		/// before "-&gt;"; labels are the words after it.
		/// </summary>
		private class Line
		{
			public string kind;
			public string[] args;
			public string[] labels;
			/// <summary>
			/// Set only for "text" lines. The same object is added to user._cuts and later assigned
			/// to _stage.
			/// </summary>
			public ViewControlData cut;
		}

		private readonly string _name;
		private readonly List<Line> _lines = new List<Line>();
		/// <summary>
		/// Maps a label name to the index of its own "label" line. Run has no case for "label", so
		/// after a jump it simply carries on with the following line.
		/// </summary>
		private readonly Dictionary<string, int> _labels = new Dictionary<string, int>();
		private readonly AdvEventUserBase _user;
		private readonly Func<string, bool> _onTag;
		private readonly Action _onEnd;
		/// <summary>
		/// Index of the next line to run. Run increments it before acting on a line.
		/// </summary>
		private int _pc = 0;

		/// <summary>クリックか選択を待っているか</summary>
		public bool IsWaiting { get; private set; }

		/// <summary>終わったか</summary>
		public bool IsEnd { get; private set; }

		/// <summary>表示中のカット</summary>
		public ViewControlData stage
		{
			// Kept on the user object rather than here, so functions reached by "call" can read
			// and change the cut.
			get { return this._user._stage; }
		}

		/// <summary>表示中のカットが選択肢を待つか</summary>
		public bool HasSelect
		{
			// A select list whose entries are all disabled does not count as a pending choice, so
			// Next will advance past it.
			get { return this.stage != null && this.stage.select_enable && this.stage.select.Exists(a => a.enable); }
		}

		/// <summary>シナリオを読む（関数は [AdvEventUserClass] のクラスが受ける）</summary>
		public static AdvScenario Load(string name, Func<string, bool> onTag, Action onEnd)
		{
			// For example, the name "ep01" loads the asset "adv/scenario/ep01".
			TextAsset text = Resources.Load<TextAsset>(SCENARIO_PATH + name);
			return new AdvScenario(name, text.text, CreateUser(), onTag, onEnd);
		}

		/// <summary>[AdvEventUserClass] の付いたクラス</summary>
		public static AdvEventUserBase CreateUser()
		{
			// Array.Find takes the first matching type in the order GetTypes returns them, so the
			// result is only predictable when exactly one class carries the attribute.
			Type type = Array.Find(typeof(AdvScenario).Assembly.GetTypes(), t => typeof(AdvEventUserBase).IsAssignableFrom(t) && Attribute.IsDefined(t, typeof(AdvEventUserClassAttribute)));
			return (AdvEventUserBase)Activator.CreateInstance(type);
		}

		public AdvScenario(string name, string text, AdvEventUserBase user, Func<string, bool> onTag, Action onEnd)
		{
			this._name = name;
			this._user = user;
			this._onTag = onTag;
			this._onEnd = onEnd;
			// Each scenario gets a new cut list named after it. Text cuts are appended in file
			// order.
			user._cuts = new AdvCutsData { fileName = name };
			// Holds the latest label name until the next text line takes it, so a label names only
			// the cut that follows it.
			string label = "";
			ViewControlData last = null;
			foreach (string raw in text.Split('\n'))
			{
				string l = raw.Trim();
				// Trim also strips the '\r' left by CRLF text. Blank and "#" lines are never
				// stored, so they do not shift label indices.
				if (l.Length == 0 || l.StartsWith("#"))
				{
					continue;
				}
				int space = l.IndexOf(' ');
				string kind = (space < 0) ? l : l.Substring(0, space);
				// For "call Foo 1 2 -> A B": kind is "call", args are [Foo, 1, 2] and labels are
				// [A, B].
				string rest = (space < 0) ? "" : l.Substring(space + 1).Trim();
				string[] labels = new string[0];
				int arrow = rest.IndexOf("->");
				if (arrow >= 0)
				{
					labels = rest.Substring(arrow + 2).Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
					rest = rest.Substring(0, arrow).Trim();
				}
				Line line = new Line { kind = kind, labels = labels, args = rest.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries) };
				switch (kind)
				{
					case "label":
						label = line.args[0];
						this._labels[label] = this._lines.Count;
						break;
					case "text":
						// For "A|Hi", name is "A" and text is "Hi". Without a bar, IndexOf gives
						// -1, so name is empty and Substring(0) keeps the whole rest.
						int bar = rest.IndexOf('|');
						line.cut = new ViewControlData { labelname = label };
						line.cut.window.name = (bar < 0) ? "" : rest.Substring(0, bar);
						line.cut.window.text = rest.Substring(bar + 1);
						user._cuts.cuts.Add(line.cut);
						last = line.cut;
						label = "";
						break;
					case "select":
						// A choice attaches to the most recent text cut and targets the first
						// label after "->". The select line itself does nothing in Run.
						last.select.Add(new ViewSelectData { text = rest, label = labels[0] });
						last.select_enable = true;
						break;
				}
				// Label and select lines are stored as well, so label indices point into this same
				// list.
				this._lines.Add(line);
			}
		}

		/// <summary>次に待つところまで進める</summary>
		public void Run()
		{
			this.IsWaiting = false;
			while (this._pc < this._lines.Count)
			{
				// Because of the post-increment, _pc already points past this line when the case
				// runs, which is what NextCut and Jump rely on.
				Line l = this._lines[this._pc++];
				switch (l.kind)
				{
					case "text":
						// The next Next or Select continues from the line after this text.
						this._user._stage = l.cut;
						this.IsWaiting = true;
						Debug.Log("ADV " + this._name + ": " + l.cut.window.name + "「" + l.cut.window.text + "」");
						return;
					case "call":
						// Shows the called function the next cut ahead so it can adjust that cut
						// before it appears. If no text line follows, the current stage is kept.
						this._user._stage = this.NextCut() ?? this._user._stage;
						object r = this._user.CallMethod(l.args[0], l.args[1..]);
						// An int is used as is, true becomes 0, and anything else becomes -1,
						// meaning no jump. With "-> A B", a return of 1 jumps to B; a return of 2
						// jumps nowhere and execution continues.
						int n = (r is int) ? (int)r : (r is bool && (bool)r) ? 0 : -1;
						if (0 <= n && n < l.labels.Length)
						{
							this.Jump(l.labels[n]);
						}
						break;
					case "tag":
						// Only the first word after "tag" is passed, so tags joined by ";" must
						// contain no spaces.
						if (this._onTag(l.args[0]))
						{
							this.End();
							return;
						}
						break;
					case "set":
						// The value goes through Value: "3" becomes int 3, "true" becomes bool
						// true, anything else stays a string.
						this._user.ParameterGetter(l.args[0], Value(l.args[1]));
						break;
					case "if":
						var pam = new Dictionary<string, object>();
						this._user.ParameterSetter(pam);
						object v;
						// Bools are compared with the parsed value. Other types are compared as
						// invariant-culture strings, so an int 3 matches "3".
						if (pam.TryGetValue(l.args[0], out v) && ((v is bool) ? v.Equals(Value(l.args[1])) : Convert.ToString(v, CultureInfo.InvariantCulture) == l.args[1]))
						{
							this.Jump(l.labels[0]);
						}
						break;
					case "jump":
						this.Jump(l.args[0]);
						break;
					case "end":
						this.End();
						return;
				}
			}
			// Running past the last line ends the scenario just as "end" does.
			this.End();
		}

		/// <summary>クリック：台詞を読み終えて進める（選択肢を待つ時は進めない）</summary>
		public void Next()
		{
			if (this.IsWaiting && !this.HasSelect)
			{
				this.Run();
			}
		}

		/// <summary>選択肢 index を選ぶ</summary>
		public void Select(int index)
		{
			// Requires a pending, enabled choice whose index is below the entry count.
			if (this.IsWaiting && this.HasSelect && index < this.stage.select.Count && this.stage.select[index].enable)
			{
				this.Jump(this.stage.select[index].label);
				this.Run();
			}
		}

		private void Jump(string label)
		{
			this._pc = this._labels[label];
		}

		/// <summary>今の行から先で最初の台詞のカット</summary>
		private ViewControlData NextCut()
		{
			// Starts at _pc, which during a "call" is the line after the call.
			for (int i = this._pc; i < this._lines.Count; i++)
			{
				if (this._lines[i].kind == "text")
				{
					return this._lines[i].cut;
				}
			}
			return null;
		}

		private static object Value(string s)
		{
			int i;
			// int is tried first, so "1" becomes the int 1 and not a bool. bool.TryParse ignores
			// case.
			if (int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out i))
			{
				return i;
			}
			bool b;
			if (bool.TryParse(s, out b))
			{
				return b;
			}
			return s;
		}

		private void End()
		{
			this.IsWaiting = false;
			this.IsEnd = true;
			// Every path that ends the scenario (an "end" line, a tag returning true, or running
			// off the end) records the same scene log before calling _onEnd.
			GameDataSaveSet.Instance.advDataControlUser.SetSceneLog("S_" + this._name + ";saveTagControl");
			this._onEnd();
		}
	}
}
