/*
 * Runs a pre-battle setup screen. Start begins loading "BattleScene" in the background but holds
 * it from switching, and Init waits for the save's game data and the field selector, then fills
 * the difficulty, berserk, week and time sliders and makes this screen the active modal. The
 * player picks up to three divisions per side through AddDivision, which toggles entries in
 * playerNumber and enemyNumber, and ResetTextData redraws that side's labels and assist controls
 * from the division dataset for the current difficulty. BattleStart writes the chosen divisions,
 * field and mode into the shared save data and clears m_sceneChanged. Update then lets the held
 * scene switch once loading reaches 0.9.
 */
using System.IO;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using TMPro;
using CoreSystem;
using DataSet;

namespace BattleSystem
{
    public partial class BattleSelecter : ControlBase, IModalStartDelay
    {
        /// <summary>
        /// Starts true so that Update does not activate the battle scene until BattleStart sets it
        /// false.
        /// </summary>
        private bool m_sceneChanged = true;

        /// <summary>
        /// True while the encounter toggle is off. BattleStart copies it into battleData.mode,
        /// where true is logged as a main battle and false as an encounter battle.
        /// </summary>
        [HideInInspector] public bool mode = true;

        public UnityEngine.UI.InputField addEnemyLevel;
        public UnityEngine.UI.InputField addPlayerLevel;
        /// <summary>
        /// Load operation for BattleScene. Its allowSceneActivation stays false until Update sees
        /// that BattleStart has run and progress has reached 0.9.
        /// </summary>
        UnityEngine.AsyncOperation m_AsyncOpe;
        bool debugWindow = false;
        bool loadend;

        public Text txt;
        public Button StartButton;

        //--背景--------------------
        public Image backs;

        //--難易度--------------------
        public Slider difficulty;
        public Text diffText;
        //--狂化度--------------------
        public Slider berserk;
        public Text bersText;
        //--曜日--------------------
        public Slider week;
        public Text weekText;
        //--時間帯--------------------
        public Slider time;
        public Text timeText;

        //--エンカウント--------------------
        public Toggle encount;

        /// <summary>
        /// Reads and writes the save's difficulty directly. It also picks which LDDivisionDataSet_
        /// file is loaded, so changing it changes which divisions the indexes refer to.
        /// </summary>
        [HideInInspector] public int D1 {
            get
            {
                return UserDataSet.Save.gameData.difficulty;
            }
            set
            {
                UserDataSet.Save.gameData.difficulty = value;
            }
        }

        /// <summary>
        /// Reads and writes the save's difficulty2, which the screen shows as the berserk level.
        /// </summary>
        [HideInInspector]
        public int D2
        {
            get
            {
                return UserDataSet.Save.gameData.difficulty2;
            }
            set
            {
                UserDataSet.Save.gameData.difficulty2 = value;
            }
        }

        DataSet.UnitDataControl unitdata => UserDataSet.Save.unitData;
        DataSet.DivisionDataControl divisions => UserDataSet.Save.divisions;
        GameData gamedata
        {
            get
            {
                return UserDataSet.Save.gameData;
            }
            set
            {
                UserDataSet.Save.gameData = value;
            }
        }

        //--プレイヤ軍団-------------
        public Dropdown player;
        public List<Text> playerData;
        public List<Dropdown> playerAssistSelect;

        //--敵軍団-------------
        public Dropdown enemy;
        public List<Text> enemyData;
        public List<Dropdown> enemyAssistSelect;

        //--選択ステージ-------------
        public Dropdown field;
        public Text fieldData;

        /// <summary>
        /// Set true only at the end of Init, after the modal is active and the background sprite is
        /// set.
        /// </summary>
        public bool initializeEnd = false;

        //--軍団セレクター-------------
        [SerializeField] private List<DivisionSelecter> divisionSelector;

        //--フィールドセレクター-------------
        [SerializeField] private FieldSelecter fieldSelector;

        /// <summary>
        /// Index into fieldSelector.fieldData for the background, and into
        /// UserDataSet.geographDataSet for the base name in BattleStart.
        /// </summary>
        [HideInInspector] public int fieldNumber;
        [HideInInspector] public int weekNumber;
        [HideInInspector] public int times;

