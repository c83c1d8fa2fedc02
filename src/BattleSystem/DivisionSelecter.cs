/*
 * Fills a dropdown of divisions for one battle side from a dataset picked by battleStarter.D1.
 * When a division is picked, it registers the division with battleStarter, writes the division's
 * unit roster into the text slot battleStarter returns and shows the assist controls for that
 * slot. Start resets state and launches Init, which waits for battleStarter before loading; moving
 * the army slider reruns Start with a dominion filter. divisionNumbers maps each dropdown option
 * after the prompt to a division index. CallBackClick reopens the dropdown and scrolls its list
 * back to a saved row.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using CoreSystem;
using DataSet;

namespace BattleSystem
{
	/// <summary>
	/// 師団用コンバータ
	/// </summary>
	public class DivisionSelecter : MonoBehaviour
	{
		/// <summary>
		/// One text per division slot; the slot used is the value returned by
		/// battleStarter.AddDivision.
		/// </summary>
		public List<Text>		diviText;
		public BattleSelecter	battleStarter;
		public int				location;
		public int				side;
		public List<Dropdown>	assistSelect;
		public List<Toggle>		assistUse;
		public Toggle			testDivisionOnly;
		public Slider			armyNumbers;
		public Text				armyNumbersName;

		/// <summary>
		/// Dominion filter taken from the slider: 0 keeps all dominions, any other value keeps only
		/// divisions whose dominion equals it. It also indexes dominions for the slider label.
		/// </summary>
		private int						armyNumber = 0;
		/// <summary>
		/// Indexed by armyNumber, so the slider value must stay within 0 to 12.
		/// </summary>
		private List<string>			dominions = new List<string>(){"全軍","アルトン公国",
		"クシナダ公国","ニヴェルネ公国","神聖メスキア公国",
		"機国デルピュネ","理国ディアボロス","魔国バシュトラ",
		"ヴァーレ公国ガンダルファ","覇国ネフェティス",
		"骸獣","機械神メルトセゲル","所属不明"};	//ドロップダウン用プロフィールテキスト

		/// <summary>
		/// Dropdown option i (i of 1 or more) selects division index divisionNumbers[i - 1]; option
		/// 0 is the prompt.
		/// </summary>
		private List<int>			divisionNumbers;
		private LDDivisionDataSet	division;
		//アシスト関係

		[HideInInspector]
		public List<int>			assistNumber = DataSetDef.SetInitialize<int>(CDef.PartyCountLimit[0],(int)-1);	//アシスト番号
		/// <summary>
		/// Per-slot flags flipped by AssistSelectEnemy. Like assistNumber above, this list is sized
		/// to CDef.PartyCountLimit[0], so a slot index beyond that throws.
		/// </summary>
		[HideInInspector]
		public List<bool>			enemyUseAssist = DataSetDef.SetInitialize<bool>(CDef.PartyCountLimit[0],false);	//アシスト使用有無
		/// <summary>
		/// Saved scroll row, set on each selection and applied by ChangePosition as posion * ysize.
		/// </summary>
		int			posion;
		private float	 	ysize =20f;	//描写用Y座標リサイズ比率
		/// <summary>
		/// Holds the running ChangePosition so CallBackClick can stop it before starting another.
		/// </summary>
		private Coroutine	coroutine;
		/// <summary>
		/// 師団データ読込
		/// </summary>
		public void Start ()
		{
			// Recreated on every Start, including reruns from OnChangeArmyNumber, so the mapping
			// never keeps entries from an earlier filter.
			divisionNumbers = new List<int> ();
			for (int d = 0; d < diviText.Count; d++) {
				diviText [d].text = "";
			}
			StartCoroutine (Init ());
		}

		public IEnumerator Init ()
		{
			// Yields on WaitForSecondsSkipFunc with a predicate that holds while
			// battleStarter.initializeEnd is false, before D1 is read.
			yield return new WaitForSecondsSkipFunc (-1f, () => {
				return battleStarter.initializeEnd == false;});

			CDebug.Logx (CDEnum.BTL,"難易度："+battleStarter.D1);
			// The dataset asset is chosen per difficulty by appending D1 to the path.
			division = CoreSystem.AssetLoad.ReadDataSet<LDDivisionDataSet> ("dataset/LDDivisionDataSet_" + battleStarter.D1);
			GetComponent<Dropdown> ().options.Clear ();
			// Option 0 is a prompt, which is why OnValueChanged ignores 0 and subtracts 1
			// elsewhere.
			GetComponent<Dropdown> ().options.Add (new Dropdown.OptionData ("<難:"+battleStarter.D1+">選択してください"));
			for (int d = 0; d < division.Count; d++) {
				// Three filters run in turn: the test-only toggle, the slider dominion, then the
				// side. A division is listed only if it passes all three.
				if (testDivisionOnly.isOn && division [d].troops != "テスト軍") {
					continue;
				}
				if (armyNumber > 0 && division[d].dominion != armyNumber) {
					continue;
				}
				if (!CheckDominion (side, division [d].dominion)) {
					continue;
				}
				GetComponent<Dropdown> ().options.Add (new Dropdown.OptionData (string.Format ("[{0:000}]{1}", division [d].index, division [d].unique)));
				// Added in the same order as the options, which keeps option i aligned with entry
				// i - 1.
				divisionNumbers.Add (division [d].index);
			}
			GetComponent<Dropdown> ().RefreshShownValue ();
			CDebug.Logx (CDEnum.BTL, "師団データ読み込み：" + string.Join ("/", division.ConvertAll<string> (delegate(DivisionDataSet a) {
				return a.unique;
			}).ToArray ()));

		}

		/// <summary>
		/// The player side accepts only dominion 0 and every other side accepts only positive
		/// dominions. For example, Player with dominion 3 gives false, while an enemy side gives
		/// true for 3 and false for 0.
		/// </summary>
		private bool CheckDominion(int side, int dominion)
		{
			if (side == (int)CDef.BattlePosition.Player) {
				if (dominion == 0) {return true;}
				return false;
			} else if (dominion > 0) {
				return true;
			}
			return false;
		}

		public void OnChangeArmyNumber()
		{
			// The float slider value is truncated to an int before it indexes dominions.
			armyNumber = (int)armyNumbers.value;
			// Reruns Start, which clears the slot texts and restarts Init, so the dropdown
			// reflects the new filter.
			Start ();
			armyNumbersName.text = armyNumber + "." + dominions [armyNumber];
		}

		/// <summary>
		/// 師団選択時_ドロップダウンから
		/// </summary>
		/// <param name="result">Result.</param>
		public void OnValueChanged (int result)
		{
			CDebug.Logx (CDEnum.BTL,"--OnValueChanged("+result+")");
			if (result == 0) {
				//	当初入力が選択された場合は無視
				return;
			}

			// AddDivision returns the slot the division went into, or -1, in which case nothing is
			// drawn.
			int ret = battleStarter.AddDivision (side, divisionNumbers [result - 1]);
			if (ret == -1) {
				//	師団削除処理
				return;
			}

			CDebug.Logx (CDEnum.BTL,"テキスト作成(loc=" + ret + ")[削除フラグ：" + battleStarter.diviDelete +"]：");	//出力用テキスト作成
			// A diviDelete flag set by battleStarter suppresses drawing; it is reset below so the
			// next pick draws normally.
			if (ret > -1 && !battleStarter.diviDelete) {
				diviText [ret].text = GetDivisionUnitList (divisionNumbers [result - 1]);
				//アシストを有効化する場合は次ユニットを解析する
				if (side == (int)CDef.BattlePosition.Player) {
					// Player slots get an assist dropdown with the division's default choice;
					// other sides only get the assist toggle.
					AssistSelecter (ret, division [divisionNumbers [result - 1]],-1);
				} else {
					AssistUserLicense (ret, division [divisionNumbers [result - 1]]);
				}
			}
			battleStarter.diviDelete = false;
			// Keeps the saved row away from the last rows. With 20 options, value 15 exceeds 13
			// and gives 14, while value 10 stays 10.
			posion = base.GetComponent<Dropdown> ().value > base.GetComponent<Dropdown> ().options.Count - 7 ? base.GetComponent<Dropdown> ().options.Count - 6 : base.GetComponent<Dropdown> ().value;
		}
		/// <summary>
		/// アシスト選択(敵専用)
		/// </summary>
		/// <param name="d"> D.</param>
		public void AssistSelectEnemy(int d)
		{
			CDebug.Logx (CDEnum.BTL,"["+d+"]アシスト使用許諾["+d+"]：" + enemyUseAssist [d]);
			// Flips the flag; the log above prints the value before the flip.
			enemyUseAssist [d] = enemyUseAssist [d] ? false : true;
		}
		/// <summary>
		/// アシスト選択(ドロップダウン)
		/// </summary>
		/// <param name="d">D.</param>
		public void AssistSelectValue(int d)
		{
			CDebug.Logx (CDEnum.BTL,"["+d+"]アシスト選択：" + (assistSelect [d].value - 1));
			// Subtracts 1 because option 0 means no assist, so that choice stores -1, the same as
			// the initial value.
			assistNumber [d] = assistSelect [d].value - 1;
		}
		/// <summary>
		/// アシスト使用選択可否処理
		/// </summary>
		/// <param name="div">IV.div.</param>
		public void AssistUserLicense(int d,DivisionDataSet div)
		{
			if (div.IsNull ()) {
				return;
			}
			assistUse [d].gameObject.SetActive (true);

		}
		/// <summary>
		/// アシスト選択可否処理
		/// </summary>
		/// <param name="div">IV.div.</param>
		public void AssistSelecter(int d,DivisionDataSet div,int def)
		{
			// Options are cleared even when div is null, which leaves an empty dropdown for that
			// slot.
			assistSelect [d].options.Clear ();
			if (div.IsNull ()) {
				return;
			}
			assistSelect [d].gameObject.SetActive (true);
			// Option 0 means no assist and option n + 1 is unit slot n, labelled with the unit's
			// name or dashes when the slot is empty.
			assistSelect [d].options.Add (new Dropdown.OptionData ("#.アシスト不使用"));
			for (int n = 0; n < div.divs.Count; n++) {
				if (!div.divs [n].id.IsEmpty ()) {
					assistSelect [d].options.Add (new Dropdown.OptionData (string.Format ("{0}.{1}",n, UserDataSet.unitDataSet.Find ((UnitDataSet a) => {
						return a.id == div.divs [n].id;
					}).name)));
				} else {
					assistSelect [d].options.Add (new Dropdown.OptionData (string.Format ("{0}.{1}",n, "----")));

				}
			}
			// A def of -1 uses the division's own setting: its leader slot if useAssist is Yes,
			// otherwise no assist. For example, leader 2 selects option 3. Any other def selects
			// slot def.
			if (def == -1) {
				assistSelect [d].value = div.useAssist == (int)CDef.BoolToFlag.Yes ? (div.leader + 1) : 0;
			} else {
				assistSelect [d].value = def + 1;
			}
			assistSelect [d].RefreshShownValue ();
			CDebug.Logx (CDEnum.BTL,"アシスト選択用所属ユニット読み込み：" + string.Join ("/", assistSelect [d].options.ConvertAll<string> (delegate(Dropdown.OptionData a) {
				return a.text;
			}).ToArray ()));
		}
		/// <summary>
		/// 所属ユニット選択時_ボタンクリック
		/// </summary>
		/// <returns>The tip.</returns>
		/// <param name="result">Result.</param>
		public string GetDivisionUnitList (int result)
		{
			// The header holds the three-digit index and the unique name, then the name and script
			// number, with a script of -1 shown as --.
			string text = "[" + division [result].index.ToString ("000") + "] \n" + division [result].unique + "\n<size=12>(" + division [result].name + ":SED " + (division [result].script == -1 ? "--" : division [result].script.ToString ()) + ")</size>\n\n";
			List<string> list = new List<string> ();
			// Walks exactly six unit slots, so divs must hold at least six entries.
			for (int c = 0; c < 6; c++) {
				if (division [result].divs [c].id.IsEmpty ()) {
					// An empty slot still emits its number and a blank line, which keeps the slot
					// positions in the text.
					list.Add (string.Format ("{0}.\n\n", c));
					continue;
				}
				string leader = (division [result].leader == c) ? "<color=#ffff7f>★</color>" : "　";
				UnitDataSet unit = UserDataSet.unitDataSet.Find ((UnitDataSet a) => {
					return a.id == division [result].divs [c].id;
				});
				// A unit id not found in UserDataSet.unitDataSet is skipped and gets no lines at
				// all.
				if (unit == null) {
					continue;
				}
				UnitData unit_data = new UnitData (unit);
				// Divisions with dominion above 0 have growth set to the maximum rank before the
				// level is applied.
				if (division [result].dominion > 0) {
					unit_data.levelData.SetGrowthExp (DataSetDef.MAX_LEVELDATA_RANK);
				}
				// Passes the slot's level plus playerAddLevel for dominion 0, otherwise plus
				// enemyAddLevel. For example, level 10 with enemyAddLevel 5 passes 15.
				unit_data.levelData.SetExp (division [result].divs [c].level +((division [result].dominion == 0)?battleStarter.playerAddLevel:battleStarter.enemyAddLevel));
				// CalcStatus runs after the level is set and before LEVEL, MAXHP and the stats are
				// read.
				unit_data.CalcStatus ();
				list.Add (string.Format ("{0}<size=12> Lv.{2}<color=#88FF88> HP:{3}</color></size>\n", new object[] {
					c,
					unit.id,
					unit_data.LEVEL,
					unit_data.MAXHP
				}));
				list.Add (string.Format ("{0}\n", unit.name));
				// The leader slot gets a star in front of its coloured POW/DEF/SPD/WIS line; other
				// slots get a full-width space.
				list.Add (string.Format ("<size=12>{0}<color=#FF0000FF>{1}</color>/<color=#FFAE00FF>{2}</color>/<color=#33FF00FF>{3}</color>/<color=#00C0FFFF>{4}</color></size>\n", new object[] {
					leader,
					unit_data.POW,
					unit_data.DEF,
					unit_data.SPD,
					unit_data.WIS
				}));
				// Only the unit's first assist entry is shown.
				list.Add (string.Format ("　<size=12>ｱｼｽﾄ:{0}[{1}]</size>\n", unit.assist [0].name, unit.assist [0].power));
			}
			return text + string.Join ("", list.ToArray ());
		}
		/// <summary>
		/// 再表示用コールバック
		/// </summary>
		public void CallBackClick()
		{
			// Sends a synthetic left click to this object so the Dropdown opens its list as if
			// clicked.
			PointerEventData ped = new PointerEventData(EventSystem.current);
			ped.button = PointerEventData.InputButton.Left;
			ExecuteEvents.Execute<IPointerClickHandler>(this.gameObject, ped, ExecuteEvents.pointerClickHandler);
			// Stopping by name matches the earlier coroutine because it was also started by name.
			if (!coroutine.IsNull()) {
				StopCoroutine ("ChangePosition");
				coroutine = null;
			}
			coroutine = StartCoroutine ("ChangePosition");
		}


		public IEnumerator ChangePosition()
		{
			while (true) {
				// Polls each frame until an active object named Content exists, then sets its
				// local y once and ends.
				var rtf = GameObject.Find ("Content");
				if (rtf != null) {
					// Sets y = posion * ysize; for example, posion 14 gives 280.
					rtf.transform.localPosition = new UnityEngine.Vector3 (rtf.transform.localPosition.x, posion * ysize, rtf.transform.localPosition.z);
					CDebug.Logx (CDEnum.BTL,rtf.gameObject.name+".localPosition="+rtf.transform.localPosition);
					break;
				}
				yield return 0;
			}
			CDebug.Logx (CDEnum.BTL,"コルーチン終了");
		}


	}
}
