/*
 * Builds a skill summary window that compares one player division with one enemy division, and
 * also lists the battlefield's terrain modifiers. CreateWindow collects skills for each side from
 * every unit's base, title and item skills, the leader's skills and the first assist of each
 * battle unit. SetSkillsList merges these by name through the passive data set. The merged rows
 * are sorted by type and written as coloured lines into two text columns per side. View opens the
 * window as a modal, takes the current divisions, builds the content and scales the window in. A
 * right click after that animation slides it away and restores the modal. SelsectDivision swaps
 * the shown division and rebuilds.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DataSet;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Common;
using CoreSystem;
using CoreSystem.DebugCode;
using CoreSystem.ModalScene;
using CoreSystem.ProcessManager;
using CoreSystem.SoundManager;
using CoreSystem.UI;

namespace BattleSystem {
	public class SkillInformationControl : ControlBase {

		public BattleCalc calc;
		public GameObject Window;	//Windowパーツ
		/// <summary>
		/// image
		/// [0][1]:player
		/// [2][3]:enemy
		/// </summary>
		public List<GameObject> iconSwitch;
		public List<TextMeshProUGUI> textAreaPlayers;
		public List<TextMeshProUGUI> textAreaEnemys;
		public List<GameObject> selsectButtons;
		public List<TextMeshProUGUI> TerrainCorrection;
		public Sprite blankIcon;

		[SerializeField] private AudioClip click;
		[SerializeField] private AudioClip cancel;
		[SerializeField] private AudioClip others;

		private List<string> skillText;
		private int lineCount;

		//表示スキルの部隊番号
		// [0],[1] = Player
		// [2],[3] = Enemy
		List<int> selected;

		List<SkillList> skills = new List<SkillList>();

		/// <summary>
		/// One summary row: type picks both the colour and the sort order, and power accumulates
		/// over same-named skills.
		/// </summary>
		class SkillList{
			public int type;
			public string name;
			public string id;
			public int power;
			public bool assist;

			public SkillList(int t, string n, string i, int v, bool a){
				Set(t, n, i, v, a);
			}

			public void Set(int t, string n, string i, int v, bool a){
				type = t;
				name = n;
				id = i;
				power = v;
				assist = a;
			}

			public void AddValue(int v){
				power += v;
			}
		}

		List<string> colors;

		void Start() {
			// Hex colours indexed by passive type. Index 0 exists, but type-0 rows are never
			// printed.
			colors = new List<string>{
				"FFFFFF",
				"f39700",
				"e60012",
				"9caeb7",
				"00a7db",
				"009944",
				"d7c447",
				"9b7cb6",
				"00ada9",
				"bb641d",
				"e85298",
				"b6007a",
				"6cbb5a",
				"0079c2"
			};
			textAreaPlayers[0].text = "";
			textAreaPlayers[1].text = "";
			textAreaEnemys[0].text = "";
			textAreaEnemys[1].text = "";
			// Each side prints rows 0–16 in its first column and the rest in its second; 20 rows
			// give 17 plus 3.
			lineCount = 17;
			// Slot 0 holds a player division index (0–2) and slot 1 an enemy index (3–5).
			selected = new List<int> { 0, 3 };

			for(int i = 0; i < TerrainCorrection.Count; i++)
			{
				TerrainCorrection[i].text = "";
			}
		}

		void Update() {
		}

		/// <summary>
		/// Resets the four column texts in the order player 1, player 2, enemy 1, enemy 2.
		/// Selection button i maps to battleDivision[i], and a division with an empty unique is
		/// made non-clickable.
		/// </summary>
		void ResetSkillInfo(){
            // 実質敵味方４部隊のスキル情報をリセットする
            skillText = DataSetDef.SetInitialize<string>(4, "");

			for (int i = 0; i < selsectButtons.Count; i++) {
				if (calc.battleDivision[i].unique.IsEmpty()) {
					selsectButtons[i].GetComponent<Button>().interactable = false;
				}
			}
		}
		private void SetSkillInfo() {
			textAreaPlayers[0].text = skillText[0];
			textAreaPlayers[1].text = skillText[1];
			textAreaEnemys[0].text = skillText[2];
			textAreaEnemys[1].text = skillText[3];

		}
		enum terrainvalue
		{
			Low = 0,
			Hi
		};
		/// <summary>
		/// Fills the terrain labels from the current battlefield's per-tribe effects. The labels
		/// are packed in order and zero effects are skipped, so effects [0, -10, 5] give label 0
		/// tribe 1 in red with -10 and label 1 tribe 2 in blue with 5.
		/// </summary>
		void SetTerrainCorrection()
		{
			var no = 0;
			var geotype = UserDataSet.geographDataSet[UserDataSet.Save.gameData.battleData.battleField];
			foreach(var tc in TerrainCorrection)
			{
				tc.text = "";
			}
			for (var i = 0; i < geotype.effect.Count; i++)
			{
				if (geotype.effect[i] != 0)
				{
					var str = DataSetDef.STR_TRIBE[i];
					string color;
					if (geotype.effect[i] < 0)
					{
						color = "#FFC1C1FF";
					}
					else
					{
						color = "#C1D0FFFF";
					}
					var val = string.Format("<color={0}>{1}</color>",color, geotype.effect[i]);
					TerrainCorrection[no++].text = string.Format("{0}\n{1}", str, val);
					// Stops once 13 labels have been filled.
					if (no == 13)
					{
						break;
					}
				}
			}
		}
		/// <summary>
		/// isCreate stays false during the rebuild, so ShowMove holds the scale-in until the text
		/// is ready.
		/// </summary>
		void CreateWindow() {
			isCreate = false;
			ResetSkillInfo();

			List<DivisionData> Pre_physics = new List<DivisionData> { };

			//選択している部隊のスキル情報を2部隊作成
			for (int i = 0; i < 2; i++) {
				Pre_physics.Add(calc.battleDivision[selected[i]]);
			}

			//うまい事書かないとダメだった
			for (int j = 0; j < 2; j++) {
				iconSwitch[j].GetComponent<DivisionSwitchController>().SetIconImage(SetIcons(selected[j]));
				int h_ul;   // 書き込む頭の配列インデックス
				// Side j=0 writes columns 0 and 1 and side j=1 writes columns 2 and 3, matching
				// SetSkillInfo.
				h_ul = (j == 0) ? 0 : 2;
				
				// Merging by name must not cross sides, so the list is emptied for each side.
				skills.Clear();

				for (int i = 0; i < Pre_physics[j].unit.Count; i++) {
					if (Pre_physics[j].CheckUnit(i)) {
						foreach (SkillData sk in Pre_physics[j].unit[i].unitDatas.skillBase) {
							SetSkillsList(sk);
						}
						foreach (SkillData sk in Pre_physics[j].unit[i].skillTitle) {
							SetSkillsList(sk);
						}
						foreach (SkillData sk in Pre_physics[j].unit[i].skillItem) {
							SetSkillsList(sk);
						}
					}
				}


				//部隊長補正
				foreach (SkillData sk in Pre_physics[j].LEADER.unitDatas.leader) {
					SetSkillsList(sk);
				}


				// Assist skills come from the battle unit lists rather than the division data.
				var BTL_Division = (j == 0) ? calc.BTL_Player : calc.BTL_Enemy;


				// 各種スキル情報追加
				foreach (var d in BTL_Division) {
					if(d.CheckUnit() != 0) {
						// Only the first assist of an occupied unit is added, and only when its id
						// is not empty.
						if(d.assist.Count > 0 && d.assist[0].id != "") {
							SetSkillsList(d.assist[0]);
						}
					}
				}

				// Sorting by type groups same-coloured rows together. Rows of the same type keep
				// the order they were collected in.
				var ass = skills.OrderBy(a => a.type);
				var n = 0;
				foreach (var skl in ass) {
					if (skl.type == 0) { continue; }   // 出力キャンセル情報は出力しない

					// Debug用
					CDebug.Logx(CDEnum.BTL,"["+h_ul+"] " + n + "[" + skl.id + "]." + skl.name + ":" + skl.power +" type="+ skl.type+" assist="+ skl.assist  );

					// A row reads name, then '＠' for assists or a full-width space, then power.
					// Power above 999 is printed blank.
					skillText[h_ul + (n < lineCount ? 0 : 1)] += string.Format("<color=#{0}>{1}:{2}</color>\n",
						colors[skl.type],
						skl.name + (skl.assist ? "＠" : "　"),
						skl.power > 999 ? "" : skl.power.ToString()
					);
					n++;
				}
			}

			SetSkillInfo();
			SetTerrainCorrection();
			isCreate = true;
		}

		/// <summary>
		/// Skills with no matching passive entry are dropped. Passive type 11 marks an assist, and
		/// an assist is always added as its own row. For other types, a row with the same name
		/// takes the power, so powers 10 and 5 become one row of 15.
		/// </summary>
		private void SetSkillsList(SkillData sk){
            // スキル使用未検出の場合は飛ばす
			PassiveDataSet psv = UserDataSet.passiveDataSet.FirstOrDefault(a => a.id == sk.id);
			if (psv.IsNull()) {
				return;
			}

			var assist = false;
			if(psv.type == 11){ assist = true; }

			var _conadd = skills.FindIndex(a => a.name == sk.name);

			CDebug.Logx(CDEnum.BTL,"idx:" + _conadd + " [" + sk.id + "] " + sk.name + ":" + sk.power+" type="+psv.type );
	
			//要素が無ければ追加
			if (_conadd == -1 | assist) {
				skills.Add(new SkillList(psv.type, sk.name, sk.id, sk.power, assist));
			}
			else {
				skills[_conadd].AddValue(sk.power);
			}
		}

		/// <summary>
		/// Returns six icon slots. Each occupied unit gets its "ic" image and each empty unit gets
		/// blankIcon; slots beyond the unit count stay null.
		/// </summary>
		List<Sprite> SetIcons(int d) {
			List<Sprite> tmp = DataSetDef.SetInitialize<Sprite>(6, null);
			for(int n=0; n < calc.battleDivision[d].unit.Count; ++n) {
				if (calc.battleDivision[d].CheckUnit(n)) {
					tmp[n] = AssetLoad.Load<Sprite>(BattleCalc.GetUnitImage(calc.battleDivision[d].unit[n].unitDatas.image1[0],"ic") ?? "");
				} else {
					tmp[n] = blankIcon;
				}
			}
			return tmp;
		}

		private bool isCreate;
		private bool isShow;

		//自チーム1部隊目であれば0～2.自チーム2部隊目であれば3～5
		public void SelsectDivision(int d) {
			//未登録部隊は指定不可
			if (calc.battleDivision[d].unique.IsEmpty()) { return; }

			//Player/Enemyの切り替え
			int k = (d < 3) ? 0 : 1;
			//押した部隊の再取得
			if (selected[k] == d) {
				// Choosing the division already shown skips the rebuild.
				return;
			}
			iconSwitch[k].GetComponent<DivisionSwitchController>().SetIconImage(SetIcons(d));
			selected[k] = d;
			CreateWindow();
		}

		bool onSkip;

		/// <summary>
		/// The window starts at scale zero in the centre and grows to full size once content
		/// exists. onSkip turns true only when that animation completes.
		/// </summary>
		IEnumerator ShowMove() {
			Window.GetComponent<RectTransform>().localScale = new Vector3(0f, 0f, 0f);
			Window.GetComponent<RectTransform>().localPosition = new Vector3(0f, 0f, 0f);

			yield return new WaitForSecondsSkipFunc(-1, () => !isCreate);

			yield return Window.GetComponent<RectTransform>().DOScale(Vector3.one, 0.5f).SetEase(Ease.OutBack).OnComplete(() => onSkip = true)
				.WaitForCompletion();
		}

		/// <summary>
		/// The window slides up 720 units before the modal state is restored.
		/// </summary>
		IEnumerator HideMove() {
			yield return Window.GetComponent<RectTransform>().DOAnchorPosY(720f, 0.5f).SetEase(Ease.InBack)
				.WaitForCompletion();
			CoreModalControl.Instance.RestorModal();
		}

		public void View() {
			CDebug.Logx(CDEnum.BTL, "＋＋モーダル化[" + gameObject.name + "]＋＋＋");
			CoreModalControl.Instance.ActiveModal(gameObject);

			selected[0] = calc.currentDivision[0];
			// Adding 3 turns the enemy's division number into its battleDivision index (3–5).
			selected[1] = calc.currentDivision[1] + 3;
			CDebug.Logx(CDEnum.BTL, "スキル表示-calc.currentDivision：" + string.Join("/", calc.currentDivision.ConvertAll(a => a.ToString()).ToArray()));
			CDebug.Logx(CDEnum.BTL, "スキル表示-selected：" + string.Join("/", selected.ConvertAll(a=>a.ToString()).ToArray()));
			CreateWindow();

			SoundManager5.Instance.PlaySystem("",click);
			StartCoroutine(ShowMove());
		}

		public void Close() {
			StartCoroutine(HideMove());
			SoundManager5.Instance.PlaySystem("",cancel);
		}

		public override IEnumerator OnOpen() {
			IsShow = true;
			CDebug.Logx(CDEnum.BTL, "<color=red>SkillInformationControl.OnOpen() 実行</color>");
			OnUnlockInput();
			yield break;
		}

		public override IEnumerator OnClose() {
			CDebug.Logx(CDEnum.BTL,"<color=red>SkillInformationControl.OnClose() 実行</color>");
			IsShow = false;
			yield break;
		}

		public override void OnPreOpen(GameObject robj) {
			base.OnPreOpen(robj);
		}

		public override void OnKeyUpdate() {
		}

		public override void OnRightClick() {
			// Closing is allowed only after the open animation has finished, and clearing the flag
			// stops a second right click from closing twice.
			if (onSkip)
			{
				onSkip = false;
				Close();
			}
		}

		public override void OnClick() {
		}

		public void OnNext() {
		}
	}
}
