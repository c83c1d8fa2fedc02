/*
 * Plays the scenario of the route's current node and draws its dialogue window and choices. Awake
 * binds the components and hooks the Next button and every choice button. Start loads the scenario
 * with the route manager's tag handler and an end callback that leaves the node by exit "next",
 * runs it, and draws the first cut. Each button press advances the scenario and then redraws.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace CoreSystem.AdvSystem
{
	/// <summary>
	/// シナリオの画面（シーン AdvScene）：ルートの今のノードのシナリオを再生し、台詞の窓と選択肢を出す。
	/// Next ボタンで読み進め、Select ボタンで選ぶ。終わるとルートを出口 "next" で進める。
	/// </summary>
	public class AdvPlayer : ComponentsBase
	{
		/// <summary>選択肢の数（呼び出し側は 0..7 の番号を使う）</summary>
		public const int SELECT_MAX = 8;

		[SerializeField]
		[SetComponent("Window/Name")]
		private TextMeshProUGUI _name;

		[SerializeField]
		[SetComponent("Window/Text")]
		private TextMeshProUGUI _text;

		[SerializeField]
		[SetComponent("Next")]
		private Button _next;

		[SerializeField]
		[SetComponent("Select{0}", SELECT_MAX)]
		private Button[] _selects;

		[SerializeField]
		[SetComponent("Select{0}/Text", SELECT_MAX)]
		private TextMeshProUGUI[] _selectTexts;

		private AdvScenario _scenario;

		private void Awake()
		{
			this.SetControlComponents();
			this._next.onClick.AddListener(this.OnNext);
			for (int i = 0; i < SELECT_MAX; i++)
			{
				int n = i;
				// Each lambda needs its own copy of the index. The for variable is shared across
				// iterations, so capturing i directly would make every button pass 8.
				this._selects[i].onClick.AddListener(() => this.OnSelect(n));
			}
		}

		private void Start()
		{
			CoreSystem.RootManager.RootManager rm = CoreSystem.RootManager.RootManager.Instance;
			this._scenario = AdvScenario.Load(rm.GetCurrentNode().target, rm.OnTag, () => rm.EndNode("next"));
			this._scenario.Run();
			this.Draw();
		}

		public void OnNext()
		{
			this._scenario.Next();
			this.Draw();
		}

		public void OnSelect(int index)
		{
			this._scenario.Select(index);
			this.Draw();
		}

		private void Draw()
		{
			// Nothing is redrawn while the scenario is not waiting, so the previous cut stays on
			// screen.
			if (!this._scenario.IsWaiting)
			{
				return;
			}
			ViewControlData cut = this._scenario.stage;
			this._name.text = cut.window.name;
			this._text.text = cut.window.text;
			bool select = this._scenario.HasSelect;
			this._next.gameObject.SetActive(!select);
			for (int i = 0; i < SELECT_MAX; i++)
			{
				// A choice shows only if the cut has choices, the index is inside the list, and
				// that choice is enabled. For example, 3 choices leave buttons 3 to 7 hidden.
				bool on = select && i < cut.select.Count && cut.select[i].enable;
				this._selects[i].gameObject.SetActive(on);
				if (on)
				{
					this._selectTexts[i].text = cut.select[i].text;
				}
			}
		}
	}
}
