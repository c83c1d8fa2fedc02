/*
 * Drives the battle screen's status panel, which shows either per-unit cards or per-division
 * summaries for both sides and switches between the two with statusViewSelect. Unit cards live in
 * statusUnitPanels at indices 0–35, where each block of six is one division (0–17 player, 18–35
 * enemy) with its own parent in unitStatusParent. Only the current division of each side, tracked
 * in currentDivi, is shown. Target markers on cards and the six division cursors in targetCursor
 * are rebuilt from the target lists held by BattleCalc, and activeTargetCursor remembers which
 * cursors were placed so a mode switch can restore them. Panels are locked when built and released
 * together by StatusAllUnLock.
 */
using System.Collections;
using System.Collections.Generic;
using CoreSystem;
using DataSet;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace BattleSystem
{
    public class MainPanelControl : MonoBehaviour
    {
        [SerializeField] private BattleView _views;
        [SerializeField] private BattleCalc _calc;
        [SerializeField] private FieldPanelControl ctrlField;
        [SerializeField] private TacticsEffectControl ctrlTactics;
        [SerializeField] private UnitInformationCardControl ctrlUnitInfo;
        /// <summary>
        /// One flag per division cursor. Entries 0–2 belong to cursors driven by
        /// Enemy2PlayerTargetList and 3–5 to those driven by Player2EnemyTargetList. A flag is set
        /// once its cursor has been positioned, and statusViewSelect reads it to decide which
        /// cursor images to show or hide.
        /// </summary>
        [HideInInspector] public List<bool> activeTargetCursor = DataSetDef.SetInitialize<bool>(6, false);
        /// <summary>
        /// Card offsets for the six slots of a player division, indexed by GetStatusLocation. Slots
        /// 0–2 form the column at x = -100 from top to bottom, and slots 3–5 the column at x = 100.
        /// </summary>
        [HideInInspector] public List<Vector2> statusUnitPlayerPos = new List<Vector2> { new Vector2(-100, 58), new Vector2(-100, 0), new Vector2(-100, -58), new Vector2(100, 58), new Vector2(100, 0), new Vector2(100, -58) };
        /// <summary>
        /// The same layout mirrored on x for enemy cards, so slot 0 sits at x = 100 and slot 3 at x
        /// = -100.
        /// </summary>
        [HideInInspector] public List<Vector2> statusUnitEnemyPos = new List<Vector2> { new Vector2(100, 58), new Vector2(100, 0), new Vector2(100, -58), new Vector2(-100, 58), new Vector2(-100, 0), new Vector2(-100, -58) };
        /// <summary>
        /// Division summary positions, indexed by a division's place within its side (0–2): the
        /// first is centred, the second below it and the third above it.
        /// </summary>
        [HideInInspector] public List<Vector2> statusDiviPos = new List<Vector2> { new Vector2(0, 0), new Vector2(0, -58), new Vector2(0, 58) };
        public GameObject toolTipPrefab;
        public GameObject versusPanelparent;
        /// <summary>
        /// Set while a tooltip is pending or shown. DeleteToolTip clears it, so a CreateToolTip
        /// still waiting out its delay gives up.
        /// </summary>
        public bool tipView = false;
        /// <summary>
        /// DeleteToolTip can stop the tooltip coroutine only if whoever starts CreateToolTip stores
        /// the handle here, since nothing in this class assigns it.
        /// </summary>
        public Coroutine tipCoroutine;
        public GameObject diviNamePrefab;
        public List<GameObject> statusDiviPrefab;
        public List<GameObject> statusUnitPrefab;
        public List<GameObject> fieldDivisionIconPanel;
        public List<GameObject> divisionStatusTarget;
        public List<GameObject> targetCursor;
        public List<GameObject> unitStatusParent;
        public List<GameObject> divisionStatusParent;
        public List<GameObject> divisionNamePanels;
        public List<GameObject> statusDiviPanels;
        public List<GameObject> statusUnitPanels;
        public List<Material> materials;
        /// <summary>
        /// Lookup tables for cursor placement. diviTargetPosY is indexed by a division's place
        /// within its side and diviTargetPosX by a unit slot, with X negated when the cursor points
        /// at the enemy side.
        /// </summary>
        public List<int> diviTargetPosY;
        public List<int> diviTargetPosX;
        /// <summary>
        /// Division currently shown for each side: element 0 holds a player division (0–2) and
        /// element 1 an enemy division (3–5). It starts on the first division of each side,
        /// matching the parents that Start activates.
        /// </summary>
        public List<int> currentDivi = new List<int> { 0, 3 };
        private List<int> legions = new List<int> { 1, 1 };
        public bool CreateStatus = true;
        private GameObject tipObject = null;
        // Use this for initialization
        private void Start()
        {
            CreateStatus = true;

            for (int i = 0; i < unitStatusParent.Count; i++)
            {
                unitStatusParent[i].SetActive(false);
            }
            // Only the first division of each side starts visible. Moving both to the end of the
            // sibling order draws them above the hidden ones.
            unitStatusParent[0].SetActive(true);
            unitStatusParent[3].SetActive(true);
            unitStatusParent[0].transform.SetAsLastSibling();
            unitStatusParent[3].transform.SetAsLastSibling();
        }

        // Update is called once per frame
        void Update()
        {
        }
        /// <summary>
        /// Refreshes only the markers for player-to-enemy targets. Hiding first clears markers left
        /// over from the previous selection before the current list is applied.
        /// </summary>
        public void TargetSetter()
        {
            HideEnemyFullTarget();
            SetEnemyFullTarget();
        }
        /// <summary>
        /// Rebuilds markers and division cursors for both directions, player side first.
        /// </summary>
        public void TargetFullSetter()
        {
            HidePlayerFullTarget();
            SetPlayerFullTarget();
            HideEnemyFullTarget();
            SetEnemyFullTarget();
        }
        /// <summary>
        /// Turns off every target marker on the 18 player-side cards (indices 0–17), skipping empty
        /// slots.
        /// </summary>
        public void HidePlayerFullTarget()
        {
            for (int i = 0; i < 18; i++)
            {
                if (!statusUnitPanels[i].IsNull())
                {
                    for (int j = 0; j < statusUnitPanels[i].GetComponent<UnitStatusControl>().target.Count; j++)
                    {
                        statusUnitPanels[i].GetComponent<UnitStatusControl>().target[j].enabled = false;
                    }
                }
            }
        }
        /// <summary>
        /// Enemy counterpart of HidePlayerFullTarget, covering cards 18–35.
        /// </summary>
        private void HideEnemyFullTarget()
        {
            for (int i = 18; i < 36; i++)
            {
                if (!statusUnitPanels[i].IsNull())
                {
                    for (int j = 0; j < statusUnitPanels[i].GetComponent<UnitStatusControl>().target.Count; j++)
                    {
                        statusUnitPanels[i].GetComponent<UnitStatusControl>().target[j].enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// For each player card, checks whether any enemy attacker j targets it. Marker j on that
        /// card identifies the attacker, and cursor j is moved onto the target. Example:
        /// Enemy2PlayerTargetList = [7, 7, 2] enables markers 0 and 1 on card 7 and marker 2 on
        /// card 2.
        /// </summary>
        private void SetPlayerFullTarget()
        {
            for (int i = 0; i < 18; i++)
            {
                if (!statusUnitPanels[i].IsNull())
                {
                    for (int j = 0; j < _calc.Enemy2PlayerTargetList.Count; j++)
                    {
                        if (i == _calc.Enemy2PlayerTargetList[j])
                        {
                            statusUnitPanels[i].GetComponent<UnitStatusControl>().target[j].enabled = true;
                            List<int> location = _calc.ConvertLocalLocation(_calc.Enemy2PlayerTargetList[j], false);
                            ChangeDivisionTarget(j, location[0], location[1]);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same as SetPlayerFullTarget for enemy cards, except the division cursor used is j + 3,
        /// the slots reserved for player attackers.
        /// </summary>
        private void SetEnemyFullTarget()
        {
            for (int i = 18; i < 36; i++)
            {
                if (!statusUnitPanels[i].IsNull())
                {
                    for (int j = 0; j < _calc.Player2EnemyTargetList.Count; j++)
                    {
                        if (i == _calc.Player2EnemyTargetList[j])
                        {
                            statusUnitPanels[i].GetComponent<UnitStatusControl>().target[j].enabled = true;
                            List<int> location = _calc.ConvertLocalLocation(_calc.Player2EnemyTargetList[j], false);
                            ChangeDivisionTarget(j + 3, location[0], location[1]);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Releases the lock that CreateUnitStatus and CreateDiviStatus place on every panel they
        /// build. Empty slots are skipped.
        /// </summary>
        public void StatusAllUnLock()
        {
            for (int i = 0; i < statusUnitPanels.Count; i++)
            {
                if (!statusUnitPanels[i].IsNull())
                {
                    statusUnitPanels[i].GetComponent<UnitStatusControl>().OnUnLock();
                }
            }
            for (int i = 0; i < statusDiviPanels.Count; i++)
            {
                if (!statusDiviPanels[i].IsNull())
                {
                    statusDiviPanels[i].GetComponent<DivisionStatusController>().OnUnLock();
                }
            }
        }
        /// <summary>
        /// Maps a unit card index (0–35) to its division in blocks of six, so anything 30 or above
        /// falls in division 5. Example: 20 gives 3.
        /// </summary>
        private int GetLegion(int num)
        {
            if (num < 6) return 0;
            if (num < 12) return 1;
            if (num < 18) return 2;
            if (num < 24) return 3;
            if (num < 30) return 4;
            return 5;
        }

        /// <summary>
        /// Position of a unit within its division, which is the index minus the start of its block
        /// of six. Example: 20 gives 2, so together with GetLegion it selects slot 2 of division 3.
        /// </summary>
        private int GetStatusLocation(int num)
        {
            if (num < 6) return num;
            if (num < 12) return num - 6;
            if (num < 18) return num - 12;
            if (num < 24) return num - 18;
            if (num < 30) return num - 24;
            return num - 30;
        }

        ////////////////////師団表示
        public void CreateDivisionPanel(DiviPlateCode _d)
        {
            // Keeps one name plate per division. Any existing plate is destroyed and its slot
            // cleared first, so calling this again replaces the plate rather than stacking a
            // second one.
            if (!divisionNamePanels[_d.legion].IsNull())
            {
                Destroy(divisionNamePanels[_d.legion]);
                divisionNamePanels[_d.legion] = null;
            }

            // The plate is parented to the division's unit parent, so it shows and hides together
            // with that division's cards.
            GameObject go = Instantiate(diviNamePrefab, unitStatusParent[_d.legion].transform);

            DivisionPlateControl plate = go.GetComponent<DivisionPlateControl>();
            plate.SetDiviData(_calc.battleDivision[_d.legion], _calc);
            go.GetComponent<RectTransform>().localPosition = (new Vector2(0, 102));
            go.name = "DP" + _d.legion;
            // The tactics line is null when the division has no tactic, and otherwise level plus
            // tactic name. The same string is passed to the division summary through
            // UpdateDiviStatus.
            string tacticsText = string.IsNullOrEmpty(_d.tactical) ? null : $"Lv.{_d.level} {_d.tactical}";
            List<string> name = new List<string>();
            name.Add(_d.name);
            name.Add(tacticsText);
            plate.SetName(name);
            // Plates belong to unit mode, so in division mode a new plate starts hidden until
            // statusViewSelect shows it.
            if (_views.statusMode == BattleView.STATUS_MODE_DIVISION)
            {
                go.SetActive(false);
            }

            divisionNamePanels[_d.legion] = go;
            UpdateDiviStatus(_d.legion, tacticsText);
        }
        /// <summary>
        /// Overwrites both lines of the plate for division p, which must already have a plate from
        /// CreateDivisionPanel.
        /// </summary>
        public void UpdataDivisionPanel(int p, string unique, string name)
        {
            var plate = divisionNamePanels[p].GetComponent<DivisionPlateControl>();
            List<string> list = new List<string>();
            list.Add(unique);
            list.Add(name);
            plate.SetName(list);
        }
        /// <summary>
        /// Removes the skill line from division p's plate through DelSkill.
        /// </summary>
        public void UpdataDivisionPanel(int p)
        {
            divisionNamePanels[p].GetComponent<DivisionPlateControl>().DelSkill();
        }

        /// <summary>
        /// Builds the placeholder summary (prefab 2) for an empty division slot and hides that
        /// slot's cursor. The division is 0–2 for dominion 0 and 3–5 otherwise, reduced to 0–2
        /// before indexing the position table.
        /// </summary>
        public void CreateDiviStatus(int dominion, int division)
        {
            GameObject obj = Instantiate(statusDiviPrefab[2], divisionStatusParent[dominion].transform);
            // Sibling index 0 puts the summary behind every other child of the same parent.
            obj.transform.SetSiblingIndex(0);
            obj.name = "DiviNull:" + division;
            obj.GetComponent<RectTransform>().localPosition = (statusDiviPos[dominion == 0 ? division : division - 3]);
            targetCursor[division].GetComponent<Image>().enabled = false;
        }

        /// <summary>
        /// Builds a side's summary panel for one division from its units' data, choosing prefab and
        /// parent by dominion. Since the body never yields a value, all of it runs on the
        /// enumerator's first step.
        /// </summary>
        public IEnumerator CreateDiviStatus(List<UnitSpriteCode> us, DiviPlateCode _d, DivisionData dd)
        {
            GameObject obj = Instantiate(statusDiviPrefab[_d.dominion], divisionStatusParent[_d.dominion].transform);
            obj.transform.SetSiblingIndex(0);
            DivisionStatusController ctrl = obj.GetComponent<DivisionStatusController>();
            ctrl.SetProperty(dd, _calc, _views, this, ctrlUnitInfo, _d.legion);
            // The summary stays locked until StatusAllUnLock.
            ctrl.OnLock();
            // Converts to a place within the side: legion 4 on the enemy side becomes 1 and uses
            // statusDiviPos[1].
            int pos = _d.dominion == 0 ? _d.legion : _d.legion - 3;
            CDebug.Logx(CDEnum.BTL, "ステータス作成師団番号：" + _d.legion);
            if (_d.dominion == 0)
            {
                obj.GetComponent<RectTransform>().localPosition = (statusDiviPos[pos]);
                obj.name = "SDP" + pos;
            }
            else
            {
                obj.GetComponent<RectTransform>().localPosition = (statusDiviPos[pos]);
                obj.name = "SDE" + pos;
            }

            int i;
            // All unit icons start hidden, so only the slots filled by us are shown.
            for (i = 0; i < ctrl.units.Count; i++)
            {
                ctrl.units[i].SetActive(false);
            }
            var futuresStatus = DataSetDef.SetInitialize<int>(4, 0);
            var futuresHP = DataSetDef.SetInitialize<int>(2, 0);
            // Each unit switches on its own slot, sets its icon and personal HP gauge, and adds
            // its four stats and its current and max HP to the division totals. Example: units
            // with hp [30, 50] and [20, 50] give a total gauge of 50 / 100 = 0.5.
            for (i = 0; i < us.Count; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    futuresStatus[j] += us[i].status[j];
                }
                ctrl.units[GetStatusLocation(us[i].num)].SetActive(true);
                Image image = ctrl.units[GetStatusLocation(us[i].num)].GetComponent<Image>();
                image.sprite = AssetLoad.Load<Sprite>(us[i].icon.IsEmpty() ? "" : us[i].icon ?? "");
                ctrl.hpGaugePersonal[GetStatusLocation(us[i].num)].fillAmount = ((float)us[i].hp[0] / (float)us[i].hp[1]);
                futuresHP[0] += us[i].hp[0];
                futuresHP[1] += us[i].hp[1];
                // Leader marks stay on only for leaders.
                if (!us[i].leader)
                {
                    ctrl.leader[GetStatusLocation(us[i].num)].enabled = false;
                }
            }
            ctrl.diviName.text = _d.name;
            ctrl.tacticsText.text = _d.tactical.IsEmpty() ? "" : $"Lv.{_d.level} {_d.tactical}";
            ctrl.hpGaugeTotal.fillAmount = ((float)futuresHP[0] / (float)futuresHP[1]);
            ctrl.hpTextTotal.text = string.Format("{0}", futuresHP[0], futuresHP[1]);
            for (i = 0; i < 4; i++)
            {
                ctrl.status[i].text = futuresStatus[i].ToString();
            }
            // Registered by legion so that UpdateDiviStatus and StatusAllUnLock can reach it.
            statusDiviPanels[_d.legion] = obj;
            yield break;
        }

        //コマンド用
        public void CreateTargetCursor()
        {
            // All cursor images are hidden first. In unit mode they stay hidden; in division mode
            // one cursor per attacker is placed and shown.
            CDebug.Logx(CDEnum.BTL, "//ターゲットカーソルの表示(師団表示用)　statusMode：" + _views.statusMode);
            for (int i = 0; i < targetCursor.Count; i++)
            {
                targetCursor[i].GetComponent<Image>().enabled = false;
            }
            if (_views.statusMode == BattleView.STATUS_MODE_UNIT)
            {
                return;
            }
            CDebug.Logx(CDEnum.BTL, "P2Eターゲットリスト＝" + string.Join("/", _calc.Player2EnemyTargetList.ConvertAll(a => a.ToString()).ToArray()));
            for (int player = 0; player < _calc.Player2EnemyTargetList.Count; player++)
            {
                // result[0] is the targeted division (3–5 here, hence the -3 before indexing
                // diviTargetPosY) and result[1] is the unit slot. X is negated because the target
                // is on the enemy side.
                List<int> result = _calc.ConvertLocalLocation(_calc.Player2EnemyTargetList[player], false);
                CDebug.Logx(CDEnum.BTL, "x=" + result[1] + " y=" + result[0]);
                targetCursor[player + 3].GetComponent<RectTransform>().localPosition = new Vector3(-diviTargetPosX[result[1]], diviTargetPosY[result[0] - 3], 0);
                // Cursors 3–5 serve the player attackers. Setting the image and activeTargetCursor
                // in one assignment keeps the two in step.
                targetCursor[player + 3].GetComponent<Image>().enabled = activeTargetCursor[player + 3] = true;
            }
            CDebug.Logx(CDEnum.BTL, "E2Pターゲットリスト＝" + string.Join("/", _calc.Enemy2PlayerTargetList.ConvertAll(a => a.ToString()).ToArray()));
            for (int enemy = 0; enemy < _calc.Enemy2PlayerTargetList.Count; enemy++)
            {
                // Enemy attackers use cursors 0–2 with X not negated, and result[0] (0–2) indexes
                // diviTargetPosY directly.
                List<int> result = _calc.ConvertLocalLocation(_calc.Enemy2PlayerTargetList[enemy], false);
                targetCursor[enemy].GetComponent<RectTransform>().localPosition = new Vector3(diviTargetPosX[result[1]], diviTargetPosY[result[0]], 0);
                targetCursor[enemy].GetComponent<Image>().enabled = activeTargetCursor[enemy] = true;
            }
        }

        /// <summary>
        /// Sets the tactics text on division p's summary, and does nothing if that summary has not
        /// been built yet.
        /// </summary>
        public void UpdateDiviStatus(int p, string name)
        {
            if (statusDiviPanels[p].IsNull())
            {
                return;
            }
            statusDiviPanels[p].GetComponent<DivisionStatusController>().tacticsText.text = name;
        }
        /// <summary>
        /// Clears the tactics text, with the same guard as the overload above.
        /// </summary>
        public void UpdateDiviStatus(int p)
        {
            if (statusDiviPanels[p].IsNull())
            {
                return;
            }
            statusDiviPanels[p].GetComponent<DivisionStatusController>().tacticsText.text = "";
        }

        ////////////////////キャラクター表示
        public IEnumerator CreateUnitStatus(UnitSpriteCode us, UnitData ud)
        {
            // Builds or refreshes the card for one unit. With remake, the existing card at us.num
            // is reused; otherwise a new card is instantiated under the parent of the unit's
            // division from GetLegion.
            GameObject obj;
            if (us.remake)
            {
                obj = statusUnitPanels[us.num];
            }
            else
            {
                obj = Instantiate(statusUnitPrefab[us.dominion], unitStatusParent[GetLegion(us.num)].transform);

            }
            UnitStatusControl s = obj.GetComponent<UnitStatusControl>();
            s.cursor.enabled = false;
            s.SetProperty(ud, _calc, _views, this, ctrlUnitInfo);
            // The card stays locked until StatusAllUnLock.
            s.OnLock();
            s.unitImage.sprite = AssetLoad.Load<Sprite>(us.scenery ?? "");
            s.UpdataHpText(us.hp);
            s.unique.text = us.name;
            s.job.sprite = s.jobImage[us.job];
            // Two divine slots are handled. A value of -1 or lower hides the slot instead of
            // selecting a sprite.
            for (int i = 0; i < 2; i++)
            {
                if (us.divine[i] > -1)
                {
                    s.divine[i].sprite = s.divineImage[us.divine[i]];
                }
                else
                {
                    s.divine[i].enabled = false;
                }
            }
            s.UpdataStatus(us.status);
            if (!us.leader)
            {
                s.leader.enabled = false;
            }
            // Target markers are cleared only on new cards, so a remade card keeps the markers
            // already set on it.
            if (!us.remake)
            {
                for (int i = 0; i < s.target.Count; i++)
                {
                    s.SetTargetCursor(i, false);
                }
            }
            obj.SetActive(true);
            // us.num is the card's global index (0–35). It decides both the card's entry in
            // statusUnitPanels and, through GetStatusLocation, its place in the side's layout
            // table.
            statusUnitPanels[us.num] = obj;
            // Example: us.num 21 on the enemy side is slot 3, so the card is placed at
            // statusUnitEnemyPos[3] = (-100, 58) and named STE21.
            if (us.dominion == 0)
            {
                statusUnitPanels[us.num].GetComponent<RectTransform>().localPosition = (statusUnitPlayerPos[GetStatusLocation(us.num)]);
                statusUnitPanels[us.num].name = "STP" + us.num.ToString("00");
            }
            else
            {
                statusUnitPanels[us.num].GetComponent<RectTransform>().localPosition = (statusUnitEnemyPos[GetStatusLocation(us.num)]);
                statusUnitPanels[us.num].name = "STE" + us.num.ToString("00");
            }
            yield break;
        }

        public void CreateDivisionStatus(UnitSpriteCode us)
        {
        }
        public void CreateDivisionName(UnitSpriteCode us)
        {
        }

        /// <summary>
        /// Clears one side's cards and then shows the markers for one direction. A player division
        /// (d &lt; 3) shows enemy-to-player targets on player cards; otherwise player-to-enemy
        /// targets are shown on enemy cards.
        /// </summary>
        private void ViewTarget(int d, List<int> list)
        {
            string dominion;
            if (d < 3)
            {
                HidePlayerFullTarget();
                dominion = "敵⇨自";
            }
            else
            {
                HideEnemyFullTarget();
                dominion = "自⇨敵";
            }
            CDebug.Logx(CDEnum.BTL, dominion + "=" + string.Join("/", list.ConvertAll(a => a.ToString()).ToArray()));
            for (int i = 0; i < list.Count; i++)
            {
                // The card index is division × 6 + slot, so result [1, 4] gives card 10. Marker i
                // stands for the attacker at position i of the list.
                List<int> result = _calc.ConvertLocalLocation(list[i], false);
                CDebug.Logx(CDEnum.BTL, dominion + "<" + list[i] + ">  [" + result[0] + "組" + result[1] + "番]");
                CDebug.Logx(CDEnum.BTL, "番号：" + (result[0] * 6 + result[1]) + " i=" + i);
                CDebug.Logx(CDEnum.BTL, "statusUnitPanels[" + (result[0] * 6 + result[1]) + "]：" + statusUnitPanels[result[0] * 6 + result[1]]);
                if (!statusUnitPanels[result[0] * 6 + result[1]].IsNull())
                {
                    statusUnitPanels[result[0] * 6 + result[1]].GetComponent<UnitStatusControl>().target[i].enabled = true;
                }
            }
        }

        /// <summary>
        /// Moves cursor attackDivision onto unit targetUnit of targetDivision and records the
        /// cursor as active without changing its image visibility. Example: targetDivision 4 with
        /// targetUnit 2 gives x = -diviTargetPosX[2] and y = diviTargetPosY[1].
        /// </summary>
        public void ChangeDivisionTarget(int attackDivision, int targetDivision, int targetUnit)
        {

            int tx = targetDivision < 3 ? diviTargetPosX[targetUnit] : -diviTargetPosX[targetUnit];
            int ty = diviTargetPosY[targetDivision < 3 ? targetDivision : targetDivision - 3];
            targetCursor[attackDivision].GetComponent<RectTransform>().localPosition = new Vector3(tx, ty, 0);
            activeTargetCursor[attackDivision] = true;

            CDebug.Logx(CDEnum.BTL, "師団カーソル配置(" + attackDivision + ")：目標ユニット=" + targetUnit + " 目標師団=" + targetDivision + " 表示位置：" + targetCursor[attackDivision].GetComponent<RectTransform>().localPosition);
        }

        /// <summary>
        /// 目標師団のカーソル配置
        /// </summary>
        /// <param name="playerCurrent"></param>
        /// <param name="targetCurrent"></param>
        /// <param name="unit"></param>
        public void SetDivisionTarget(int playerCurrent, int targetCurrent, int unit)
        {
            // In collective mode the same target is given to every enabled player division 0–2;
            // otherwise only playerCurrent receives it.
            if (_views.collective)
            {
                for (int i = 0; i < 3; i++)
                {
                    if (_calc.battleDivision[i].ENABLE)
                    {
                        SelectTarget(i, targetCurrent, unit);
                    }
                }
            }
            else
            {
                SelectTarget(playerCurrent, targetCurrent, unit);
            }
        }
        /// <summary>
        /// Stores the choice in BattleCalc first and then reads back the resolved index from
        /// Player2EnemyTargetList, so the cursor follows whatever unit SetEnemyTarget settled on.
        /// </summary>
        private void SelectTarget(int playerCurrent, int targetCurrent, int unit)
        {
            CDebug.Logx(CDEnum.BTL, "現在師団：" + playerCurrent + " 選択師団：" + targetCurrent + " ユニット：" + unit);
            _calc.SetEnemyTarget(playerCurrent, targetCurrent, unit);
            // X comes from the unit's slot, which is the stored index minus the start of
            // targetCurrent's block; Y comes from ranges of the stored index. Example: stored 27
            // with targetCurrent 4 gives slot 3 and row 1.
            int tx = -diviTargetPosX[_calc.Player2EnemyTargetList[playerCurrent] - targetCurrent * 6];
            int ty = _calc.Player2EnemyTargetList[playerCurrent] < 24 ? 0 : (_calc.Player2EnemyTargetList[playerCurrent] < 30 ? 1 : 2);
            targetCursor[3 + playerCurrent].GetComponent<RectTransform>().localPosition = new Vector3(tx, diviTargetPosY[ty], 0);
            CDebug.Logx(CDEnum.BTL, "_calc.Player2EnemyTargetList[" + playerCurrent + "]=" + _calc.Player2EnemyTargetList[playerCurrent] + "  x=" + tx + " y=" + ty);
        }
        /// <summary>
        /// Switches one side's unit view to division n (0–2 player, 3–5 enemy). It does nothing for
        /// a division with an empty unique or while division mode is active.
        /// </summary>
        public void DivisionSelect(int n)
        {
            if (_calc.battleDivision[n].unique == "")
            {
                return;
            }
            if (_views.statusMode == BattleView.STATUS_MODE_DIVISION)
            {
                return;
            }
            // Records the division's place within its side in BattleCalc; for example, n = 4 sets
            // currentDivision[1] to 1.
            int legion = n < 3 ? n : n - 3;
            _calc.currentDivision[n < 3 ? 0 : 1] = legion;
            if (n < 3)
            {
                ViewTarget(n, _calc.Enemy2PlayerTargetList);
            }
            else
            {
                ViewTarget(n, _calc.Player2EnemyTargetList);
            }
            // Hides the side's previously shown division before showing n. If n is already
            // current, it is hidden and then shown again.
            unitStatusParent[currentDivi[n < 3 ? 0 : 1]].SetActive(false);
            unitStatusParent[n].SetActive(true);
            // Resizes the plate's skill line through SetSize whenever its font size is not 16.
            if (divisionNamePanels[n].GetComponent<DivisionPlateControl>().skillname.fontSize != 16)
            {
                CDebug.Logx(CDEnum.BTL, "5.師団番号[" + n + "].fontsize=" + divisionNamePanels[n].GetComponent<DivisionPlateControl>().skillname.fontSize);
                divisionNamePanels[n].GetComponent<DivisionPlateControl>().SetSize();
            }
            unitStatusParent[n].transform.SetAsLastSibling();
            currentDivi[n < 3 ? 0 : 1] = n;
            CDebug.Logx(CDEnum.BTL,"n=" + n + " カレント師団(自軍)："+currentDivi[0]+"カレント師団(敵軍)："+currentDivi[1]);
        }
        /// <summary>
        /// Resets the panel's anchored position, re-applies the current mode, and then has the
        /// tactics effects reposition.
        /// </summary>
        public void statusView()
        {

            GetComponent<RectTransform>().anchoredPosition3D = Vector3.zero;
            if (_views.statusMode == BattleView.STATUS_MODE_UNIT)
            {
                statusUnit();
            }
            else
            {
                statusDivi();
            }
            ctrlTactics.SetPosition();
        }

        /// <summary>
        /// Toggles between unit and division mode. statusMode is changed before statusDivi or
        /// statusUnit runs, because DivisionSelect ignores calls made in division mode.
        /// </summary>
        public void statusViewSelect()
        {
            CDebug.Logx(CDEnum.BTL, "師団プレート数：" + divisionNamePanels.Count);
            if (_views.statusMode == BattleView.STATUS_MODE_UNIT)
            {
                _views.statusMode = BattleView.STATUS_MODE_DIVISION;
                divisionStatusParent[0].SetActive(true);
                divisionStatusParent[1].SetActive(true);
                statusDivi();
                // Re-enables cursors placed earlier. CreateTargetCursor then hides all of them and
                // re-places those found in the current lists.
                for (int i = 0; i < targetCursor.Count; i++)
                {
                    if (activeTargetCursor[i])
                    {
                        targetCursor[i].GetComponent<Image>().enabled = true;
                    }
                }
                for (int i = 0; i < divisionNamePanels.Count; i++)
                {
                    if (!divisionNamePanels[i].IsNull())
                    {
                        divisionNamePanels[i].SetActive(false);
                    }
                }
                CreateTargetCursor();
            }
            else
            {
                _views.statusMode = BattleView.STATUS_MODE_UNIT;
                divisionStatusParent[0].SetActive(false);
                divisionStatusParent[1].SetActive(false);
                statusUnit();
                // Unit mode hides the division cursors while leaving their activeTargetCursor
                // flags set, and shows the name plates again.
                for (int i = 0; i < targetCursor.Count; i++)
                {
                    if (activeTargetCursor[i])
                    {
                        targetCursor[i].GetComponent<Image>().enabled = false;
                    }
                }
                for (int i = 0; i < divisionNamePanels.Count; i++)
                {
                    if (!divisionNamePanels[i].IsNull())
                    {
                        divisionNamePanels[i].SetActive(true);
                    }
                }
            }
            ctrlTactics.SetPosition();
        }

        public void SetActiveDivisonParent(bool sw)
        {
            for (int i = 0; i < divisionStatusParent.Count; i++)
            {
                divisionStatusParent[i].SetActive(sw);
            }
        }

        /// <summary>
        /// Re-selects each side's current division, which re-shows its cards and target markers.
        /// </summary>
        private void statusUnit()
        {
            DivisionSelect(currentDivi[0]);
            DivisionSelect(currentDivi[1]);
        }
        /// <summary>
        /// Draws the division summaries above the unit cards by moving their parents to the end of
        /// the sibling order.
        /// </summary>
        private void statusDivi()
        {
            divisionStatusParent[0].transform.SetAsLastSibling();
            divisionStatusParent[1].transform.SetAsLastSibling();
        }
        /// <summary>
        /// Waits tipWait seconds of real time, unaffected by timeScale, before showing a tooltip at
        /// the mouse position captured at the start. A tipWait of 0 disables tooltips, and tipView
        /// blocks a second request while one is pending or open.
        /// </summary>
        public IEnumerator CreateToolTip(UnitData ud)
        {
            if (_views.tipWait == 0)
            {
                yield break;
            }
            if (!tipView)
            {
                tipView = true;
                Vector3 pos = Input.mousePosition;
                // Upper bound of the action speed range shown in the text, 3 × SPD + 10; SPD 5
                // gives 25, shown as 5～25.
                int spd = ud.SPD + ud.SPD + 5 + ud.SPD + 5;
                string text = "Lv." + ud.levelData.level + "　" + ud.unique + "\n";
                text += "HP:" + ud.HP + "/" + ud.MAXHPBATTLE;
                text += string.Format("(行動速度値：{0}～{1})\n", ud.SPD, spd);
                text += string.Format("攻:{0}  防:{1}  速:{2}  知:{3}", ud.POW, ud.DEF, ud.SPD, ud.WIS);
                yield return new WaitForSecondsRealtime(_views.tipWait);
                // DeleteToolTip may have run during the wait, and this check stops the tooltip
                // from appearing after it was dismissed.
                if (!tipView)
                {
                    yield break;
                }
                tipObject = Instantiate(toolTipPrefab, versusPanelparent.transform);
                tipObject.name = ud.unique;
                tipObject.GetComponent<TooltipControl>().text.text = text;
                tipObject.GetComponent<TooltipControl>().SetPostion(pos);
                tipObject.SetActive(true);
            }
        }
        /// <summary>
        /// Clears tipView first so a waiting CreateToolTip exits, then stops the stored coroutine
        /// if there is one and destroys a shown tooltip.
        /// </summary>
        public void DeleteToolTip()
        {
            tipView = false;
            if (!tipCoroutine.IsNull())
            {
                StopCoroutine(tipCoroutine);
            }
            if (!tipObject.IsNull())
            {
                Destroy(tipObject);
                tipObject = null;
                CDebug.Logx(CDEnum.BTL, "ツールチップ消去");
            }
        }
    }
}