        // 軍団配置
        [HideInInspector] public List<int> playerNumber, enemyNumber;
        /// <summary>
        /// Division dataset last loaded for D1. ResetTextData and BattleStart reload it, and
        /// CreateDivisionDataTest and SetUnit read from it. playerNumber and enemyNumber above hold
        /// dataset indexes in the order they were picked.
        /// </summary>
        private DataSet.LDDivisionDataSet LDDivision;

        // レベル補正値
        public int enemyAddLevel;
        /// <summary>
        /// Level offsets typed into the input fields. playerAddLevel feeds SetUnit's SetExp(1 +
        /// lv), and enemyAddLevel is passed to CreateEnemyUnits.
        /// </summary>
        public int playerAddLevel;
        /// <summary>
        /// Set true by AddDivision when a repeated pick removes a division.
        /// </summary>
        public bool diviDelete;                     // 陣を同時に選択した場合デリートする場合使用する#

        bool logEnabled;
        /// <summary>
        /// Once true, Update stops showing load progress and no longer tries to activate the scene.
        /// </summary>
        bool selected = false;
        // Use this for initialization
        void Start()
        {
            // Loading starts at once, but activation is held so that the scene only switches after
            // BattleStart.
            m_AsyncOpe = SceneManager.LoadSceneAsync("BattleScene");
            m_AsyncOpe.allowSceneActivation = false;

            playerNumber = new List<int>();
            enemyNumber = new List<int>();

            // メインからバトル開始の場合
            mode = !encount.isOn;
            
            fieldNumber = 0;
            fieldTimeFlag = true;
            // A stored difficulty of 0 becomes 2, and any other value is kept, e.g. 3 stays 3.
            UserDataSet.Save.gameData.difficulty = UserDataSet.Save.gameData.difficulty == 0 ? 2 : UserDataSet.Save.gameData.difficulty;  
            StartCoroutine(Init());
            selected = false;
        }

        IEnumerator Init()
        {
            // Waits while gameData is still null, because every line below reads it.
            yield return new WaitForSecondsSkipFunc(-1, () => UserDataSet.Save.gameData.IsNull());/// 入っているのはタイムアウトです //

            D1 = UserDataSet.Save.gameData.difficulty;
            D2 = UserDataSet.Save.gameData.difficulty2;
            weekNumber = UserDataSet.Save.gameData.weekTime.week;
            times = UserDataSet.Save.gameData.weekTime.time;

            difficulty.value = D1;
            berserk.value = D2;
            week.value = weekNumber;
            time.value = times;
            enemyAddLevel = 0;
            playerAddLevel = 0;

            ChangeDifficultyText();
            bersText.text = "Lv." + D2;
            ChangeWeekText();
            ChangeTimeText();

            // The next lines read fieldSelector.fieldData, so this waits until the field selector
            // reports LoadEnd.
            yield return new WaitForSecondsSkipFunc(-1, () => !fieldSelector.LoadEnd);/// 入っているのはタイムアウトです //

            CDebug.Logx(CDEnum.BTL, "＋＋モーダル化[" + this.gameObject.name + "]＋＋＋");
            CoreModalControl.Instance.ActiveModal(this.gameObject);
            // Uses the first image of field 0, since Start set fieldNumber to 0.
            backs.sprite = CreateSprite(fieldSelector.fieldData[fieldNumber].image[0]);

            initializeEnd = true;
        }


