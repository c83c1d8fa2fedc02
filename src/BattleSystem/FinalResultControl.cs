/*
 * Builds and runs the end-of-game result screen. Start turns the saved game data, or random test
 * data when RootManager.isStart is false, into a list of cue strings ending with "createResult".
 * MainStart and View then make the object modal and start the slide-in. OnOpen feeds those strings
 * to the FinalResultView, whose cue handler decodes them and calls back into GetPaymentCode,
 * GetBattleCode, GetTreasureCode and CreateWindow. CreateWindow fills the texts, adds one panel
 * per battle and per merged item, and sets isCreate, which lets ShowMove slide the window in.
 * Right-click while shown calls Close, which clears the saved result data, and GoNode picks the
 * next scene or node from the map result.
 */
using CoreSystem;
using CoreSystem.RootManager;
using DataSet;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace BattleSystem
{
    public class FinalResultControl : ControlBase, IModalStartDelay
    {
        /// <summary>
        /// The cue runner that decodes the tags queued here and calls back into this control's
        /// Get...Code methods and CreateWindow.
        /// </summary>
        [SerializeField]
        private FinalResultView view = null;
        public GameObject backGround;
        public GameObject close;
        public GameObject Window;
        //リザルト後半
        public GameObject vsDataParent;
        public GameObject treasureDataParent;
        //リザルト前半
        public TextMeshProUGUI paymentText;
        /// <summary>
        /// One text per payment slot; CreateWindow writes payment[i] for every entry of
        /// paymentCode.payment, so this list must be at least that long.
        /// </summary>
        public List<TextMeshProUGUI> payment;
        public TextMeshProUGUI clash;
        public GameObject vsDataPrefab;
        public GameObject treasureDataPrefab;
        public Material grayscale;
        public List<Sprite> ragnas;
        public GameObject next;

        /// <summary>
        /// Panels instantiated by CreateWindow, one per battle record and one per merged item.
        /// </summary>
        private List<GameObject> vsDataPanels;
        private List<GameObject> treasureDataPanels;
        /// <summary>
        /// Replaced through the Get...Code methods by the view just before CreateWindow reads them;
        /// the instances made in Start are only placeholders until then.
        /// </summary>
        private FinalResultPaymentCode paymentCode;
        private List<FinalResultBattleCode> battleCode;
        private List<FinalResultTreasureCode> TreasureCode;

        /// <summary>
        /// Cue strings in play order: payment, battles, items, then "createResult", which must come
        /// last because the view builds the window only when it reaches that cue.
        /// </summary>
        private List<string> tags;
        private bool tagExec;
        /// <summary>
        /// Passed to OnCallback when a cue run ends; when true, input is unlocked there too.
        /// </summary>
        private bool unLockFlag;
        /// <summary>
        /// Resolved from UserDataSet.Save on every access, so it always reflects the current save.
        /// </summary>
        private DataSet.GameData gamedata {
            get
            {
                var m = UserDataSet.Save;
                return m.gameData;
            }
        }
        /// <summary>
        /// Set by CreateWindow; ShowMove waits on it before playing the sound and sliding the
        /// window in.
        /// </summary>
        bool isCreate = false;      //作成完了
        bool isShow = false;        //表示終了
        /// <summary>
        /// Set when the slide-in tween completes.
        /// </summary>
        bool onSkilp = false;       //スキップ操作
        bool test = false;
        void Start()
        {
            paymentCode = new FinalResultPaymentCode();
            battleCode = new List<FinalResultBattleCode>();
            TreasureCode = new List<FinalResultTreasureCode>();
            tags = new List<string>();
            vsDataPanels = new List<GameObject>();
            treasureDataPanels = new List<GameObject>();

            CDebug.Logx(CDEnum.BTL, "FinalResultControl.Start(" + gamedata.finalViewList.Count + "/" + RootManager.isStart.ToString() + ")　---開始---");

            // Outside a started game, random test tags are built instead of reading saved data.
            if (RootManager.isStart)
            {
                // With no recorded battles there is nothing to show, so the screen is skipped and
                // MainStart is never started.
                if (gamedata.finalViewList.Count == 0)
                {
                    //暫定処理
                    GoNode();
                    return;
                }
                //終了条件を満たしている
                paymentCode.payment = gamedata.finalRewardList;        //支払い
                paymentCode.battles = gamedata.finalViewList.Count;    //戦闘回数
                // Requires missionBattleDatas to hold at least one entry.
                paymentCode.clash = gamedata.missionBattleDatas[0];    //クラッシュ回数
                tags.Add(paymentCode.Encode());
                // Saved battles and items are already encoded strings, unlike the payment, which
                // is encoded here.
                tags.AddRange(gamedata.finalViewList);                 //戦闘表示
                tags.AddRange(gamedata.finalItemList);                 //アイテム表示
                tags.Add("createResult");
            }
            else
            {
                CreateFinalResultTagTest();
            }
            StartCoroutine(MainStart());
        }

        /// <summary>
        /// Int Random.Range excludes its upper bound, so below there are 1 to 3 legions per side,
        /// side 0 or 1, results -3 to 6 and geography indices 1 to 122.
        /// </summary>
        void CreateFinalResultTagTest()
        {
            FinalResultPaymentCode payment = new FinalResultPaymentCode();       //支払い
            List<FinalResultBattleCode> battleTest = new List<FinalResultBattleCode>();         //戦闘記録
            List<FinalResultTreasureCode> TreasureTest = new List<FinalResultTreasureCode>();   //取得物
            //支払い仮
            for (int i = 0; i < 4; i++)
            {
                // Relies on payment.payment having at least six slots: 0 to 3 here, then 4 and 5
                // for the damage totals below.
                payment.payment[i] = Random.Range(0, 9999);
            }
            //戦闘仮
            payment.battles = Random.Range(1, 12);    //戦闘回数
            for (int i = 0; i < payment.battles; i++)
            {
                FinalResultBattleCode battle = new FinalResultBattleCode();
                CDebug.Logx(CDEnum.BTL, "----第" + (i + 1) + "戦闘----");
                int attack = Random.Range(1, 4);
                CDebug.Logx(CDEnum.BTL, "　自軍レギオン数：" + attack);
                int defend = Random.Range(1, 4);
                CDebug.Logx(CDEnum.BTL, "　敵軍レギオン数：" + defend);

                battle.index = i + 1;                       //戦闘回数
                battle.side = Random.Range(0, 2);           //自軍が攻撃側であることを表す
                battle.field = "<color＝#ffff7f>" 
                    + UserDataSet.geographDataSet[Random.Range(1, 123)].name + "</color>";  //戦場名
                // Side 0 gets the first invader label and side 1 the second.
                if (battle.side == 0)
                {
                    battle.invader = "<color＝#84c1ff>地球帝国宇宙軍</color>";   //侵略軍名
                }
                else
                {
                    battle.invader = "<color＝#ff8484>エグゼリオ変動重力源</color>";   //侵略軍名
                }
                battle.result = Random.Range(-3, 7);       //戦闘結果(星)

                for (int j = 0; j < defend; j++)
                {
                    FinalResultBattleCode.Divisions en = new FinalResultBattleCode.Divisions();
                    en.name = "第" + Random.Range(0, 999) + "即応大隊"; //師団名
                    int maxhp = Random.Range(1530, 45000);
                    en.damage = Random.Range(0, maxhp);        //ダメージ
                    en.hp = maxhp - en.damage;                              //ＨＰ
                    // Example: maxhp 2000 and damage 500 give hp 1500 and percent 0.75.
                    en.percent = (float)en.hp / (float)maxhp;
                    for (int k = 0; k < 6; k++)                      //アイコンID
                    {
                        // Each icon is the first image1 entry of a random unit, with "*" appended
                        // half the time.
                        en.icon[k] = UserDataSet.unitDataSet[(Random.Range(0, UserDataSet.unitDataSet.Count))].image1[0] + (Random.Range(0, 2) == 0 ? "*" : "");
                    }
                    battle.enemys.Add(en);

                    // Slot 4 sums enemy damage over all battles; slot 5 below does the same for
                    // player damage.
                    payment.payment[4] += en.damage;
                }
                for (int j = 0; j < attack; j++)
                {
                    FinalResultBattleCode.Divisions me = new FinalResultBattleCode.Divisions();
                    me.name = "第" + Random.Range(0, 999) + "魔道大隊"; //師団名
                    int maxhp = Random.Range(1530, 45000);
                    me.damage = Random.Range(0, maxhp);        //ダメージ
                    me.hp = maxhp - me.damage;                              //ＨＰ
                    me.percent = (float)me.hp / (float)maxhp;
                    for (int k = 0; k < 6; k++)                      //アイコンID
                    {
                        me.icon[k] = UserDataSet.unitDataSet[(Random.Range(0, UserDataSet.unitDataSet.Count))].image1[0] + (Random.Range(0, 2) == 0 ? "*" : "");
                    }
                    battle.players.Add(me);

                    payment.payment[5] += me.damage;
                }
                // Encoded inside the loop, so one payment tag per battle is queued with running
                // totals; the view replaces its payment on each, so the last one, holding the full
                // totals, is shown.
                tags.Add(payment.Encode());
                battleTest.Add(battle);
            }
            CDebug.Logx(CDEnum.BTL, "battleTest.Count=" + battleTest.Count);

            for (int i = 0; i < battleTest.Count; i++)
            {
                tags.Add(battleTest[i].Encode());
            }
            List<string> Items = new List<string>();
            // The bound is redrawn on every condition check, so the item count is not fixed in
            // advance.
            for (int i = 0; i < Random.Range(payment.battles, 3 * payment.battles); i++)
            {
                // Redraws until an item with a non-empty id, flags 0 and rare below 99 turns up;
                // it never exits if no such item exists.
                while (true)
                {
                    ItemDataSet ind = UserDataSet.itemDataSet[(Random.Range(0, UserDataSet.itemDataSet.Count))];
                    if (!ind.id.IsEmpty() && ind.flags == 0 && ind.rare < 99)
                    {
                        Items.Add(ind.id);
                        break;
                    }
                }
            }
            // Same pattern for items with flags 2, with a bound of up to 64 per battle.
            for (int i = 0; i < Random.Range(0, payment.battles * 64); i++)
            {
                while (true)
                {
                    ItemDataSet ind = UserDataSet.itemDataSet[(Random.Range(0, UserDataSet.itemDataSet.Count))];
                    if (ind.flags == 2 && ind.rare < 99)
                    {
                        Items.Add(ind.id);
                        break;
                    }
                }
            }
            foreach (string i in Items)
            {
                FinalResultTreasureCode tre = new FinalResultTreasureCode();
                tre.id = i;
                tre.count = 1;
                // The id was drawn from the same table, so Find locates it.
                tre.name = UserDataSet.itemDataSet.Find(a => a.id == i).name;
                TreasureTest.Add(tre);
            }
            CDebug.Logx(CDEnum.BTL, "TreasureTest.Count=" + TreasureTest.Count);
            // Treasure tags follow the battle tags, and "createResult" is appended after them.
            for (int i = 0; i < TreasureTest.Count; i++)
            {
                tags.Add(TreasureTest[i].Encode());
            }            tags.Add("createResult");
        }

        void CreateFinalResultTag()
        {
        }

        /// <summary>
        /// Called by the view just before this control's CreateWindow; the object is kept by
        /// reference.
        /// </summary>
        public void GetPaymentCode(FinalResultPaymentCode c)
        {
            CDebug.Logx(CDEnum.BTL, "FinalResultPaymentCode　代入");
            paymentCode = c;
        }

        public void GetBattleCode(List<FinalResultBattleCode> c)
        {
            CDebug.Logx(CDEnum.BTL, "FinalResultBattleCode　代入");
            battleCode = c;
        }
        /// <summary>
        /// Kept by reference, so the merge in CreateWindow also rebuilds the view's own list.
        /// </summary>
        public void GetTreasureCode(List<FinalResultTreasureCode> c)
        {
            CDebug.Logx(CDEnum.BTL, "FinalResultTreasureCode　代入");
            TreasureCode = c;
        }
        //ウィンドウ作成
        public IEnumerator CreateWindow()
        {
            // Needs paymentCode, battleCode and TreasureCode handed over first, and finishes
            // within a single frame.
            CDebug.Logx(CDEnum.BTL, "結果画面作成開始：" + paymentCode.battles);
            // The shown turn count is turn plus missions, e.g. turn 12 and missions 3 give 15.
            paymentText.text = (gamedata.turn + gamedata.missions) + "ターン　支払報酬総額";
            for (int i = 0; i < paymentCode.payment.Count; i++)
            {
                // Format "#,0" groups thousands with no decimals, e.g. 12345 becomes 12,345.
                payment[i].text = paymentCode.payment[i].ToString("#,0");
            }
            clash.text = paymentCode.clash.ToString();

            CDebug.Logx(CDEnum.BTL, "戦闘：" + battleCode.Count);
            for (int i = 0; i < battleCode.Count; i++)
            {
                CDebug.Logx(CDEnum.BTL, "---第" + battleCode[i].index + "戦闘表示処理-------------");
                //戦闘挿入
                GameObject vsData = Instantiate(vsDataPrefab, vsDataParent.transform);
                CDebug.Logx(CDEnum.BTL, "　自軍レギオン数[" + i + "]：" + battleCode[i].players.Count);
                CDebug.Logx(CDEnum.BTL, "　敵軍レギオン数[" + i + "]：" + battleCode[i].enemys.Count);
                // Each panel is initialised with this control and its own battle record.
                vsData.GetComponent<VsDivisionDataControl>().Init(this, battleCode[i]);
                vsDataPanels.Add(vsData);
            }
            CDebug.Logx(CDEnum.BTL, "獲得：" + TreasureCode.Count);

            IEnumerable<KeyValuePair<string, int>> Items;
            Dictionary<string, int> tre = new Dictionary<string, int>();
            // Duplicate ids are merged by summing counts, e.g. A×1, B×2, A×3 become A×4 and B×2.
            foreach (FinalResultTreasureCode basl in TreasureCode)
            {
                if (tre.ContainsKey(basl.id))
                    tre[basl.id] += basl.count;
                else
                    tre.Add(basl.id, basl.count);
            }
            // The shared list is emptied and refilled with the merged entries.
            TreasureCode.Clear();
            // Merged entries are shown sorted by id.
            Items = tre.OrderBy(a => a.Key);
            foreach (KeyValuePair<string, int> item in Items)
            {
                FinalResultTreasureCode tres = new FinalResultTreasureCode();
                var temp = UserDataSet.itemDataSet.Find(a => a.id == item.Key);
                // Ids with no item data are dropped rather than shown.
                if (temp != null)
                {
                    tres.id = item.Key;
                    tres.count = item.Value;
                    tres.name = temp.name;
                    TreasureCode.Add(tres);
                }
            }
            CDebug.Logx(CDEnum.BTL, "TreasureTest.Count=" + TreasureCode.Count);
            for (int i = 0; i < TreasureCode.Count; i++)
            {
                //取得物挿入
                GameObject treData = Instantiate(treasureDataPrefab, treasureDataParent.transform);
                treData.GetComponent<VsTreasureDataControl>().Init(this, TreasureCode[i]);
                treasureDataPanels.Add(treData);
            }

            //全部出たら矢印点滅開始
            next.GetComponent<RectTransform>().DOAnchorPosX(60f, 1f).SetRelative().SetLoops(-1);
            // Releases ShowMove's wait; the arrow tween above loops without end until HideMove
            // kills it.
            isCreate = true;
            yield break;
        }
        void GoNode()
        {
            // A result of 0 returns to MapScene. Any other result ends the map scene first; then
            // mission mode (headData.mode 0) goes to MissionClearScene, result 2 to the lose node
            // and any other result to the win node. IsShow picks the Restor... call when the modal
            // is open, and the plain load otherwise.
            CDebug.Logx(CDEnum.BTL, "--最終結果表示終了-- " + UserDataSet.Save.mapData.result);
            AssetLoad.AssetBundleUnMount("effectaudio/ads06_book_page_01", false);
            if (UserDataSet.Save.mapData.result != 0)
            {
                FunctionSet.Instance.gameloop.OnMapSceneEnd();

                if (UserDataSet.Save.mapData.headData.mode == 0)
                {
                    //ミッション
                    if (IsShow)
                        CoreModalControl.Instance.RestorModalGoScene("MissionClearScene");
                    else
                        CoreModalControl.Instance.ModalLoadScene("MissionClearScene");
                    return;
                }
                if(UserDataSet.Save.mapData.result == 2)
                {
                    if (IsShow)
                        CoreModalControl.Instance.RestorModalGoNode("lose");
                    else
                        CoreModalControl.Instance.ModalGoNode("lose");
                    return;
                }
                //ゲーム本篇
                if (IsShow)
                    CoreModalControl.Instance.RestorModalGoNode("win");
                else
                    CoreModalControl.Instance.ModalGoNode("win");
            }
            else
            {
                if (IsShow)
                    CoreModalControl.Instance.RestorModalGoScene("MapScene");
                else
                    CoreModalControl.Instance.ModalLoadScene("MapScene");
            }
        }

        void Update()
        {

        }
        IEnumerator ShowMove()
        {
            // The page sound bundle is mounted before the wait; Close and GoNode unmount it.
            yield return AssetLoad.AssetBundleMount("effectaudio/ads06_book_page_01");
            yield return new WaitForSecondsSkipFunc(-1, () => isCreate == false);   //作成完了まで待機
            AudioClip clip = AssetLoad.Load<AudioClip>("effectaudio/ads06_book_page_01");
            CoreSystem.SoundManager.SoundManager5.Instance.PlaySound("", clip, 0);
            // Slides the window to y 0 with an overshoot ease and sets onSkilp when it lands.
            yield return Window.GetComponent<RectTransform>().DOAnchorPosY(0, .5f).SetEase(Ease.OutBack).OnComplete(() => onSkilp = true).WaitForCompletion();
        }
        /// <summary>
        /// 初回起動
        /// </summary>
        /// <returns></returns>
        IEnumerator MainStart()
        {
            // Holds View back on gamedata.IsNull() through WaitForSecondsSkipFunc, the same helper
            // ShowMove uses for isCreate.
            yield return new WaitForSecondsSkipFunc(-1, () => gamedata.IsNull());
            CDebug.Logx(CDEnum.BTL, "***メインループスターター***");
            View();
        }

        public void View()
        {
            CDebug.Logx(CDEnum.BTL, "＋＋モーダル化[" + this.gameObject.name + "]＋＋＋");
            // The modal is activated first; ShowMove then waits for CreateWindow before showing
            // anything.
            CoreModalControl.Instance.ActiveModal(this.gameObject);
            StartCoroutine(ShowMove());
        }
        public void Close()
        {
            // Only a started game plays the sound, clears the saved result data and navigates; in
            // test mode Close just unmounts the bundle.
            if (RootManager.isStart)
            {
                AudioClip clip = AssetLoad.Load<AudioClip>("effectaudio/ads06_book_page_01");
                CoreSystem.SoundManager.SoundManager5.Instance.PlaySound("", clip, 0);
                CDebug.Logx(CDEnum.BTL, "最終結果リスト初期化");
                // Clears the saved result data before GoNode leaves the screen.
                gamedata.InitFinalResultData();
                GoNode();
            }
            AssetLoad.AssetBundleUnMount("effectaudio/ads06_book_page_01", false);
            CDebug.Logx(CDEnum.BTL, "表示終了");
        }
        //ビューのアニメーション定義
        IEnumerator HideMove()
        {
            // Stops the looping arrow tween from CreateWindow before the window slides up to y
            // 720.
            next.GetComponent<RectTransform>().DOKill();
            yield return Window.GetComponent<RectTransform>().DOAnchorPosY(720, .5f).SetEase(Ease.InBack).WaitForCompletion();
        }

        //タグ実行
        public void TagExec(List<string> tags)
        {
            CDebug.Logx(CDEnum.BTL, "<color=red><b>　->TagExec() tags.Count="
                + tags.Count + "</b></color>");
            // Replays a given cue list on the view; the parameter hides the tags field, and
            // tagExec stays false until OnCallback runs at the end.
            view.ResetCue();
            foreach (string cueCode in tags)
            {
                view.AddCue(cueCode);
            }
            tagExec = false;
            CDebug.Logx(CDEnum.BTL, "---タグ実行開始(" + tagExec.ToString() + ")---");
            view.ExecCue(() => OnCallback(unLockFlag));
        }

        //タグ実行コールバック
        public void OnCallback(bool b)
        {
            CDebug.Logx(CDEnum.BTL, "<color=magenta><b>タグ実行コールバック(" + b + ")</b></color>");
            if (b)
            {
                // Unlocks input only when the flag passed in is true; tagExec is set either way.
                OnUnlockInput();
            }
            tagExec = true;
        }

        public override IEnumerator OnOpen()
        {
            CDebug.Logx(CDEnum.BTL, "<color=red><b>　->OnOpen(isShow:"
                + IsShow.ToString() + ") tagCode.Count=" + tags.Count + "</b></color>");
            // A repeat open only replays the end callback; the first open marks IsShow and queues
            // every tag built in Start, so decoding and window building run through the view's cue
            // handler.
            if (IsShow)
            {
                OnCallback(unLockFlag);
            }
            else
            {
                IsShow = true;

                view.ResetCue();
                foreach (string cueCode in tags)
                {
                    view.AddCue(cueCode);
                }
                //暫定処理
                CDebug.Logx(CDEnum.BTL, "unLockFlag=" + unLockFlag.ToString());
                view.ExecCue(() => OnCallback(unLockFlag));
            }
            // Input is unlocked at the end of every open, whatever unLockFlag holds.
            OnUnlockInput();
            yield break;
        }

        public override IEnumerator OnClose()
        {
            CDebug.Logx(CDEnum.BTL, "<color=red>FinalResultControl.OnClose() 実行</color>");
            // Clearing IsShow stops OnRightClick from calling Close and lets a later OnOpen queue
            // the tags again.
            IsShow = false;
            yield return HideMove();
        }

        public override void OnPreOpen(GameObject robj)
        {
            base.OnPreOpen(robj);
        }

        public override void OnKeyUpdate()
        {

        }
        public override void OnRightClick()
        {
            // Right-click closes the screen only while it is shown.
            if (IsShow)
            {
                Close();
            }
        }
        public override void OnClick()
        {
        }
    }
}
