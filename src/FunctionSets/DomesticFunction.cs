/*
 * Computes a force's domestic economy each turn from the shared `_user` state. It counts map tiles
 * by owner, sums the material values of owned enabled tiles, and turns each city entry's rank and
 * material sum into a base gain per category. Player division leaders run their administration
 * skill, and the result is scaled by WIS and a difficulty coefficient into the division's work
 * arrays, which are then summed. GetProduction chains these steps in a fixed order, and
 * TurnEndProc applies the result to stock with a weekday rate and passes the last two categories
 * to recovery. Investment spends stock to raise a city rank, guarded by RankCheck and CostCheck.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DataSet;
using static DataSetDef;

using FunctionSets;

// 事由:内政関連の関数リスト
// 処理: メソッド

namespace FunctionSets
{
    /* 内政機能 */
    public class DomesticFunction : FunctionSetBase
    {
        public DomesticFunction()
        {
        }

        /* 各拠点ごとの生産資源count */
        public int[] GetAllPproduction()
        {
            int[] vs = new int[6];

            // Calling GetProduction also refreshes domestic data and recomputes the work arrays of
            // every led player division.
            List<int> all = GetProduction();

            // Copies only the categories in the enum range 農業..医療, so the production list must
            // hold at least that many entries.
            for (int i = (int)DataSetDef.ENUM_BASEINFO_CATEGORY.農業; i <= (int)DataSetDef.ENUM_BASEINFO_CATEGORY.医療; i++)
            {
                vs[i] = all[i];
            }

            return vs;
        }

        /* 都市ごとの生産資源計
         * 拠点ではないので注意 
         */
        public int[] GetAllBaseCount()
        {
            // Unlike GetAllPproduction, this is the raw material sum of owned enabled tiles, with
            // no rank bonus, coefficient or skill gain; its length is DOMESTICDATA_CITY.
            return GetBaseCountValue().ToArray();
        }

        /* 次強化までの資源count */
        public int[] GetNextCost()
        {
            int[] vs = new int[6];
            for (int i = (int)DataSetDef.ENUM_BASEINFO_CATEGORY.農業; i <= (int)DataSetDef.ENUM_BASEINFO_CATEGORY.医療; i++)
            {
                // next is the stock amount that Investment subtracts for the next rank of category
                // i.
                vs[i] = _user.forceData.domestic.city[i].next;
            }

            return vs;
        }

        /* ランク情報 */
        public int[] GetAllRank()
        {
            int[] vs = new int[6];
            for (int i = (int)DataSetDef.ENUM_BASEINFO_CATEGORY.農業; i <= (int)DataSetDef.ENUM_BASEINFO_CATEGORY.医療; i++)
            {
                vs[i] = _user.forceData.domestic.city[i].rank;
            }

            return vs;
        }

        /* 師団による内政資源生産
         * 引数に指定の師団 */
        public int GetDivisionPproduction(DivisionData dd)
        {
            // A division whose leader is -1 yields 0, and its work arrays are left untouched.
            if (dd.leader != -1)
            {
                // Recomputes dd.work in place, so any later reader of dd.work sees these freshly
                // scaled values.
                InternalSkillExecCalc(dd);
                // Sum of the six skill outputs; positive ones are already scaled by WIS and
                // coefficient, while zero or negative ones are added as they stand.
                return dd.work.CalcX001[0] +
                    dd.work.CalcX002[0] +
                    dd.work.CalcX003[0] +
                    dd.work.CalcX004[0] +
                    dd.work.CalcX005[0] +
                    dd.work.CalcX006[0];
            }
            return 0;
        }

        // 内政ベース強化
        public void Investment(int ix)
        {
            // Neither the rank cap nor affordability is checked here, so stock can drop below
            // zero; ErrorCheck, or RankCheck and CostCheck, must be consulted first. next itself
            // is not changed here.
            switch (ix)
            {
                // These four categories are paid from 食料 stock. For example, next 120 against 300
                // food leaves 180 and raises the rank by one.
                case (int)ENUM_BASEINFO_CATEGORY.農業:
                case (int)ENUM_BASEINFO_CATEGORY.魔術:
                case (int)ENUM_BASEINFO_CATEGORY.工業:
                case (int)ENUM_BASEINFO_CATEGORY.商業:
                    {
                        _user.forceData.resource[(int)ENUM_FORCE_RESOURCE.食料].now -= _user.forceData.domestic.city[ix].next;
                        _user.forceData.domestic.city[ix].rank += 1;    // 資源依存数量を足す  今はrankに一旦足してる
                    }
                    break;
                // 軍事 and 医療 are paid from 魔力 instead; CostCheck uses the same mapping and must
                // stay in step with this one.
                case (int)ENUM_BASEINFO_CATEGORY.軍事:
                case (int)ENUM_BASEINFO_CATEGORY.医療:
                    {
                        _user.forceData.resource[(int)ENUM_FORCE_RESOURCE.魔力].now -= _user.forceData.domestic.city[ix].next;
                        _user.forceData.domestic.city[ix].rank += 1;    // 資源依存数量を足す  今はrankに一旦足してる
                    }
                    break;
                // Any other index changes nothing.
                default:
                    break;
            }
        }

        // ランクが上限かどうか
        public bool RankCheck(int ix)
        {
            // True means the rank has already reached or passed the limit for the current
            // difficulty, so no further investment is allowed.
            return _user.forceData.domestic.city[ix].rank >= ExtraConstants.BASEINFO_RANKLIMIT[(int)_user.gameData.difficulty];
        }

        // コストが足りるかどうか
        public bool CostCheck(int ix)
        {
            BaseInfo baseInfo = _user.forceData.domestic.city[ix];
            int hold = 0;
            // The stock is picked with the same category-to-resource mapping as Investment.
            switch (ix)
            {
                case (int)ENUM_BASEINFO_CATEGORY.農業:
                case (int)ENUM_BASEINFO_CATEGORY.魔術:
                case (int)ENUM_BASEINFO_CATEGORY.工業:
                case (int)ENUM_BASEINFO_CATEGORY.商業:
                    {
                        hold = _user.forceData.resource[(int)ENUM_FORCE_RESOURCE.食料].now;
                    }
                    break;
                case (int)ENUM_BASEINFO_CATEGORY.軍事:
                case (int)ENUM_BASEINFO_CATEGORY.医療:
                    {
                        hold = _user.forceData.resource[(int)ENUM_FORCE_RESOURCE.魔力].now;
                    }
                    break;
            }

            // True means the stock is short: next 100 against 80 food gives true, and against 100
            // gives false. For an index outside the six cases, hold stays 0, so any positive next
            // reports a shortage.
            return baseInfo.next > hold;
        }

        // エラーメッセージ
        public string ErrorCheck(int ix)
        {
            // The rank cap is tested before the cost, so a capped category reports the rank
            // message even when stock is also short.
            BaseInfo baseInfo = _user.forceData.domestic.city[ix];
            // err = 1 ランク上限
            if (RankCheck(ix) == true) return "この難易度でのランクが上限です。";
            // err = 2 消費足りない
            if (CostCheck(ix) == true) return "コストが足りません。";
            // An empty string means neither check failed and investment may proceed.
            return "";
        }

        /* 拠点にした時の補正をかける */
        public int GetBaseValue(int cat, int val)
        {
            // Scales val by the city coefficient for the current difficulty and category,
            // truncating toward zero. For example, val 10 with coefficient 1.5 gives 15, and val 7
            // with 0.5 gives 3.
            DOUBLE d = ExtraConstants.COEFF_CITY[(int)_user.gameData.difficulty][cat];
            return (int)((float)(val) * d);
        }


        /* 毎フレーム内政情報を更新する 
         */
        public void DomesticDataUpdateDatas(DomesticData dom)
        {
            // MapData全走査して該当箇所+=1
            dom.mapCount = GetMapCount(true);
            // MapData(非表示箇所含む)
            dom.mapOverrideCount = GetMapCount(false);
            // 拠点増加の値
            List<int> bc = GetBaseCountValue();

            // Before this loop, mapCount holds every tile (allFlg true) and mapOverrideCount only
            // enabled ones. For each city entry i, baseCount counts owned tiles whose admin equals
            // i, and baseCountValue takes slot i of the material sums, so dom.city must not have
            // more entries than that list.
            for (int i = 0; i < dom.city.Count; i++)
            {
                BaseInfo bi = dom.city[i];
                // 軍・後方部隊数
                bi.baseCount = GetBaseCount(i);
                // 拠点を積極経営することによる生産増加値
                bi.baseCountValue = bc[i];
            }
        }

        // マップで行われているマス個数を返す allFlg trueは隠し箇所を含める
        public List<int> GetMapCount(bool allFlg)
        {
            // Slot 0 counts own tiles (dominion 0), slot 1 any other owner, slot 2 neutral tiles
            // (-1), and slot 3 the total; the list needs at least four entries.
            List<int> list = DataSetDef.SetInitialize(DOMESTICFUNCTION_DOMINION_COUNT, 0);
            for (int i = 0; i < _user.mapData.Count; i++)
            {
                // With allFlg true every tile counts; with false only enabled ones do. For
                // example, tiles with dominion 0, 3 and -1 give [1,1,1,3].
                if ((allFlg == true) || (allFlg == false && _user.mapData[i].enabled == true))
                {
                    if (_user.mapData[i].dominion == -1)
                    {
                        list[2] += 1;   // 中立
                    }
                    else if (_user.mapData[i].dominion == 0)
                    {
                        list[0] += 1;   // 味方
                    }
                    else
                    {
                        list[1] += 1;   // 敵
                    }

                    list[3] += 1;   // 全部
                }
            }
            return list;
        }

        // 現在自領地に存在する都市保有数
        public int GetBaseCount(int admin)
        {
            int cnt = 0;
            for (int i = 0; i < _user.mapData.Count; i++)
            {
                // Owned tiles are counted whether or not they are enabled, unlike in
                // GetBaseCountValue.
                if (_user.mapData[i].dominion == 0 && _user.mapData[i].admin == admin)
                {
                    cnt += 1;
                }
            }
            return cnt;
        }


        // 自軍の種別ごとの資源合計値
        public List<int> GetBaseCountValue()
        {
            UnityEngine.Debug.Log("GetBaseCountValue()  自軍の種別ごとの資源合計値");
            // Slots 0..3 take material 0..3; any further slots of the list stay 0.
            List<int> list50 = DataSetDef.SetInitialize(DataSetDef.DOMESTICDATA_CITY, 0);
            for (int i = 0; i < _user.mapData.Count; i++)
            {
                // Only enabled tiles owned by dominion 0 contribute.
                if (_user.mapData[i].enabled == true && _user.mapData[i].dominion == 0)
                {
                    UnityEngine.Debug.Log(_user.mapData[i].name + "    " + _user.mapData[i].id
                        + "    食料 = " + _user.mapData[i].material[0]
                        + "    魔力 = " + _user.mapData[i].material[1]
                        + "    資材 = " + _user.mapData[i].material[2]
                        + "    資金 = " + _user.mapData[i].material[3]
                        );
                    // Negative material values are skipped rather than subtracted. For example,
                    // materials [5,-1,2,0] and [3,4,-1,1] sum to [8,4,2,1].
                    if (_user.mapData[i].material[0] > -1)
                    {
                        list50[0] += _user.mapData[i].material[0];
                    }
                    if (_user.mapData[i].material[1] > -1)
                    {
                        list50[1] += _user.mapData[i].material[1];
                    }
                    if (_user.mapData[i].material[2] > -1)
                    {
                        list50[2] += _user.mapData[i].material[2];
                    }
                    if (_user.mapData[i].material[3] > -1)
                    {
                        list50[3] += _user.mapData[i].material[3];
                    }
                }
            }
            UnityEngine.Debug.Log("自軍の種別ごとの資源合計値 = (" + list50[0] + ", " + list50[1] + ", " + list50[2] + ", " + list50[3] + ")");
            return list50;
        }



        // 各師団のリーダーの内政スキルの成果
        // 副官は計算しない
        public List<int> InternalSkillExecCalc()
        {
            UnityEngine.Debug.Log("InternalSkillExecCalc()  全師団のリーダー内政スキル実行し、内政スキル合計値を返す");

            // Every led division is recomputed first, so that GetInternalSkillValue sums fresh
            // work arrays; divisions without a leader are skipped here and by the sum.
            for (int i = 0; i < _user.divisions.player.Count; i++)
            {
                if (_user.divisions.player[i].leader > DataSetDef.NONINDEX)
                {
                    InternalSkillExecCalc(_user.divisions.player[i]);
                }
            }

            List<int> result = GetInternalSkillValue();
            UnityEngine.Debug.Log("リーダー内政スキル合計値 = (" + result[0] + ", " + result[1] + ", " + result[2] + ", " + result[3] + ", " + result[4] + ", " + result[5] + ")");

            return result;
        }

        /* 指定師団の内政スキル成果 */
        public void InternalSkillExecCalc(DivisionData dd)
        {

            UnityEngine.Debug.Log("InternalSkillExecCalc(dd)  指定師団の内政スキル成果  dd = " + dd.unique);
            UnityEngine.Debug.Log("dd.LEADER.unitDatas.administration = " + dd.LEADER.unitDatas.administration + " : dd.LEADER.unitDatas.administration.Count = " + dd.LEADER.unitDatas.administration?.Count);

            // work is reset before anything else, so a leader without administration skills leaves
            // the ClearX state rather than earlier output.
            dd.work.ClearX();
            // Only the leader's first administration entry is executed; further entries and
            // sub-leaders are ignored.
            if (dd.LEADER.unitDatas.administration != null && dd.LEADER.unitDatas.administration.Count > 0)
            {
                // 内政スキル実行

                SkillConfig.SkillDataControl sdc = new SkillConfig.SkillDataControl();
                // A fresh SkillDataControl is built on each call, and the skill it returns takes
                // power and value from the leader's entry before execution.
                SkillConfig.SkillBase skill = sdc.AddSkillsId(dd.LEADER.unitDatas.administration[0].id);
                // If the id yields no skill, nothing is executed, but the scaling below still runs
                // on the cleared work values.
                if (skill != null)
                {
                    skill.power = dd.LEADER.unitDatas.administration[0].power;
                    skill.value = dd.LEADER.unitDatas.administration[0].value;

                    UnityEngine.Debug.Log("内政スキルあり : sb = " + skill.name + " / power = " + skill.power + " / value = " + skill.value);

                    // Execution is delegated to the shared skills control with this division and
                    // its leader; the first elements of CalcX001..X006 read below are what it left
                    // in work.
                    FunctionDataSet.Instance.skillsControlF.InternalSkillExecCalc(sdc.skills, dd, dd.LEADER);
                }

                // WIS and difficulty are read once, so all six values are scaled with the same
                // pair.
                int wis = dd.WIS;
                int difficulty = (int)_user.gameData.difficulty;

                if (dd.work.CalcX001[0] > 0)
                {
                    UnityEngine.Debug.Log("dd.work.CalcX001[0] = dd.WIS(" + wis + ") * dd.work.CalcX001[0](" + dd.work.CalcX001[0] + ") + ExtraConstants.COEFF_SKILL[" + difficulty + "][(int)DataSetDef.ENUM_BASEINFO_CATEGORY.農業](" + ExtraConstants.COEFF_SKILL[difficulty][0] + ")");
                }
                // Each positive raw value becomes (int)(WIS * raw * COEFF_SKILL[difficulty][col]),
                // and zero or negative values stay as they are. For example, WIS 40, raw 3 and
                // coefficient 0.5 give 60. WIS * raw is an int product taken before the float
                // conversion.
                dd.work.CalcX001[0] = dd.work.CalcX001[0] > 0 ? (int)(((float)(wis * dd.work.CalcX001[0])) * ExtraConstants.COEFF_SKILL[difficulty][0]) : dd.work.CalcX001[0];
                if (dd.work.CalcX002[0] > 0)
                {
                    UnityEngine.Debug.Log("dd.work.CalcX002[0] = dd.WIS(" + wis + ") * dd.work.CalcX002[0](" + dd.work.CalcX002[0] + ") + ExtraConstants.COEFF_SKILL[" + difficulty + "][(int)DataSetDef.ENUM_BASEINFO_CATEGORY.魔術](" + ExtraConstants.COEFF_SKILL[difficulty][1] + ")");
                }
                dd.work.CalcX002[0] = dd.work.CalcX002[0] > 0 ? (int)(((float)(wis * dd.work.CalcX002[0])) * ExtraConstants.COEFF_SKILL[difficulty][1]) : dd.work.CalcX002[0];
                if (dd.work.CalcX003[0] > 0)
                {
                    UnityEngine.Debug.Log("dd.work.CalcX003[0] = dd.WIS(" + wis + ") * dd.work.CalcX003[0](" + dd.work.CalcX003[0] + ") + ExtraConstants.COEFF_SKILL[" + difficulty + "][(int)DataSetDef.ENUM_BASEINFO_CATEGORY.工業](" + ExtraConstants.COEFF_SKILL[difficulty][2] + ")");
                }
                dd.work.CalcX003[0] = dd.work.CalcX003[0] > 0 ? (int)(((float)(wis * dd.work.CalcX003[0])) * ExtraConstants.COEFF_SKILL[difficulty][2]) : dd.work.CalcX003[0];
                if (dd.work.CalcX004[0] > 0)
                {
                    UnityEngine.Debug.Log("dd.work.CalcX004[0] = dd.WIS(" + wis + ") * dd.work.CalcX004[0](" + dd.work.CalcX004[0] + ") + ExtraConstants.COEFF_SKILL[" + difficulty + "][(int)DataSetDef.ENUM_BASEINFO_CATEGORY.商業](" + ExtraConstants.COEFF_SKILL[difficulty][3] + ")");
                }
                dd.work.CalcX004[0] = dd.work.CalcX004[0] > 0 ? (int)(((float)(wis * dd.work.CalcX004[0])) * ExtraConstants.COEFF_SKILL[difficulty][3]) : dd.work.CalcX004[0];
                if (dd.work.CalcX005[0] > 0)
                {
                    UnityEngine.Debug.Log("dd.work.CalcX005[0] = dd.WIS(" + wis + ") * dd.work.CalcX005[0](" + dd.work.CalcX005[0] + ") + ExtraConstants.COEFF_SKILL[" + difficulty + "][(int)DataSetDef.ENUM_BASEINFO_CATEGORY.軍事](" + ExtraConstants.COEFF_SKILL[difficulty][5] + ")");
                }
                // CalcX005 uses coefficient column 5 and CalcX006 column 4; GetInternalSkillValue
                // and GetInternalDivisionCount place them in slots 5 and 4 the same way, so these
                // pairings must change together.
                dd.work.CalcX005[0] = dd.work.CalcX005[0] > 0 ? (int)(((float)(wis * dd.work.CalcX005[0])) * ExtraConstants.COEFF_SKILL[difficulty][5]) : dd.work.CalcX005[0];
                if (dd.work.CalcX006[0] > 0)
                {
                    UnityEngine.Debug.Log("dd.work.CalcX006[0] = dd.WIS(" + wis + ") * dd.work.CalcX006[0](" + dd.work.CalcX006[0] + ") + ExtraConstants.COEFF_SKILL[" + difficulty + "][(int)DataSetDef.ENUM_BASEINFO_CATEGORY.医療](" + ExtraConstants.COEFF_SKILL[difficulty][4] + ")");
                }
                dd.work.CalcX006[0] = dd.work.CalcX006[0] > 0 ? (int)(((float)(wis * dd.work.CalcX006[0])) * ExtraConstants.COEFF_SKILL[difficulty][4]) : dd.work.CalcX006[0];

            }
            //  内政スキルがないなら何もしない

            UnityEngine.Debug.Log("dd.work.CalcX001[0] = " + dd.work.CalcX001[0] + "dd.work.CalcX002[0] = " + dd.work.CalcX002[0] + "dd.work.CalcX003[0] = " + dd.work.CalcX003[0] + "dd.work.CalcX004[0] = " + dd.work.CalcX004[0] + "dd.work.CalcX005[0] = " + dd.work.CalcX005[0] + "dd.work.CalcX006[0] = " + dd.work.CalcX006[0]);
        }

        // 士官達の内政スキル実行の成果量
        // 副官は計算しない
        public List<int> GetInternalSkillValue()
        {
            UnityEngine.Debug.Log("GetInternalSkillValue()  各師団の内政スキル生産量を合算");
            // work配列に格納された内政量を合計する
            List<int> list = DataSetDef.SetInitialize(STR_BASEINFO_CATEGORY.Count, 0);
            // Work arrays are read as they stand, so InternalSkillExecCalc must run first for
            // current values.
            for (int i = 0; i < _user.divisions.player.Count; i++)
            {
                if (_user.divisions.player[i].leader > DataSetDef.NONINDEX)
                {
                    UnityEngine.Debug.Log(_user.divisions.player[i].unique + "    リーダー：" + _user.divisions.player[i].LEADER.unique);
                    UnityEngine.Debug.Log("内政スキル値 = (" + _user.divisions.player[i].work.CalcX001[0] + ", " + _user.divisions.player[i].work.CalcX002[0] + ", " + _user.divisions.player[i].work.CalcX003[0] + ", " + _user.divisions.player[i].work.CalcX004[0] + ", " + _user.divisions.player[i].work.CalcX005[0] + ", " + _user.divisions.player[i].work.CalcX006[0] + ")");
                    // Slot order mirrors the coefficient columns: CalcX001..X004 go to slots 0..3,
                    // X005 to slot 5 and X006 to slot 4. The list needs at least six slots.
                    list[0] += _user.divisions.player[i].work.CalcX001[0];
                    list[1] += _user.divisions.player[i].work.CalcX002[0];
                    list[2] += _user.divisions.player[i].work.CalcX003[0];
                    list[3] += _user.divisions.player[i].work.CalcX004[0];
                    list[5] += _user.divisions.player[i].work.CalcX005[0];
                    list[4] += _user.divisions.player[i].work.CalcX006[0];
                }
            }
            UnityEngine.Debug.Log("全師団内政スキル生産量の合計 = (" + list[0] + ", " + list[1] + ", " + list[2] + ", " + list[3] + ", " + list[4] + ", " + list[5] + ")");
            return list;
        }

        /* 内政部隊数の計算 */
        public List<int> GetInternalDivisionCount()
        {
            // Each led division is counted in one slot only: the first of CalcX001..X006, in that
            // order, with a positive value. A division positive in both X001 and X003 counts only
            // in slot 0, and one with no positive value is not counted. Values come from the last
            // skill run.
            List<int> list = DataSetDef.SetInitialize(STR_BASEINFO_CATEGORY.Count, 0);
            for (int i = 0; i < _user.divisions.player.Count; i++)
            {
                if (_user.divisions.player[i].leader > DataSetDef.NONINDEX)
                {
                    if (_user.divisions.player[i].work.CalcX001[0] > 0)
                    {
                        list[0] += 1;
                        UnityEngine.Debug.Log(_user.divisions.player[i].unique + "    リーダー：" + _user.divisions.player[i].LEADER.unique + "    農業従事(" + _user.divisions.player[i].work.CalcX001[0] + ")");
                    }
                    else if (_user.divisions.player[i].work.CalcX002[0] > 0)
                    {
                        list[1] += 1;
                        UnityEngine.Debug.Log(_user.divisions.player[i].unique + "    リーダー：" + _user.divisions.player[i].LEADER.unique + "    魔術従事(" + _user.divisions.player[i].work.CalcX002[0] + ")");
                    }
                    else if (_user.divisions.player[i].work.CalcX003[0] > 0)
                    {
                        list[2] += 1;
                        UnityEngine.Debug.Log(_user.divisions.player[i].unique + "    リーダー：" + _user.divisions.player[i].LEADER.unique + "    工業従事(" + _user.divisions.player[i].work.CalcX003[0] + ")");
                    }
                    else if (_user.divisions.player[i].work.CalcX004[0] > 0)
                    {
                        list[3] += 1;
                        UnityEngine.Debug.Log(_user.divisions.player[i].unique + "    リーダー：" + _user.divisions.player[i].LEADER.unique + "    商業従事(" + _user.divisions.player[i].work.CalcX004[0] + ")");
                    }
                    else if (_user.divisions.player[i].work.CalcX005[0] > 0)
                    {
                        list[5] += 1;
                        UnityEngine.Debug.Log(_user.divisions.player[i].unique + "    リーダー：" + _user.divisions.player[i].LEADER.unique + "    軍事従事(" + _user.divisions.player[i].work.CalcX005[0] + ")");
                    }
                    else if (_user.divisions.player[i].work.CalcX006[0] > 0)
                    {
                        list[4] += 1;
                        UnityEngine.Debug.Log(_user.divisions.player[i].unique + "    リーダー：" + _user.divisions.player[i].LEADER.unique + "    医療従事(" + _user.divisions.player[i].work.CalcX006[0] + ")");

                    }
                }
            }
            return list;
        }

        /* 拠点による生産増加最大数 */
        public List<int> GetResourceAddCalc()
        {
            // 都市増加バフ
            List<int> list = DataSetDef.SetInitialize(DataSetDef.STR_BASEINFO_CATEGORY.Count, 0);

            for (int i = 0; i < DataSetDef.STR_BASEINFO_CATEGORY.Count; i++)
            {
                // Uses the rank and baseCountValue stored on each city entry; baseCountValue is
                // current only after DomesticDataUpdateDatas, which GetProduction runs first.
                list[i] = GetAddCalc(_user.forceData.domestic.city[i].rank, _user.forceData.domestic.city[i].baseCountValue, i);
            }
            return list;
        }

        /* 拠点による生産増加最大数  ランク引数指定 */
        public int GetAddCalc(int rank, int baseCountValue, int idx)
        {
            string str = "GetAddCalc()  １ターンの拠点生産増加量  " +
                (idx == (int)ENUM_BASEINFO_CATEGORY.農業 ? "農業" : "") +
                (idx == (int)ENUM_BASEINFO_CATEGORY.魔術 ? "魔術" : "") +
                (idx == (int)ENUM_BASEINFO_CATEGORY.工業 ? "工業" : "") +
                (idx == (int)ENUM_BASEINFO_CATEGORY.商業 ? "商業" : "") +
                (idx == (int)ENUM_BASEINFO_CATEGORY.軍事 ? "軍事" : "") +
                (idx == (int)ENUM_BASEINFO_CATEGORY.医療 ? "医療" : "");
            UnityEngine.Debug.Log(str);

            // Both tables are indexed by difficulty, then by category.
            int addBase = ExtraConstants.ADD_BASE[(int)_user.gameData.difficulty][idx];                     // 増加基本値
            int rankBounus = ExtraConstants.RANKBOUNUS_DOMESTIC[(int)_user.gameData.difficulty][idx];       // 内政ランクボーナス
            // Gain = addBase + rankBonus * rank + baseCountValue * COEFF_CITY, truncated once at
            // the end. For example, addBase 10, bonus 2, rank 3, baseCountValue 20 and coefficient
            // 0.5 give 10 + 6 + 10 = 26.
            int ans = (int)(((float)(addBase + rankBounus * rank)) + ((float)baseCountValue) * ExtraConstants.COEFF_CITY[(int)_user.gameData.difficulty][idx]);
            UnityEngine.Debug.Log(
                "拠点生産増加量(" +
                (idx == (int)ENUM_BASEINFO_CATEGORY.農業 ? "農業" : "") +
                (idx == (int)ENUM_BASEINFO_CATEGORY.魔術 ? "魔術" : "") +
                (idx == (int)ENUM_BASEINFO_CATEGORY.工業 ? "工業" : "") +
                (idx == (int)ENUM_BASEINFO_CATEGORY.商業 ? "商業" : "") +
                (idx == (int)ENUM_BASEINFO_CATEGORY.軍事 ? "軍事" : "") +
                (idx == (int)ENUM_BASEINFO_CATEGORY.医療 ? "医療" : "") +
                ") = 難度別基本増加量(" + addBase + ") + 内政ボーナス(" + rankBounus + ") * 内政ランク(" + rank + ") + 累計都市増加量(" + baseCountValue + ") * 都市生産係数(" + ExtraConstants.COEFF_CITY[(int)_user.gameData.difficulty][idx] + ")    = " + ans);

            return ans;
        }

        //  1ターンでの総生産ベース（曜日昼夜による倍率は入っていない）
        public List<int> GetProduction()
        {
            UnityEngine.Debug.Log("GetProduction()  １ターンでの総生産ベース（曜日昼夜による倍率は入っていない）");
            // 資源ごとの増加値
            List<int> list = DataSetDef.SetInitialize(DataSetDef.STR_BASEINFO_CATEGORY.Count, 0);


            // Refreshing domestic data first makes the baseCountValue read by GetResourceAddCalc
            // current; the skill step then recomputes every led division.
            DomesticDataUpdateDatas(_user.forceData.domestic);

            // 拠点増加計算
            List<int> baseAdd = GetResourceAddCalc();

            // 内政スキル計算
            List<int> skillResult = InternalSkillExecCalc();


            // 資源ごとに計算
            for (int i = 0; i < _user.forceData.resource.Count; i++)
            {
                // The loop runs over resource.Count, so the result, base-gain and skill lists must
                // all hold at least that many entries.
                list[i] = baseAdd[i] + skillResult[i];
                // 資源ごとに上限下限つける事も出来る。

                if (i >= (int)ENUM_FORCE_RESOURCE.軍備)
                {
                    // Categories from 軍備 upward are clamped into [MIN_BATTLESKILLWORK_X,
                    // MAX_RESOURCEDATA_NOW999]; lower ones have no bound and turn negative if
                    // their sum is negative.
                    list[i] = Math.Min(MAX_RESOURCEDATA_NOW999, Math.Max(MIN_BATTLESKILLWORK_X, list[i]));
                }

                UnityEngine.Debug.Log(
                    (i == (int)ENUM_FORCE_RESOURCE.食料 ? "農業" : "") +
                    (i == (int)ENUM_FORCE_RESOURCE.魔力 ? "魔術" : "") +
                    (i == (int)ENUM_FORCE_RESOURCE.資材 ? "工業" : "") +
                    (i == (int)ENUM_FORCE_RESOURCE.資金 ? "商業" : "") +
                    (i == (int)ENUM_FORCE_RESOURCE.軍備 ? "軍事" : "") +
                    (i == (int)ENUM_FORCE_RESOURCE.医療 ? "医療" : "") +
                    " = 拠点生産増加量(" + baseAdd[i] + ") + 内政スキル生産量(" + skillResult[i] + ")  = " + list[i]);
            }

            return list;
        }

        //  turn end
        public void TurnEndProc()
        {
            // ターン終了時の処理
            // フォース毎の資源計算をする

            List<int> result = GetProduction();
            // add receives the unscaled production for all six resources, overwriting the previous
            // value.
            _user.forceData.resource[0].add = result[0];
            _user.forceData.resource[1].add = result[1];
            _user.forceData.resource[2].add = result[2];
            _user.forceData.resource[3].add = result[3];
            _user.forceData.resource[5].add = result[5];
            _user.forceData.resource[4].add = result[4];

            // 曜日補正倍率
            double[] time = _user.gameData.GetTime;
            // The weekday rate is looked up with the two game-time components, truncated to int
            // indices into WEEK_RATE.
            int rate = ExtraConstants.WEEK_RATE[(int)time[0]][(int)time[1]];

            // Only resources 0..3 are multiplied, and 4 and 5 keep the unscaled value. For
            // example, production 26 with rate 2 makes add 52 for resource 0.
            _user.forceData.resource[0].add *= rate;
            _user.forceData.resource[1].add *= rate;
            _user.forceData.resource[2].add *= rate;
            _user.forceData.resource[3].add *= rate;

            // forceData.resourceを加算
            _user.forceData.resource[0].now += _user.forceData.resource[0].add;
            // Only resources 0..3 are added to stock here; the add values of 4 and 5 are consumed
            // by TurnEndProcHpExp instead.
            _user.forceData.resource[1].now += _user.forceData.resource[1].add;
            _user.forceData.resource[2].now += _user.forceData.resource[2].add;
            _user.forceData.resource[3].now += _user.forceData.resource[3].add;

            // 怪我回復と傷病兵回復　ターン開始時に回復するように変更したため陣営回復は最後にした
            TurnEndProcHpExp();
        }
    
        //  陣営回復・敵回復・傷病兵回復
        public void TurnEndProcHpExp()
        {
            // Relies on resource[4].add and resource[5].add having been set this turn, as
            // TurnEndProc does. Both are passed without the weekday rate, and then enemies are
            // healed by the recovery object's own HealEnemy value.
            RecoveryFunction re = FunctionSet.Instance.recovery;
            re.HealExp(_user.forceData.resource[4].add, _user.forceData.resource[5].add); // マジックナンバー
            re.HealUnitEnemy(re.HealEnemy); // 敵回復
        }
    }
}
