/*
 * Keeps the player and enemy division lists that go into the save data, finds divisions by index,
 * id or member unit, and builds enemy divisions with their units from template data. Building goes
 * in two stages. CreateDivisionData copies a template from enemyDivisionsDS into a new division
 * and appends it to divisionD.enemy. CreateEnemyUnits then turns each template slot into a new
 * UnitData appended to the save's enemy unit list, and stores that list position in the division's
 * slot. Unit level depends on difficulty, turn and mission, and random equipment rarity depends on
 * a tier looked up from the mission uid. The unit-template cache sc is shared state between the
 * two CreateEnemyUnits overloads.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.Serialization;
using CoreSystem;
using DataSet;

namespace DataSet
{
    /// <summary>
    /// Only the underscore fields marked DataMember are serialized. The public wrapper properties
    /// are IgnoreDataMember, so each list is written once, under its field name.
    /// </summary>
    [DataContract]
    public class DivisionDataControl : DataSetBase
    {
        /// <summary>
        /// Filled with thirty divisions by the constructor. FindUnitDivision and GetPlayer address
        /// it by list position, and each entry's divs slots hold unit numbers that GetDivisionData
        /// and FindUnitDivisionData compare against.
        /// </summary>
        [DataMember] private List<DivisionData> _player = null;
        [System.Obsolete()] private List<DivisionData> _players = null;
        [DataMember] private List<DivisionData> _enemy = null;

        /// <summary>
        /// Serialized like the private lists but public, so it can be reached both directly and
        /// through the playerStor property.
        /// </summary>
        [DataMember] public List<PlayerStor> _playerStor=null;

        [DataMember] private List<int> _group = null;

        /// <summary>
        /// 師団共通データ
        /// </summary>
        [IgnoreDataMember] public List<DivisionData> player
        {
            // A null field is replaced with an empty list on first read, so callers never get
            // null. This matters because DataContractSerializer does not run constructors, and a
            // save that lacks the member would otherwise leave the field null.
            get { return _player = _player ?? new List<DivisionData>(); }
            set { _player = value; }
        }
        [System.Obsolete()] public List<DivisionData> players
        {
            get { return _players; }
            set { _players = value; }
        }
        [System.Obsolete()] public int selectPlayers { get; set; }

        /// <summary>
        /// 師団共通データ
        /// </summary>
        [IgnoreDataMember] public List<DivisionData> enemy
        {
            // Lazily creates the list the same way as player. GetEnemy, GetEnemys and
            // UpdateEnemyDic read _enemy directly and skip this null guard.
            get { return _enemy = _enemy ?? new List<DivisionData>(); }
            set { _enemy = value; }
        }
        /// <summary>
        /// 師団共通データ
        /// </summary>
        [IgnoreDataMember] public List<PlayerStor> playerStor
        {
            // Unlike player and enemy, this getter has no lazy creation and returns whatever the
            // field holds, including null.
            get { return _playerStor; }
            set { _playerStor = value; }
        }
        /// <summary>
        /// Maps each enemy division's index field to the division. UpdateEnemyDic fills it, and it
        /// is not serialized.
        /// </summary>
        [IgnoreDataMember] Dictionary<int, DivisionData> _enemyDic = null;

        public DivisionDataControl()
        {
            // Division i gets index i, an id of the form p plus four digits, and ResetUnique(i +
            // 1). For example, i = 7 yields index 7, id "p0007" and ResetUnique(8). The "p" prefix
            // is what FindDivision(string) tests to pick the player list.
            this._player = new List<DivisionData>();
            for (int i = 0; i < 30; i++)
            {
                DivisionData dvd = new DivisionData();
                dvd.index = i;
                dvd.id = $"p{i:0000}";
                dvd.ResetUnique(i + 1);
                _player.Add(dvd);
            }

            // Creates 96 storage entries, each starting with six division slots and a leader all
            // set to -1.
            this._playerStor = new List<PlayerStor>();
            for (int i = 0; i < 96; i++)
            {
                _playerStor.Add(new PlayerStor());
            }

        }
        [DataContract]
        public class PlayerStor
        {
            /// <summary>
            /// Six slots, the same count the division lookups in this class scan.
            /// </summary>
            [DataMember] public List<int> divs = new List<int>() { -1, -1, -1, -1, -1, -1 };
            [DataMember] public int leader = -1;

        }
        
        /// <summary>
        /// Searches only the list named by ud.EnemyDivision, skipping divisions whose CheckUnit()
        /// is not positive. It compares each of the first DIVISIONDATASET_DIVS slots with ud.index
        /// and returns the first division holding that number, or null when none does.
        /// </summary>
        public DivisionData GetDivisionData(UnitData ud)
        {
            DivisionData ds = null;

            if (!ud.EnemyDivision)
            {
                for (int i = 0; i < player.Count; i++)
                {
                    if (player[i].CheckUnit() > 0)
                    {
                        for (int j = 0; j < DataSetDef.DIVISIONDATASET_DIVS; j++)
                        {
                            if (player[i].divs[j] == ud.index)
                            {
                                ds = player[i];
                                // This break exits only the slot loop. The check of ds after the
                                // loop stops the outer loop, so the earliest matching division
                                // wins.
                                break;
                            }
                        }
                        if (ds != null) break;
                    }
                }
            }
            else
            {
                // Enemy search mirrors the player branch. It matches because CreateEnemyUnits
                // stores each new unit's enemy-list position in the slot and sets the unit's
                // EnemyDivision.
                for (int i = 0; i < enemy.Count; i++)
                {
                    if (enemy[i].CheckUnit() > 0)
                    {
                        for (int j = 0; j < DataSetDef.DIVISIONDATASET_DIVS; j++)
                        {
                            if (enemy[i].divs[j] == ud.index)
                            {
                                ds = enemy[i];
                                break;
                            }
                        }
                        if (ds != null) break;
                    }
                }
            }

            return ds;
        }

        /// <summary>
        /// Compares the two sides by summed HP times cost over the six slots of every division,
        /// counting only slots where CheckUnit(j) is true. The result is the player side's share of
        /// the combined total, between 0 and 1.
        /// </summary>
        public double GetDifference(List<DivisionData> pd,List<DivisionData> ed)
        {
            int ph = 0;
            int eh = 0;
            for (int i = 0; i < pd.Count; i++)
            {
                for (int j = 0; j < 6; j++)
                {
                    if (pd[i].CheckUnit(j))
                    {
                        ph += pd[i].unit[j].HP * pd[i].unit[j].cost;
                    }
                }
            }
            for (int i = 0; i < ed.Count; i++)
            {
                for (int j = 0; j < 6; j++)
                {
                    if (ed[i].CheckUnit(j))
                    {
                        eh += ed[i].unit[j].HP * ed[i].unit[j].cost;
                    }
                }
            }

            // With ph = 300 and eh = 100 the result is 300 / 400 = 0.75. When both totals are
            // zero, including when both lists are empty, the method returns -1 instead of dividing
            // by zero.
            if ((ph + eh) != 0)
            {
                return (float)((double)ph / (double)(ph + eh));
            }

            return -1;
        }

        /// <summary>
        /// Looks up each requested index by the division's index field, not by list position, in
        /// the list chosen by side. The results keep the order of n. Indices with no match are
        /// dropped, and a repeated index adds the same division again.
        /// </summary>
        public List<DivisionData> GetDivision(int[] n, DataSetDef.ENUM_DIVISIONDATACONTROL_SIDE side)
        {
            List<DivisionData> ds = new List<DivisionData>();

            List<DivisionData> bds = (side == DataSetDef.ENUM_DIVISIONDATACONTROL_SIDE.Player) ?
                    player : enemy;

            foreach (var ix in n)
            {
                DivisionData tds = bds.Find(a => a.index == ix);

                if (tds != null)
                {
                    ds.Add(tds);
                }
            }

            return ds;
        }

        /// <summary>
        /// A negative dm means no dominion and returns null. PLYER_DOMINION searches player by
        /// index field, and any other non-negative dm searches enemy.
        /// </summary>
        public DivisionData FindDivision(int ix,int dm)
        {
            if (dm > -1)
            {
                return (dm == DataSetDef.PLYER_DOMINION) ? player.Find(a => a.index == ix) : enemy.Find(a => a.index == ix);
            }

            return null;
        }
        public DivisionData FindDivision(string id)
        {
            // Routes by whether the id contains "p": constructor-made player ids such as "p0003"
            // go to the player list, everything else to enemy. The matching is by exact id within
            // the chosen list.
            return (id.Contains("p")) ? player.Find(a => a.id == id) : enemy.Find(a => a.id == id);
        }
        /// <summary>
        /// playerのindexの師団を取得する
        /// </summary>
        /// <param name="n"></param>
        /// <returns></returns>
        public DivisionData GetPlayer(int n)
        {
            // Uses n as a list position, not as the division's index field, unlike GetEnemy. n
            // equal to or beyond the count gives null.
            if (_player.Count <= n)
            {
                return null;
            }
            return _player[n];
        }

        public void UpdateEnemyDic()
        {
            // Builds the map only while it is null, so divisions added to _enemy after the first
            // call are not in it. With duplicate index values, the later division overwrites the
            // earlier one.
            if (_enemyDic == null)
            {
                _enemyDic = new Dictionary<int, DivisionData>();
                foreach (var item in _enemy)
                {
                    _enemyDic[item.index] = item;
                }
            }
        }
        /// <summary>
        /// enemyのindexの師団を取得する
        /// </summary>
        /// <param name="n"></param>
        /// <returns></returns>
        public DivisionData GetEnemy(int n)
        {
            // Matches the division's index field, so it finds enemy divisions however they are
            // ordered in the list. It returns null when no division has that index.
            return _enemy.Find(a => a.index == n);
        }
        public List<DivisionData> GetEnemys(int[] n)
        {
            List<DivisionData> nn = new List<DivisionData>();

            // Logs the requested indices and every enemy division's index and unique before
            // matching, so a lookup that comes back short can be compared with what the list
            // holds.
            CDebug.Logx(CDEnum.DATASET, $"**********  _enemy");
            foreach (var cc in n)
            {
                CDebug.Logx(CDEnum.DATASET, $"index = " + cc);
            }
            foreach (var cc in _enemy)
            {
                CDebug.Logx(CDEnum.DATASET, $"index = " + cc.index + "    " + cc.unique);
            }

            // The same by-index matching as GetDivision on the enemy list: results follow the
            // order of n, and unknown indices are skipped.
            foreach (var ix in n)
            {
                DivisionData dd = _enemy.Find(a => a.index == ix);

                if (dd != null)
                {
                    nn.Add(dd);
                    CDebug.Logx(CDEnum.DATASET, $"DivisionData index = " + dd.index);
                }
            }

            return nn;
        }
        
        /// <summary>
        /// Creates one division per legion entry through the int overload, with createUnitFlag
        /// false so no units are built yet. It then fills them all in one batch call, which
        /// rebuilds the unit-template cache once for the whole set.
        /// </summary>
        public void CreateDivisionData(int pos, List<int> legion, int enemyAddLevel = 0)
        {
            List<DivisionData> dvd = new List<DivisionData>();

            for (int i = 0; i < legion.Count; i++)
            {
                dvd.Add(CreateDivisionData(pos, legion[i], enemyAddLevel));
            }

            CreateEnemyUnits(dvd, enemyAddLevel);
        }

        /// <summary>
        /// A legion above NONINDEX is used as a position in enemyDivisionsDS, not as an id. The
        /// template's header fields are copied into a new division placed at pos and appended to
        /// divisionD.enemy.
        /// </summary>
        public DivisionData CreateDivisionData(int pos,int legion, int enemyAddLevel = 0, bool createUnitFlag = false)
        {
            DivisionData dd = new DivisionData();
            //DivisionDataSet
            if (legion > DataSetDef.NONINDEX)
            {
                DivisionDataSet dds = enemyDivisionsDS[legion];
                dd.force = dds.force;
                dd.leader = dds.leader;
                dd.dominion = dds.dominion;
                dd.index = dds.index;
                dd.unique = dds.unique;
                dd.position = pos;
                divisionD.enemy.Add(dd);
            }
            
            // Units are only created here when the caller asks. Otherwise the caller, like the
            // list overload above, is expected to call CreateEnemyUnits itself.
            if (createUnitFlag)
            {
                CreateEnemyUnits(dd, enemyAddLevel);
            }
            
            // When legion is not above NONINDEX, the returned division is a blank DivisionData
            // that was not added to any list.
            return dd;
        }

        /// <summary>
        /// Looks the template up by id instead of position. Compared with the int overload, it also
        /// copies reinforcements and stores legion as the division's id.
        /// </summary>
        public DivisionData CreateDivisionData(int pos, string legion, int enemyAddLevel = 0, bool createUnitFlag = false)
        {
            DivisionData dd = new DivisionData();
            //DivisionDataSet
            if (!string.IsNullOrEmpty(legion))
            {
                DivisionDataSet dds = enemyDivisionsDS.Find(a => a.id == legion);

                CDebug.Logx(CDEnum.DATASET, StringExtensions.Params("dds({0})={1}", new object[] { legion, dds }));
                
                // An id with no matching template leaves the division blank and unregistered, but
                // it is still returned and, if requested, still passed to CreateEnemyUnits.
                if (dds != null)
                {
                    dd.force = dds.force;
                    dd.leader = dds.leader;
                    dd.dominion = dds.dominion;
                    dd.index = dds.index;
                    dd.id = legion;
                    dd.unique = dds.unique;
                    dd.position = pos;
                    dd.reinforcements = dds.reinforcements;
                    divisionD.enemy.Add(dd);
                }
            }
            if (createUnitFlag)
            {
                CreateEnemyUnits(dd, enemyAddLevel);
            }
            return dd;
        }


        /// <summary>
        /// Cache from unit template id to template, built from unitDS by CreateCash so each
        /// division slot is resolved with a dictionary lookup instead of a list search.
        /// </summary>
        Dictionary<string, UnitDataSet> sc = new Dictionary<string, UnitDataSet>();

        void CreateCash()
        {
            // Starts from a new dictionary each time, so templates no longer in unitDS drop out.
            // Indexer assignment means a duplicated id keeps the last template with that id.
            sc = new Dictionary<string, UnitDataSet>();
            foreach (var ud in unitDS)
            {
                sc[ud.id] = ud;
            }
        }

        public void CreateEnemyUnits(List<DivisionData> div,int adds = 0)
        {
            // An empty or null list is only logged at this point; the method goes on afterwards.
            if (div == null || div.Count == 0)
            {
                Debug.LogError("Enemy division not found.");
            }
            
            // The batch path always rebuilds the cache, so templates added to unitDS since the
            // last build are seen. The single-division overload rebuilds only when the cache is
            // empty.
            CreateCash();

            CDebug.Logx(CDEnum.DATASET, "敵ユニット作成＋＋＋　Unit:" + unitDS.Count + " Cache:" + sc.Count);

            for (int j = 0; j < div.Count; j++)
            {
                CreateEnemyUnits(div[j],adds);
            }

            CDebug.Logx(CDEnum.DATASET, $"敵ユニットデータ：{unitD.enemy.Count}");

        }

        /// <summary>
        /// For every template slot of div.enemyDivision that is not skipped, this creates a leveled
        /// and equipped UnitData, appends it to the save's enemy unit list, and writes its list
        /// position into div.divs[i]. Slots whose template id is not in the cache are silently left
        /// as they were.
        /// </summary>
        public void CreateEnemyUnits(DivisionData div,int adds = 0)
        {
            if (sc == null || sc.Count == 0)
            {
                CreateCash();
            }

            int dddFree = 0;

            int fixP = 0;

            // The turn-based bonus applies only when setFreeBattle returns 0. setFreeBattle also
            // rewrites the fb_LvPlus flag on every call.
            if (setFreeBattle() == 0)
            {

                // Integer division gives one bonus level per TURNLEVEL[difficulty][0] turns,
                // capped at TURNLEVEL[difficulty][1]. With a row of {10, 2}, turn 25 gives 25 / 10
                // = 2, which is within the cap, so the bonus is 2. Turn 47 gives 4, which is
                // capped to 2.
                fixP = gameD.turn / ExtraConstants.TURNLEVEL[gameD.difficulty][0];

                fixP = fixP > ExtraConstants.TURNLEVEL[gameD.difficulty][1] ? ExtraConstants.TURNLEVEL[gameD.difficulty][1] : fixP;

            }

            CDebug.Logx(CDEnum.DATASET, "DataSet上 師団情報[" + div.unique + "] divs：" + string.Join("/", div.enemyDivision.divs.ConvertAll<string>(a => a.id).ToArray()));


            for (int i = 0; i < div.enemyDivision.divs.Count; i++)
            {

                #region ***************  是正リストの適応(insert research1012)  ***************
				// Skipped slots keep whatever division number they held before; no unit is created
				// for them. The slot matching the template's leader is never skipped. EASY drops
				// slots 1, 3 and 5. NORMAL drops 0 and 4, plus 5 in chapter 2. HARD drops 2, plus
				// 5 in chapter 2. VERYHARD drops 3, plus 5 in chapter 2. Any other difficulty
				// keeps every slot.
				if (gameD.difficulty == (int)DataSetDef.ENUM_GAMEDATASET_DIFFICULTY.EASY)
				{
					if (div.enemyDivision.leader != i)
					{
						switch (i)
						{
							case 1 ://騎兵
							case 3 ://砲兵
							case 5 ://戦車戦
								continue;
						}
					}
				}
				else if (gameD.difficulty == (int)DataSetDef.ENUM_GAMEDATASET_DIFFICULTY.NORMAL)
				{
					if (div.enemyDivision.leader != i)
					{
						switch (i)
						{
							case 0:
							case 4:
								continue;
							case 5:
								if (gameD.chapter == 2)
								{
									continue;
								}
								break;
						}
					}
				}
				else if (gameD.difficulty == (int)DataSetDef.ENUM_GAMEDATASET_DIFFICULTY.HARD)
				{
					if (div.enemyDivision.leader != i)
					{
						switch (i)
						{
							case 2:
								continue;
							case 5:
								if (gameD.chapter == 2)
								{
									continue;
								}
								break;
						}
					}
				}
				else if (gameD.difficulty == (int)DataSetDef.ENUM_GAMEDATASET_DIFFICULTY.VERYHARD)
				{
					if (div.enemyDivision.leader != i)
					{
						switch (i)
						{
							case 3:
								continue;
							case 5:
								if (gameD.chapter == 2)
								{
									continue;
								}
								break;
						}
					}
				}
				#endregion


            
				string c = div.enemyDivision.divs[i].id;

                // A template id with no cached template produces no unit, and the division's slot
                // is not rewritten.
                if (sc.ContainsKey(c))
                {
                    UnitDataSet ud_c = sc[c];

                    //ここで装備を持たせる
                    int[] zp = new int[] { div.enemyDivision.divs[i].items[0], div.enemyDivision.divs[i].items[1], div.enemyDivision.divs[i].items[2] };//新規割当.research1012

                    // Random or preset equipment is only chosen above NORMAL difficulty. At NORMAL
                    // and below, the three entries stay as SetInitialize filled them, and the
                    // checks below decide whether anything is equipped.
                    System.Collections.Generic.List<ItemDataSet> getEquip = DataSetDef.SetInitialize(3, (ItemDataSet)null);

                    // The second argument is the position the unit will take in the enemy list,
                    // since it is appended below after nothing else has been added.
                    UnitData ud = new UnitData(ud_c, UserDataSet.Save.unitData.enemy.Count);
                    if (UserDataSet.Save.gameData.difficulty > (int)DataSetDef.ENUM_GAMEDATASET_DIFFICULTY.NORMAL)
                    {
                        // A preset item of -1 means pick a random item of the slot's equip type
                        // within the mission's rarity range. Any other value asks for that exact
                        // item index, and only when its equip type matches.
                        if (zp[0] == -1)
                        {
                            getEquip[0] = ChoicetRandomEquip(ud.unitDatas.equipID[0]);
                        }
                        else
                        {
                            getEquip[0] = ChoicetRandomEquip(ud.unitDatas.equipID[0], zp[0]);
                        }
                        if (zp[1] == -1)
                        {
                            getEquip[1] = ChoicetRandomEquip(ud.unitDatas.equipID[1]);
                        }
                        else
                        {
                            getEquip[1] = ChoicetRandomEquip(ud.unitDatas.equipID[1], zp[1]);
                        }
                        if (zp[2] == -1)
                        {
                            getEquip[2] = ChoicetRandomEquip(ud.unitDatas.equipID[2]);
                        }
                        else
                        {
                            getEquip[2] = ChoicetRandomEquip(ud.unitDatas.equipID[2], zp[2]);
                        }
                    }

                    CDebug.Logx(CDEnum.DATASET, "getEquip[0]=" + getEquip[0]); //research1012
                    CDebug.Logx(CDEnum.DATASET, "getEquip[1]=" + getEquip[1]);
                    CDebug.Logx(CDEnum.DATASET, "getEquip[2]=" + getEquip[2]);


                    // Only slots where an item was actually found get equipment, applied by the
                    // item's index field.
                    if (!getEquip[0].IsNull()) ud.SetEquipEnemy(0, getEquip[0].index);
                    if (!getEquip[1].IsNull()) ud.SetEquipEnemy(1, getEquip[1].index);
                    if (!getEquip[2].IsNull()) ud.SetEquipEnemy(2, getEquip[2].index);

                    // Worked example: a template level of 5, ADDLEVEL of 2, adds of 1, fixP of 2
                    // and dddFree of 0 gives level 10. At TUTORIAL difficulty or below, every unit
                    // is set to level 1 regardless of template.
                    int lv = div.enemyDivision.divs[i].level;

                    if (UserDataSet.Save.gameData.difficulty > (int)DataSetDef.ENUM_GAMEDATASET_DIFFICULTY.TUTORIAL)
                    {
                        lv += ExtraConstants.ADDLEVEL[UserDataSet.Save.gameData.difficulty2] + adds + fixP + dddFree;
                    }else
                    {
                        lv = 1;
                    }

                    // Growth and level are set before CalcStatus so the computed stats reflect the
                    // final level and the equipment set above.
                    ud.levelData.SetGrowthExp(DataSetDef.MAX_LEVELDATA_RANK);
                    ud.levelData.SetExp(lv);

                    ud.CalcStatus();

                    // Marks the unit as enemy-owned, which makes GetDivisionData search the enemy
                    // list for it.
                    ud.EnemyDivision = true;
                    //######################ID付与######################
                    div.divs[i] = UserDataSet.Save.unitData.enemy.Count;

                    //ユーザーデータに新しい敵ユニットデータ追加
                    UserDataSet.Save.unitData.enemy.Add(ud);

                    if (div.unit[i] != null)//create したユニットを師団下に移す
                    {
                        CDebug.Logx(CDEnum.DATASET, $"師団 (" +
                            $"{ud.index})[{i}:{div.unit[i].id}]({ud_c.id})CreateEnemyUnitData.end = " +
                            $"{ud.id} /Division No=" +
                            $"{ud.division} /Location=" +
                            $"{ud.location} [" +
                            $"{ud.unique}]");
                    }
                }

            }

            //取得した師団情報
            CDebug.Logx(CDEnum.DATASET, "最終的 師団情報2[" + div.unique + "] divs：" + string.Join("/", div.divs.ConvertAll<string>(a => a.ToString()).ToArray()));

            // Runs once after all slots are assigned, so it sees the final set of division
            // numbers.
            div.FullAll();



        }
        /// <summary>
        /// 指定された条件にあったものを装備リストからランダムで１つ選択します.research1012
        /// </summary>
        /// <param name="poss">装備種別を指定</param>
        /// <returns></returns>
        private ItemDataSet ChoicetRandomEquip(int poss)
        {
            // The rarity bounds come from the current mission's uid through GetRandomRank.
            // Random.Range with int arguments excludes its maximum, so the + 1 makes the upper
            // bound inclusive. For bounds {7, 9} the rarity is 7, 8 or 9.
            var bc = GetRandomRank(UserDataSet.Save.gameData.missionData.uid);

            int rX = Random.Range(bc[0], bc[1] + 1);

            // Only items of exactly the drawn rarity and the requested equip type qualify. If none
            // exist at that rarity, no fallback to another rarity is tried, and the method returns
            // null.
            System.Collections.Generic.List<ItemDataSet> bbc = itemDS.FindAll(a => a.rare == rX && a.equipType.id == poss);

            ItemDataSet bv = bbc.Count > 0 ? bbc[UnityEngine.Random.Range(0, bbc.Count)] : null;

            if (bv.IsNull())
            {
                CDebug.Logx(CDEnum.DATASET, "選択装備：無し");
                return null;
            }

            CDebug.Logx(CDEnum.DATASET, "選択装備：" + bv.name);

            // Returns a new ItemDataSet built from the chosen template instead of the itemDS entry
            // itself.
            return new ItemDataSet(bv);
        }

        private ItemDataSet ChoicetRandomEquip(int poss, int index)
        {
            CDebug.Logx(CDEnum.DATASET, $" 種別：{poss} Idx={index}");
            // Needs both the item index and the equip type to match. A preset index whose item
            // belongs to another slot type yields null, and that slot stays unequipped.
            ItemDataSet xa = itemDS.Find(a => a.index == index && a.equipType.id == poss);

            if (xa.IsNull())
            {
                CDebug.Logx(CDEnum.DATASET, "選択装備：無し");

                return null;
            }

            CDebug.Logx(CDEnum.DATASET, "選択装備：" + xa.name);

            return new ItemDataSet(xa);
        }

        /// <summary>
        /// Maps the mission uid to a tier wkC from 1 to 10 (4 for any uid not listed). It then
        /// picks rarity lower and upper bound arrays by difficulty and game mode, and returns the
        /// pair at position wkC - 1.
        /// </summary>
        private int[] GetRandomRank(string uid) //research1012
        {
            int wkC = 4; //強制的に初期化しないと旧参照を引き摺る可能性があるため

            // int.Parse throws a FormatException if the uid is not a plain integer, so every
            // mission reaching this path needs a numeric uid.
            int id = int.Parse(uid); //master.xlsxで指定した数字

            switch (id)//master.xlsxで出現させる隊のidをケースに列挙して、戦力に合わせて１～４を登録する。
            {
                //ゲーム開始時_第一戦線
                case 1:
                    wkC = 1;
                    break;
                case 2:
                    wkC = 1;
                    break;
                case 3:
                    wkC = 1;
                    break;
                case 4:
                    wkC = 1;
                    break;
                case 5:
                    wkC = 2;
                    break;
                case 6:
                    wkC = 2;
                    break;
                case 7:
                    wkC = 2;
                    break;
                case 8:
                    wkC = 2;
                    break;
                case 10:
                    wkC = 3;
                    break;
                case 11:
                    wkC = 3;
                    break;
                case 12:
                    wkC = 2;
                    break;
                case 13:
                    wkC = 2;
                    break;
                case 14:
                    wkC = 2;
                    break;
                case 15:
                    wkC = 3;
                    break;
                case 16:
                    wkC = 3;
                    break;
                case 17:
                    wkC = 3;
                    break;

                //Lv_第一戦線
                case 188:
                    wkC = 2;
                    break;
                case 181:
                    wkC = 2;
                    break;
                case 198:
                    wkC = 2;
                    break;
                case 189:
                    wkC = 2;
                    break;
                case 183:
                    wkC = 3;
                    break;
                case 199:
                    wkC = 3;
                    break;
                case 190:
                    wkC = 3;
                    break;
                case 200:
                    wkC = 3;
                    break;
                case 192:
                    wkC = 3;
                    break;
                case 191:
                    wkC = 4;
                    break;
                case 127:
                    wkC = 4;
                    break;
                case 137:
                    wkC = 4;
                    break;
                case 141:
                    wkC = 4;
                    break;
                case 151:
                    wkC = 4;
                    break;
                case 155:
                    wkC = 4;
                    break;

                //ゲーム開始時_第二戦線
                case 18:
                    wkC = 4;
                    break;
                case 19:
                    wkC = 4;
                    break;
                case 20:
                    wkC = 4;
                    break;
                case 21:
                    wkC = 4;
                    break;
                case 22:
                    wkC = 4;
                    break;
                case 24:
                    wkC = 5;
                    break;
                case 25:
                    wkC = 5;
                    break;
                case 26:
                    wkC = 5;
                    break;
                case 27:
                    wkC = 5;
                    break;
                case 28:
                    wkC = 5;
                    break;
                case 29:
                    wkC = 6;
                    break;
                case 30:
                    wkC = 6;
                    break;
                case 31:
                    wkC = 6;
                    break;
                case 32:
                    wkC = 6;
                    break;
                case 34:
                    wkC = 6;
                    break;
                case 36:
                    wkC = 7;
                    break;
                case 37:
                    wkC = 7;
                    break;
                case 38:
                    wkC = 7;
                    break;
                case 39:
                    wkC = 8;
                    break;
                case 41:
                    wkC = 8;
                    break;
                case 43:
                    wkC = 7;
                    break;
                case 44:
                    wkC = 7;
                    break;
                case 46:
                    wkC = 7;
                    break;
                case 47:
                    wkC = 8;
                    break;

                //基地防衛
                case 401:
                    wkC = 5;
                    break;
                case 402:
                    wkC = 5;
                    break;
                case 403:
                    wkC = 5;
                    break;
                case 404:
                    wkC = 5;
                    break;
                case 405:
                    wkC = 5;
                    break;
                case 406:
                    wkC = 5;
                    break;
                case 407:
                    wkC = 5;
                    break;
                case 408:
                    wkC = 5;
                    break;
                case 409:
                    wkC = 5;
                    break;
                case 410:
                    wkC = 5;
                    break;
                case 411:
                    wkC = 5;
                    break;
                case 412:
                    wkC = 5;
                    break;
                case 413:
                    wkC = 5;
                    break;
                case 414:
                    wkC = 5;
                    break;
                case 415:
                    wkC = 5;
                    break;
                case 416:
                    wkC = 5;
                    break;
                case 417:
                    wkC = 5;
                    break;
                case 418:
                    wkC = 5;
                    break;
                case 419:
                    wkC = 5;
                    break;
                case 420:
                    wkC = 5;
                    break;
                case 421:
                    wkC = 5;
                    break;
                case 422:
                    wkC = 5;
                    break;
                case 423:
                    wkC = 5;
                    break;
                case 424:
                    wkC = 5;
                    break;
                case 425:
                    wkC = 5;
                    break;
                case 426:
                    wkC = 5;
                    break;
                case 427:
                    wkC = 5;
                    break;
                case 428:
                    wkC = 5;
                    break;
                case 429:
                    wkC = 5;
                    break;
                case 430:
                    wkC = 5;
                    break;

                //拠点戦 ＆ 師団戦
                case 501:
                    wkC = 4;
                    break;
                case 502:
                    wkC = 5;
                    break;
                case 503:
                    wkC = 5;
                    break;
                case 504:
                    wkC = 6;
                    break;
                case 505:
                    wkC = 7;
                    break;
                case 506:
                    wkC = 8;
                    break;
                case 507:
                    wkC = 9;
                    break;
                case 508:
                    wkC = 9;
                    break;
                case 509:
                    wkC = 10;
                    break;
                case 510:
                    wkC = 10;
                    break;


                //チュートリアル White
                case 801:
                    wkC = 1;
                    break;
                case 802:
                    wkC = 1;
                    break;
                case 803:
                    wkC = 1;
                    break;
                case 804:
                    wkC = 1;
                    break;
                case 805:
                    wkC = 2;
                    break;
                case 806:
                    wkC = 2;
                    break;
                case 807:
                    wkC = 2;
                    break;
                case 808:
                    wkC = 2;
                    break;
                case 809:
                    wkC = 3;
                    break;
                case 810:
                    wkC = 3;
                    break;
                case 811:
                    wkC = 2;
                    break;
                case 812:
                    wkC = 2;
                    break;
                case 813:
                    wkC = 2;
                    break;
                case 814:
                    wkC = 3;
                    break;
                case 815:
                    wkC = 3;
                    break;
                case 816:
                    wkC = 3;
                    break;
                case 817:
                    wkC = 4;
                    break;
                case 818:
                    wkC = 4;
                    break;
                case 819:
                    wkC = 4;
                    break;
                case 820:
                    wkC = 4;
                    break;
                case 821:
                    wkC = 4;
                    break;
                case 822:
                    wkC = 4;
                    break;
                case 823:
                    wkC = 4;
                    break;
                case 824:
                    wkC = 5;
                    break;
                case 825:
                    wkC = 5;
                    break;
                case 826:
                    wkC = 5;
                    break;
                case 827:
                    wkC = 5;
                    break;
                case 828:
                    wkC = 6;
                    break;
                case 829:
                    wkC = 6;
                    break;
                case 830:
                    wkC = 6;
                    break;
                case 831:
                    wkC = 7;
                    break;
                case 832:
                    wkC = 7;
                    break;
                case 833:
                    wkC = 7;
                    break;
                case 834:
                    wkC = 8;
                    break;
                case 835:
                    wkC = 8;
                    break;
                case 836:
                    wkC = 7;
                    break;
                case 837:
                    wkC = 7;
                    break;
                case 838:
                    wkC = 7;
                    break;
                case 839:
                    wkC = 8;
                    break;
                case 840:
                    wkC = 1;
                    break;
                case 841:
                    wkC = 1;
                    break;
                case 842:
                    wkC = 2;
                    break;
                case 843:
                    wkC = 3;
                    break;
                case 844:
                    wkC = 3;
                    break;
                case 845:
                    wkC = 3;
                    break;
                case 846:
                    wkC = 2;
                    break;
                case 847:
                    wkC = 2;
                    break;
                case 848:
                    wkC = 2;
                    break;
                case 849:
                    wkC = 2;
                    break;
                case 850:
                    wkC = 3;
                    break;
                case 851:
                    wkC = 3;
                    break;
                case 852:
                    wkC = 3;
                    break;
                case 853:
                    wkC = 3;
                    break;
                case 854:
                    wkC = 3;
                    break;
                case 855:
                    wkC = 4;
                    break;
                case 856:
                    wkC = 4;
                    break;
                case 857:
                    wkC = 4;
                    break;
                case 858:
                    wkC = 4;
                    break;
                case 859:
                    wkC = 4;
                    break;
                case 860:
                    wkC = 4;
                    break;
                case 861:
                    wkC = 4;
                    break;
                case 862:
                    wkC = 5;
                    break;
                case 863:
                    wkC = 5;
                    break;
                case 864:
                    wkC = 5;
                    break;
                case 865:
                    wkC = 5;
                    break;
                case 866:
                    wkC = 6;
                    break;
                case 867:
                    wkC = 6;
                    break;
                case 868:
                    wkC = 6;
                    break;
                case 869:
                    wkC = 6;
                    break;
                case 870:
                    wkC = 7;
                    break;
                case 871:
                    wkC = 8;
                    break;
                case 872:
                    wkC = 7;
                    break;
                case 873:
                    wkC = 8;
                    break;
                // Unlisted mission uids fall to tier 4, the middle of the table.
                default:
                    wkC = 4;
                    break;

            }
            //---- ここまで出現部隊を設定  ----

            //ここで戦力値の範囲を対応させてる！！！
            //通常難易度のランク乱数設定
            int[] Nm_HJ;
            int[] Nm_HK;

            // HARD, VERYHARD and HARDCORE have their own tables; every other difficulty uses the
            // default pair. FORMER game mode selects the lower of the two sets in each case.
            // Worked example: uid 505 gives tier 7, so position 6; at HARD outside FORMER that is
            // Nm_HJ[6] = 7 and Nm_HK[6] = 9.
            switch (UserDataSet.Save.gameData.difficulty)
            {
                case (int)DataSetDef.ENUM_GAMEDATASET_DIFFICULTY.HARD:
                    if (UserDataSet.Save.gameData.gameMode == (int)DataSetDef.ENUM_GAMEDATASET_GAME_MODE.FORMER)
                    {
                        Nm_HJ = new int[] { 3, 3, 4, 4, 5, 5, 6, 6, 7, 7, 7 };
                        Nm_HK = new int[] { 5, 6, 6, 7, 7, 8, 8, 9, 10, 11, 11 };
                    }
                    else
                    {
                        Nm_HJ = new int[] { 4, 4, 5, 5, 6, 6, 7, 7, 7, 8, 8 };
                        Nm_HK = new int[] { 6, 7, 7, 8, 8, 9, 9, 10, 11, 12, 12 };
                    }
                    break;
                case (int)DataSetDef.ENUM_GAMEDATASET_DIFFICULTY.VERYHARD:
                    if (UserDataSet.Save.gameData.gameMode == (int)DataSetDef.ENUM_GAMEDATASET_GAME_MODE.FORMER)
                    {
                        Nm_HJ = new int[] { 3, 3, 4, 4, 5, 5, 6, 6, 7, 8, 8 };
                        Nm_HK = new int[] { 5, 6, 6, 7, 7, 8, 8, 9, 9, 12, 12 };
                    }
                    else
                    {
                        Nm_HJ = new int[] { 4, 4, 5, 5, 6, 6, 7, 7, 8, 9, 9 };
                        Nm_HK = new int[] { 6, 7, 7, 8, 8, 9, 9, 10, 10, 12, 12 };
                    }
                    break;
                case (int)DataSetDef.ENUM_GAMEDATASET_DIFFICULTY.HARDCORE:
                    if (UserDataSet.Save.gameData.gameMode == (int)DataSetDef.ENUM_GAMEDATASET_GAME_MODE.FORMER)
                    {
                        Nm_HJ = new int[] { 5, 5, 6, 6, 7, 7, 8, 8, 9, 10, 10 };
                        Nm_HK = new int[] { 7, 8, 8, 9, 9, 10, 10, 11, 11, 13, 13 };
                    }
                    else
                    {
                        Nm_HJ = new int[] { 6, 6, 7, 7, 8, 8, 9, 9, 10, 11, 11 };
                        Nm_HK = new int[] { 9, 9, 10, 11, 11, 12, 12, 13, 13, 14, 14 };
                    }
                    break;


                default:
                    if (UserDataSet.Save.gameData.gameMode == (int)DataSetDef.ENUM_GAMEDATASET_GAME_MODE.FORMER)
                    {
                        Nm_HJ = new int[] { 1, 1, 2, 2, 3, 3, 4, 4, 5, 5, 5 };
                        Nm_HK = new int[] { 2, 3, 3, 4, 4, 5, 5, 6, 6, 7, 5 };
                    }
                    else
                    {
                        Nm_HJ = new int[] { 2, 2, 3, 3, 4, 4, 5, 5, 6, 6, 6 };
                        Nm_HK = new int[] { 3, 4, 4, 5, 5, 6, 6, 7, 7, 8, 8 };
                    }
                    break;

            }
            // Returns {lower, upper} rarity bounds for ChoicetRandomEquip. Tiers 1 to 10 read
            // positions 0 to 9 of the eleven-entry arrays.
            return new int[] { Nm_HJ[wkC - 1], Nm_HK[wkC - 1] };
        }

        /// <summary>
        /// Sets the shared fb_LvPlus flag to 1 when the current mission string equals the literal
        /// below and to 0 otherwise, then returns the flag. Each call therefore overwrites the
        /// flag, and CreateEnemyUnits applies its turn-based level bonus only when this returns 0.
        /// </summary>
        private int setFreeBattle()
		{
			string fb_mission = UserDataSet.Save.gameData.mission; ;

			if (fb_mission == "XXXXXXX"){

				CoreSystem.GameDataSaveSet.Instance.userControlDataSet.Flg["fb_LvPlus"] = 1;

			}else{

				CoreSystem.GameDataSaveSet.Instance.userControlDataSet.Flg["fb_LvPlus"] = 0;

			}
			return (int)CoreSystem.GameDataSaveSet.Instance.userControlDataSet.Flg["fb_LvPlus"];
		}
        /// <summary>
        /// 師団IDから師団[行][列]を配列で返す
        /// </summary>
        /// <param name="fn"></param>
        /// <returns></returns>
        public int[] FindUnitDivision(int fn)
        {
            // Tries every player division in list order and returns {division position, slot} for
            // the first one holding fn. It returns null when no division holds it.
            for (int i = 0; i < player.Count; i++)
            {
                int j = FindUnitDivision(i, fn);
                if (j != -1)
                {
                    return new int[] { i, j };
                }
            }
            return null;
        }
        /// <summary>
        /// 師団IDから師団[行][列]を配列で返す
        /// </summary>
        /// <param name="fn"></param>
        /// <returns></returns>
        public DivisionData FindUnitDivisionData(int fn)
        {
            // Scans the same six slots per player division as FindUnitDivision but returns the
            // division itself. The first division containing fn wins.
            for (int i = 0; i < player.Count; i++)
            {
                var dvd = player[i];
                for (int j = 0; j < 6; j++)
                {
                    if (dvd.divs[j] == fn)
                    {
                        return dvd;
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// 師団IDから師団[列]を返す
        /// </summary>
        /// <param name="dn"></param>
        /// <param name="fn"></param>
        /// <returns></returns>
        public int FindUnitDivision(int dn, int fn)
        {
            // dn is a position in the player list. Only the first six slots are checked, and -1
            // means fn is not in this division.
            DivisionData dd = player[dn];
            for (int i = 0; i < 6; i++)
            {
                if (dd.divs[i] == fn)
                {
                    return i;
                }
            }

            return -1;
        }
        public void ClearForceAll()
        {
            // Applies ClearForce to every player division; enemy divisions are left untouched.
            for (int i = 0; i < player.Count; i++)
            {
                player[i].ClearForce();
            }
        }

        /// <summary>
        /// Copies a template's header into an existing player division with no map position (-1).
        /// For each slot, it finds the player unit whose id matches the template slot's id and
        /// resets that unit to zero experience with stats recalculated. It marks the unit released
        /// and employed, then stores the unit's position in the player unit list in the slot.
        /// </summary>
        public void CreateDivisionDataTest(DivisionData DD, DivisionDataSet dds)
        {
            DD.force = dds.force;
            DD.leader = dds.leader;
            DD.dominion = dds.dominion;
            DD.index = dds.index;
            DD.unique = dds.unique;
            DD.position = -1;
            // The loop runs over DD.divs, so dds.divs must have at least as many entries. Slots
            // whose template id matches no player unit keep their previous value.
            for (int k = 0; k < DD.divs.Count; k++)
            {
                var ud = UserDataSet.Save.unitData.player.Find(a => a.id == dds.divs[k].id);

                if (ud.IsNull() == false)
                {
                    ud.levelData.SetExp(0);
                    ud.CalcStatus();
                    ud.release = 1; //ここで初期化したuidでロードしている～
                    ud.employ = 1;


                    DD.divs[k] = UserDataSet.Save.unitData.player.FindIndex(a => a.id == ud.id);
                    
                    if (DD.unit[k] != null)//create したユニットを師団下に移す
                    {
                        CDebug.Logx(CDEnum.DATASET, $"師団 [" +
                            $"{DD.unit[k].id}]({DD.unit[k].unitDatas.id})SetUnit.end = " +
                            $"{DD.unit[k].id} /Division No=" +
                            $"{DD.unit[k].division} /Location=" +
                            $"{DD.unit[k].location} [" +
                            $"{DD.unit[k].unique}]");
                    }
                }
            }

            

            // FullAll runs once after all slots are set and is repeated if the division's HP is
            // still 0 after the first call.
            DD.FullAll();

            if(DD.HP == 0)
            {
                DD.FullAll();
            }
        }

        /// <summary>
        /// Resets a division's header to an empty player division at position n. Its display name
        /// uses n + 1, so n = 0 gives "第1師団". Leader and map position are -1, and force and
        /// dominion are 0.
        /// </summary>
        public void InitDivisionDataPlayer(DivisionData DD, int n)
        {
            DD.force = 0;
            DD.leader = -1;
            DD.dominion = 0;
            DD.index = n;
            DD.unique = StringExtensions.Params("第{0}師団", new object[] { n + 1 });
            DD.position = -1;
        }



    }
    /// <summary>
    /// Binds the generic LDDataSetBase to this record type and DivisionDataSet; it declares no
    /// members of its own.
    /// </summary>
    public class LDDivisionDataSet : LDDataSetBase<LDDivisionDataSet, DivisionDataSet>
    { };
}