        /// <summary>
        /// Loads the texture from "backimage/" and returns null if it is missing. The sprite covers
        /// the whole texture with its pivot at the bottom-left corner.
        /// </summary>
        public Sprite CreateSprite(string fn)
        {
            Texture2D texture = AssetLoad.Load<Texture2D>("backimage/" + fn);
            if (texture.IsNull()) return null;
            return Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), Vector2.zero);
        }

        /// <summary>
        /// Pushes D1, D2 and weekNumber back into their sliders and refreshes the difficulty label.
        /// </summary>
        private void FieldDatas()
        {
            ChangeDifficultyText();
            diffText.text = "Lv." + D2;
            difficulty.value = D1;
            berserk.value = D2;
            week.value = weekNumber;
        }

        // 難易度変更
        public void OnChangeDifficulty()
        {
            // The slider value is truncated to an int. A new difficulty loads a different division
            // dataset, so both sides' picks are cleared below.
            D1 = (int)difficulty.value;
            ChangeDifficultyText();

            // 軍団変更
            playerNumber.Clear();
            enemyNumber.Clear();
            player.value = 0;
            enemy.value = 0;
            // Calls Start on both division selectors again so that their setup runs with the new
            // D1.
            divisionSelector[0].Start();
            divisionSelector[1].Start();

            CDebug.Logx(CDEnum.BTL, "D1=" + D1);
        }

        /// <summary>
        /// Maps D1 values 0 to 5 to labels. Any other value leaves the previous text unchanged.
        /// </summary>
        private void ChangeDifficultyText()
        {
            switch (D1)
            {
                case 0:
                    diffText.text = "超簡単";
                    break;
                case 1:
                    diffText.text = "簡単";
                    break;
                case 2:
                    diffText.text = "普通";
                    break;
                case 3:
                    diffText.text = "困難";
                    break;
                case 4:
                    diffText.text = "超困難";
                    break;
                case 5:
                    diffText.text = "地獄";
                    break;
            }
        }

        public void OnChangeBerserk()
        {
            D2 = (int)berserk.value;
            bersText.text = "Lv." + D2;
        }

        public void OnChangeWeek()
        {
            weekNumber = (int)week.value;
            ChangeWeekText();
        }

        /// <summary>
        /// Maps 0 to 5 to labels. Any other value keeps the old text but is still stored in
        /// gamedata.weekTime.week.
        /// </summary>
        private void ChangeWeekText()
        {
            switch (weekNumber)
            {
                case 0:
                    weekText.text = "火";
                    break;
                case 1:
                    weekText.text = "水";
                    break;
                case 2:
                    weekText.text = "風";
                    break;
                case 3:
                    weekText.text = "土";
                    break;
                case 4:
                    weekText.text = "光";
                    break;
                case 5:
                    weekText.text = "闇";
                    break;
            }
            gamedata.weekTime.week = weekNumber;
            CDebug.Logx(CDEnum.BTL, "曜日変更スライダー(" + gamedata.weekTime.week + ")：" + weekText.text);
        }

        /// <summary>
        /// Applies the slider only while fieldTimeFlag is true, and then sets the flag back to
        /// true. Clearing the flag before a slider change therefore skips exactly that one change,
        /// leaving times and the field selector untouched.
        /// </summary>
        public void OnChangTime()
        {
            CDebug.Logx(CDEnum.BTL, "時間変更スライダー" + (fieldTimeFlag ? "実行" : "スルー"));
            if (fieldTimeFlag)
            {
                times = (int)time.value;
                ChangeTimeText();
                fieldSelector.SetTime(times);
            }
            fieldTimeFlag = true;
        }

        /// <summary>
        /// 0 shows 昼 and any other value shows 夜. The value is also written into the save's
        /// weekTime.
        /// </summary>
        private void ChangeTimeText()
        {
            if (times == 0)
                timeText.text = "昼";
            else
                timeText.text = "夜";
            gamedata.weekTime.time = times;
        }

        public void OnChangeEncount()
        {
            mode = !encount.isOn;
        }

        /// <summary> 軍団をリストから強制削除する </summary>
        /// <param name="num">削除する軍団の番号</param>
        public void DataDeletePlayer(int num)
        {
            // Acts only on an existing index. With two divisions selected, num 0 or 1 is removed
            // and num 2 is ignored.
            if (playerNumber.Count - 1 >= num)
            {
                playerNumber.RemoveAt(num);
                // Keeps assistNumber at a fixed length by removing the entry at num and appending
                // -1. Later assists shift down together with their divisions.
                player.GetComponent<DivisionSelecter>().assistNumber.RemoveAt(num);
                player.GetComponent<DivisionSelecter>().assistNumber.Add(-1);
                ResetTextData(0);
                player.value = 0;
            }
        }

        /// <summary>
        /// Enemy-side counterpart of DataDeletePlayer, with the same index check and the same
        /// assist-list shift.
        /// </summary>
        public void DataDeleteEnemy(int num)
        {
            if(enemyNumber.Count - 1 >= num)
            { 
                enemyNumber.RemoveAt(num);
                enemy.GetComponent<DivisionSelecter>().assistNumber.RemoveAt(num);
                enemy.GetComponent<DivisionSelecter>().assistNumber.Add(-1);
                ResetTextData(1);
                enemy.value = 0;
            }
        }
        // 文字情報を全部消して更新する
        public void ResetTextData(int side)
        {
            // Reloads the dataset for the current D1 so that the stored indexes resolve against
            // it.
            LDDivision = CoreSystem.AssetLoad.ReadDataSet<DataSet.LDDivisionDataSet>("dataset/LDDivisionDataSet_" + D1);
            System.Collections.Generic.List<int> buf;
            // bufAssist is only filled for side 0, and bufaAssist only for side 1.
            System.Collections.Generic.List<int> bufAssist = new List<int>();
            System.Collections.Generic.List<bool> bufaAssist = new List<bool>();
            System.Collections.Generic.List <Text> buf2; ;
            DivisionSelecter DS;

            // 相手を決定する
            if (side == 0)
            {
                buf = playerNumber;
                buf2 = playerData;
                bufAssist = player.GetComponent<DivisionSelecter>().assistNumber;
                DS = player.GetComponent<DivisionSelecter>();
                // Shows the current level offset as the placeholder and clears the typed text.
                addPlayerLevel.transform.Find("Placeholder").GetComponent<Text>().text = playerAddLevel.ToString();
                addPlayerLevel.text = "";
                // Hides all three assist selectors. AssistSelecter is then called below for each
                // selected division.
                for (int i = 0 ; i < 3 ; i++)
                    DS.assistSelect[i].gameObject.SetActive(false);
            }
            else
            {
                buf = enemyNumber;
                buf2 = enemyData;
                bufaAssist = enemy.GetComponent<DivisionSelecter>().enemyUseAssist;
                DS = enemy.GetComponent<DivisionSelecter>();

                addEnemyLevel.transform.Find("Placeholder").GetComponent<Text>().text = enemyAddLevel.ToString();
                addEnemyLevel.text = "";
                for (int i = 0; i < 3; i++)
                    DS.assistUse[i].gameObject.SetActive(false);
            }

            // Blanks every label so that slots after the last selected division stay empty.
            for (int i = 0; i < buf2.Count; i++)
            {
                buf2[i].text = "";
            }

            // Fills labels by pick order. Each entry is a dataset index, used both for the unit
            // list text and for LDDivision.
            for (int i = 0; i < buf.Count; i++)
            {
                buf2[i].text = divisionSelector[side].GetDivisionUnitList(buf[i]);
                if (side == 0)
                    DS.AssistSelecter(i, LDDivision[(buf[i])], bufAssist[i]);
                else
                    DS.AssistUserLicense(i, LDDivision[(buf[i])]);
            }
        }

        /// <summary>
        /// 部隊と追加してよいかどうかをセレクターに対して知らせる
        /// </summary>
        /// <param name="side">[0]プレイヤー[1]エネミー</param>
        /// <param name="num">陣の番号</param>
        /// <returns></returns>
        public int AddDivision(int side, int num)
        {
            // 選択されたディビジョンデータを取得
            DataSet.LDDivisionDataSet division = CoreSystem.AssetLoad.ReadDataSet<DataSet.LDDivisionDataSet>("dataset/LDDivisionDataSet_" + D1);
            // number becomes the slot index returned to the selector. number2 aliases the chosen
            // side's live list, so the edits below change playerNumber or enemyNumber.
            int number;
            List<int> number2;

            // 相手を決定する
            if (side == 0)
                number2 = playerNumber;
            else
                number2 = enemyNumber;
           
            CDebug.Logx(CDEnum.BTL, "Side：" + side + " num:" + num +" [number:" + number2.Count + "]");
            // With three divisions already chosen, this returns -1 before any toggling, so a
            // repeated pick cannot remove one at that point either.
            if (number2.Count == 3) return -1;


            // 同じ可能性のある部隊がなかったら
            if (number2.Count == 0 || number2.FindIndex((a) => a == division[num].index) == -1)
            {
                /// 軍団を登録する
                number2.Add(division[num].index);
                // A new entry takes the last slot, e.g. the third pick returns 2.
                number = number2.Count - 1;
            }
            else
            {
                // 削除すべき軍団のポジことを取得
                number = number2.FindIndex((a) => a == division[num].index);
                // Returns the slot the division held before removal, e.g. with [4,7] picking 4
                // again removes it and returns 0.
                number2.Remove(division[num].index);
                ResetTextData(side);
                diviDelete = true;
            }

            return number;
        }

        public void OnAddEnemyLevel()
        {
            // Empty input leaves the offset unchanged. Otherwise the parsed number replaces it and
            // the enemy side is redrawn to show it.
            if (addEnemyLevel.text.IsEmpty()) return;

            enemyAddLevel = int.Parse(addEnemyLevel.text);
            ResetTextData(1);
        }
        public void OnAddPlayerLevel()
        {
            if (addPlayerLevel.text.IsEmpty()) return;

            playerAddLevel = int.Parse(addPlayerLevel.text);
            ResetTextData(0);
        }

        /// <summary>
        /// Gate read and reset by OnChangTime. It starts true in Start.
        /// </summary>
        public bool fieldTimeFlag;
        /// <summary>
        /// LDDivision must be loaded first because both CreateDivisionDataTest calls read it. Those
        /// calls also read legion[0], which needs at least one division per side, and Update only
        /// enables the start button in that case.
        /// </summary>
        public void BattleStart()
        {
            /// 敵部隊データセットを作る
            UserDataSet.enemyDivisions = LDDivision = CoreSystem.AssetLoad.ReadDataSet<DataSet.LDDivisionDataSet>("dataset/LDDivisionDataSet_" + D1);

            CDebug.Logx(CDEnum.BTL, "playerNumber=" + string.Join("/", playerNumber.ConvertAll<string>(a => a.ToString()).ToArray()));
            CDebug.Logx(CDEnum.BTL, "enemy Number=" + string.Join("/", enemyNumber.ConvertAll<string>(a => a.ToString()).ToArray()));
            // アドバンス戦闘用にチートデータを生成する
            CreateDivisionDataTest(playerNumber, player.GetComponent<DivisionSelecter>().assistNumber);
            // Enemy assists are bool flags, which the other overload turns into 999 or -1.
            CreateDivisionDataTest(enemyNumber, enemy.GetComponent<DivisionSelecter>().enemyUseAssist);

            // 資源を満タンに設定する
            for (int i = 0; i < 4; i++)
            {
                // Sets all four resource entries to 10000.
                UserDataSet.Save.forceData.resource[i].now = 10000;
            }
            // 先行は？ 0;
            gamedata.battleData.attacker = 0;

            //具体的なデータの設定
            gamedata.battleData.battleField = fieldNumber;
            CDebug.Logx(CDEnum.BTL, "gamedata.battleData.player=" + gamedata.battleData.player.Count);
            // 前の戦闘の師団番号を残さない（選んだ数より後ろは空き）
            gamedata.battleData.player = DataSetDef.SetInitialize(DataSetDef.BATTLEDATACONTROL_PLAYER, DataSetDef.NONINDEX);
            // Both slot lists are reset to NONINDEX before filling, so slots after the chosen
            // count stay empty.
            gamedata.battleData.enemy = DataSetDef.SetInitialize(DataSetDef.BATTLEDATACONTROL_ENEMY, DataSetDef.NONINDEX);
            // Slots hold positions 0..n-1 in the rebuilt division lists, not dataset indexes. Two
            // player picks give player[0]=0, player[1]=1 and NONINDEX after that.
            for (int i = 0; i < playerNumber.Count; i++)
            {
                gamedata.battleData.player[i] = i;
            }

            for (int i = 0; i < enemyNumber.Count; i++)
            {
                gamedata.battleData.enemy[i] = i;
            }
            // Base name is taken from geographDataSet at the selected field index.
            gamedata.battleData.baseName = UserDataSet.geographDataSet[gamedata.battleData.battleField].name;

            gamedata.battleData.mode = mode;

            gamedata.selecter = true;
            // Clearing this flag lets Update allow the scene to activate.
            m_sceneChanged = false;

            // Unmounts the bundle that CreateSprite loads backgrounds from.
            CoreSystem.AssetLoad.AssetBundleUnMount("backimage", false);
            CDebug.Logx(CDEnum.BTL, (gamedata.battleData.mode ? "【メイン" : "【エンカウント") + "バトル】 開始");
            CDebug.Logx(CDEnum.BTL, "gamedata.battleData.player=" + string.Join("/", gamedata.battleData.player.ConvertAll<string>(a => a.ToString()).ToArray()));
            CDebug.Logx(CDEnum.BTL, "gamedata.battleData.enemy =" + string.Join("/", gamedata.battleData.enemy.ConvertAll<string>(a => a.ToString()).ToArray()));
        }

        // Update is called once per frame
        void Update()
        {
            // Runs until activation has been allowed. The start button check below runs every
            // frame regardless.
            if (!selected)
            {
                // Shows the raw progress value, which stays at most 0.9 while activation is held.
                if (loadend == false && !m_AsyncOpe.IsNull())
                    txt.text = "ロード：" + m_AsyncOpe.progress;
                // Unity's load progress stops at 0.9 while allowSceneActivation is false, so this
                // is the point where the scene can be released.
                if (!m_sceneChanged && m_AsyncOpe.progress >= 0.9f)
                {
                    m_AsyncOpe.allowSceneActivation = true;//シーン遷移を許可する
                    m_sceneChanged = true;
                    loadend = true;
                    selected = true;
                }
            }

            // 戦闘開始ボタンの解除
            if (playerNumber.Count > 0 && enemyNumber.Count > 0)
                StartButton.interactable = true;
            else
                StartButton.interactable = false;
        }

        /// <summary> ログの有効・無効の操作 </summary>
        public void SetLogEnabled(bool b)
        {
            // ログ表示への切り替え
            logEnabled = b;
            CDebug.Logx(CDEnum.BTL, "ログスイッチ=" + logEnabled.ToString());
        }

        //　HP全回復

        public void HpFullSet()
        {
            // Restores every unit in _userData.unitData.player to full HP.
            foreach (UnitData unit in _userData.unitData.player)
            {
                unit.hp.Full();
            }
        }

        /// <summary> DivisionData を設定し直す 機能確認用に軍団指定を行っています</summary>
        public void CreateDivisionDataTest(List<int> legion, List<bool> assist)
        {
            // Three slots, all starting at -1.
            List<int> list = DataSetDef.SetInitialize<int>(3, -1);
            // 軍団指定
            for (int i = 0; i < list.Count; i++)
                list[i] = assist[i] ? 999 : -1;
            // Flags become 999 where the assist is used and -1 otherwise, e.g. [true,false,false]
            // becomes [999,-1,-1].
            CreateDivisionDataTest(legion, list);
        }

        /// <summary> DivisionData を設定し直す 機能確認用に軍団指定を行っています</summary>
        public void CreateDivisionDataTest(List<int> legion, List<int> assist)
        {
            // dom ends up as the dominion of the last division built. Dominion 0 runs SetUnit on
            // the player list, and any other value calls CreateEnemyUnits on the enemy list. The
            // list that gets cleared depends on legion[0]'s dominion.
            int dom = 0;

            CDebug.Logx(CDEnum.BTL, "LDDivision[" + legion[0] +"].dominion=" + LDDivision[legion[0]].dominion);

            // 部隊選択
            if (LDDivision[legion[0]].dominion == 0)
            {
                // 選択した方の部隊を作成
                divisions.player.Clear();
            }
            else
            {
                divisions.enemy.Clear();
            }

            for (int i = 0; i < legion.Count; i++)
            {
                CDebug.Logx(CDEnum.BTL, "legion[" + i + "]=" + legion[i]);
                // Negative entries mark empty slots and are skipped.
                if (legion[i] >= 0)
                {
                    DataSet.DivisionData buf = new DataSet.DivisionData();
                    DataSet.DivisionDataSet legi = LDDivision[legion[i]];
                    buf.force = legi.force;
                    buf.leader = legi.leader;
                    // 陣の所属を定義
                    buf.dominion = dom = legi.dominion;
                    buf.index = legi.index;  // 陣の番号
                    buf.unique = legi.unique;  // 陣の固有ID
                                               // アシストの判定
                    if (assist[i] == 999)
                    {
                        buf.enemyDivision.useAssist = 1;
                    }
                    else
                    { buf.assistUnitPosition[0] = assist[i]; }
                    buf.position = 0; // local or global（局地的か全体的か）

                    // 部隊の設定を行う取得
                    if (legi.dominion == 0)
                    {
                        // Each division goes to the list of its own dominion, not to the side that
                        // was passed in.
                        divisions.player.Add(buf);
                    }
                    else
                    {
                        divisions.enemy.Add(buf);
                    }
                    // チェック
                    if (buf.enemyDivision != null)
                        CDebug.Logx(CDEnum.BTL, "[" + buf.unique + "]アシスト使用フラグ[BS]:" + buf.enemyDivision.useAssist);
                }
            }

            // キャラクターの入れ替え(もうすでに存在するキャラクター)
            // サンプルキャラクターも使用する部分

            if (dom == 0)
                SetUnit(divisions.player, legion, playerAddLevel);
            else
                divisions.CreateEnemyUnits(divisions.enemy, enemyAddLevel);
        }

        /// <summary>
        /// キャラをコピーして入れ替える
        /// </summary>
        /// <param name="div"></param>
        /// <param name="legon"></param>
        private void SetUnit(List<DataSet.DivisionData> div, List<int> legon, int lv)
        {
            // Pairs div[i] with legon[i], so it relies on the divisions having been added in
            // legion order.
            for (var i = 0; i < div.Count; i++)
            {
                // Re-indexes each division to its list position to match the 0..n-1 slots written
                // in BattleStart.
                div[i].index = i;

                //プレイヤーのみの判定
                CDebug.Logx(CDEnum.BTL, "div[" + i + "].dominion=" + div[i].dominion);
                {
                    for (var k = 0; k < div[i].divs.Count; k++)
                    {
                        // Finds the save's player unit whose id matches the dataset unit. A unit
                        // with no match keeps its existing divs entry.
                        var ud = unitdata.player.Find((a) => a.id == LDDivision[legon[i]].divs[k].id);
                        if (!ud.IsNull())
                        {
                            // Experience is set to 1 plus the offset, e.g. offset 4 gives
                            // SetExp(5). Status is then recalculated.
                            ud.levelData.SetExp(1 + lv);
                            ud.CalcStatus();
                            // Replaces the entry with that unit's index in unitdata.player.
                            div[i].divs[k] = unitdata.player.FindIndex(a => a.id == ud.id);
                        }
                    }
                }
                // Called once more if the division's HP is still 0 afterwards.
                div[i].FullAllBTL();
                if (div[i].HP == 0)
                    div[i].FullAllBTL();
            }
        }

        /// <summary>
        /// Finishes in one step: it marks the screen shown and unlocks input.
        /// </summary>
        public override IEnumerator OnOpen()
        {
            CDebug.Logx(CDEnum.BTL, "<color=red>BattleSelector.OnOpen() 実行</color>");

            IsShow = true;//必ず実行して下さい

            OnUnlockInput();

            yield break;
        }

        public override IEnumerator OnClose()
        {
            CDebug.Logx(CDEnum.BTL, "<color=red>BattleSelector.OnClose() 実行</color>");

            IsShow = false;//必ず実行して下さい

            yield break;
        }

        public override void OnPreOpen(GameObject robj)
        {
            base.OnPreOpen(robj);
        }

        /// <summary>
        /// Key, right-click and click input are all ignored on this screen.
        /// </summary>
        public override void OnKeyUpdate()
        {
            return;
        }

        public override void OnRightClick()
        {
            return;
        }

        public override void OnClick()
        {
            return;
        }

    }
}
