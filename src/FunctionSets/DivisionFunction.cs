/*
 * Changes the player's and the enemy's division line-ups held in _user.divisions. Each division
 * has six slots in divs that hold a unit index, or -1 when the slot is empty, plus a leader slot
 * number. Unit moves go through RejectUnitDivision first, so a unit ends up in only one slot
 * before it is placed again. After slots change, SetLeaderIntegrity picks a new leader from the
 * first slot that is filled. A six-slot backup area, playerStor, saves a line-up with
 * StorTempDivs, writes it back with RestorTempDivs and clears it with ResetTempDivs. The per-turn
 * hooks count down enemy reinforcements, remove wiped-out divisions from the enabled maps and
 * restore their units, and heal divisions that are placed.
 */
using System.Linq;
using DataSet;
using UnityEngine;

namespace FunctionSets
{
    ///<summary>
    ///部隊関連の関数定義
    ///</summary>
    public class DivisionFunction : FunctionSetBase
    {
        /// <summary>
        /// Prompt texts are public instance fields rather than constants, so callers can replace
        /// them on each instance.
        /// </summary>
        public string ClearDivisionDialog = "師団を解散しますか？";

        public string ClearAllDivisionDialog =
            "全師団を解散しますか？";

        ///<summary>コンストラクタ</summary>
		public DivisionFunction() : base()
        {
        }

        ///<summary>規定挙動を設定</summary>
        public void SetDivisionTarget(int di)
        {
            // Cycles the target through 0, 1 and 2: 0 becomes 1, 2 becomes 3 and then 0.
            int n = _user.divisions.player[di].target;
            n++;
            n %= 3;
            _user.divisions.player[di].target = n;
        }

        ///<summary>規定挙動を設定</summary>
        public void AllDivisionTarget(int ix)
        {
            // Only divisions with a leader, that is leader != -1, are changed; empty divisions
            // keep their target.
            for (int i = 0; i < _user.divisions.player.Count; i++)
            {
                DivisionData dv = _user.divisions.player[i];
                if (dv.leader != -1)
                {
                    dv.target = ix;
                }
            }
        }

        ///<summary>部隊の軍費とユニットの個数を算出する</summary>
        public int[] GetDivisionCost(DivisionData dv)
        {
            // Three buckets indexed by each unit's pay value. Units whose pay is outside 0 to 2
            // are skipped. For example, two pay-1 units with Payment(0) of 10 and 15 give n[1] =
            // 25.
            int[] n = new int[3];
            for (int i = 0; i < dv.unit.Count; i++)
            {
                if (
                    dv.CheckUnit(i)
                    && dv.unit[i].unitDatas.pay > -1
                    && dv.unit[i].unitDatas.pay < n.Length
                )
                {
                    n[dv.unit[i].unitDatas.pay] =
                        n[dv.unit[i].unitDatas.pay] + dv.unit[i].Payment(0);
                }
            }
            return n;
        }

        ///<summary>ユニットを全部隊から外す</summary>
        public void RejectUnitDivision(int fn)
        {
            for (int i = 0; i < _user.divisions.player.Count; i++)
            {
                DivisionData dv = _user.divisions.player[i];
                // Only the first six slots are checked. break stops at the first match in each
                // division, but every division is still scanned.
                for (int j = 0; j < 6; j++)
                {
                    if (dv.divs[j] == fn)
                    {
                        dv.RemovePlayerUnit(j);
                        break;
                    }
                }
            }
        }

        ///<summary>部隊の解散</summary>
        public void ClearDivision(DivisionData dv)
        {
            // The loop runs over dv.unit.Count, so that count decides how many slot indexes are
            // passed to RemovePlayerUnit.
            for (int i = 0; i < dv.unit.Count; i++)
            {
                dv.RemovePlayerUnit(i);
            }
        }

        public void ClearAllDivision()
        {
            // Reads UserDataSet.Save directly rather than _user. Only divisions that have a leader
            // and whose IsPositionEnable is false are disbanded.
            for (int i = 0; i < UserDataSet.Save.divisions.player.Count; i++)
            {
                DivisionData dv = UserDataSet.Save.divisions.player[i];
                if (dv.IsLeader && !dv.IsPositionEnable)
                {
                    ClearDivision(dv);
                }
            }
        }

        ///<summary>部隊を一時退避する待機section保存</summary>
        public void StorTempDivs(int n, int d)
        {
            DivisionData dv = _user.divisions.player[d];
            // Only the leader and the six slot values, which are plain ints, are saved into slot n
            // of playerStor; other division state is not.
            _user.divisions.playerStor[n].leader = dv.leader;
            for (int j = 0; j < 6; j++)
            {
                _user.divisions.playerStor[n].divs[j] = dv.divs[j];
            }

            Debug.Log(
                StringExtensions.Params(
                    "StorTempDivs({0}) = {1}:{2}:{3}:{4}:{5}:{6}",
                    n,
                    _user.divisions.playerStor[n].divs[0],
                    _user.divisions.playerStor[n].divs[1],
                    _user.divisions.playerStor[n].divs[2],
                    _user.divisions.playerStor[n].divs[3],
                    _user.divisions.playerStor[n].divs[4],
                    _user.divisions.playerStor[n].divs[5]
                )
            );
        }

        ///<summary>部隊を一時退避した待機sectionから部隊に読み込む</summary>
        public void RestorTempDivs(int n, int d)
        {
            DivisionData dv_restor = _user.divisions.player[d];
            // Restoring is skipped when the division's IsPositionEnable is true. The first pass
            // removes each stored unit that can stand by from every division, including this one.
            // The second pass places them, so a unit is never left in two slots.
            if (!dv_restor.IsPositionEnable)
            {
                int[] div_backup = new int[] { -1, -1, -1, -1, -1, -1 };
                for (int i = 0; i < 6; i++)
                {
                    int num = _user.divisions.playerStor[n].divs[i];
                    UnitData unit_find = _user.unitData.player.Find(
                        (UnitData a) => a.index == num
                    );
                    if (unit_find != null && unit_find.IsStandbyEnable)
                    {
                        RejectUnitDivision(num);
                        div_backup[i] = num;
                    }
                }
                for (int i = 0; i < 6; i++)
                {
                    if (div_backup[i] != -1)
                    {
                        UnitData unit_find = _user.unitData.player.Find(
                            (UnitData a) => a.index == div_backup[i]
                        );
                        // A unit is placed back only if it still passes the check and has release
                        // 1. Slots whose saved unit fails keep whatever the removals left there,
                        // and the leader is not restored here.
                        if (
                            unit_find != null
                            && unit_find.release == 1
                            && unit_find.IsStandbyEnable
                        )
                        {
                            dv_restor.divs[i] = div_backup[i];
                        }
                    }
                }
            }
        }

        ///<summary>一時退避した待機sectionから部隊に読み込み破棄</summary>
        public void ResetTempDivs(int n)
        {
            Debug.Log(StringExtensions.Field("ResetTempDivs", n));
            // Setting the leader and all six slots to -1 marks this backup slot as empty, the same
            // as an empty division.
            _user.divisions.playerStor[n].leader = -1;
            for (int i = 0; i < 6; i++)
            {
                _user.divisions.playerStor[n].divs[i] = -1;
            }
        }

        ///<summary>部隊隊長健全性</summary>
        public void SetLeaderIntegrity(DivisionData dv)
        {
            if (dv != null)
            {
                // Because slots hold either -1 or a non-negative unit index, a sum of -6 means all
                // six are empty, so the leader is cleared.
                if (
                    dv.divs[0]
                        + dv.divs[1]
                        + dv.divs[2]
                        + dv.divs[3]
                        + dv.divs[4]
                        + dv.divs[5] == -6
                )
                {
                    dv.leader = -1;
                }
                else
                {
                    if (dv.leader == -1)
                    {
                        // A division with no leader gets the first filled slot as leader and has
                        // its assist positions set. A leader whose slot was emptied is picked
                        // again, but without SetAssistUnitPosition.
                        dv.leader = LeaderFindSet(dv.divs.ToArray());
                        dv.SetAssistUnitPosition(dv.leader);
                    }
                    else
                    {
                        if (dv.divs[dv.leader] == -1)
                        {
                            dv.leader = LeaderFindSet(dv.divs.ToArray());
                        }
                    }
                }
            }
        }

        ///<summary>全部隊隊長健全性</summary>
        public void SetLeaderIntegrityAll()
        {
            for (int i = 0; i < _user.divisions.player.Count; i++)
            {
                SetLeaderIntegrity(_user.divisions.player[i]);
            }
        }

        ///<summary>最初に配置されている位置を隊長とする</summary>
        public int LeaderFindSet(int[] d)
        {
            // Returns the first filled slot among the first six, or -1 if all are empty. For {-1,
            // -1, 5, -1, -1, -1} it returns 2.
            int n = -1;
            for (int i = 0; i < 6; i++)
            {
                if (d[i] != -1)
                {
                    n = i;
                    break;
                }
            }
            return n;
        }

        #region GodViewDebug

        ///<summary>プレイヤー部隊編成</summary>
        public void AddPlayerDivision(DivisionDataSet dds)
        {
            for (int i = 0; i < _user.divisions.player.Count; i++)
            {
                // Fills only the first division where CheckUnit() returns 0, and sets its index to
                // its position in the list.
                if (_user.divisions.player[i].CheckUnit() == 0)
                {
                    _user.divisions.CreateDivisionDataTest(_user.divisions.player[i], dds);
                    _user.divisions.player[i].index = i;
                    break;
                }
            }
        }
        #endregion GodViewDebug

        ///<summary>プレイヤー部隊編成新</summary>
        public void SetUnitDivision(int fn, int td, int tn)
        {
            // Removing fn from every division before placing it keeps the unit from staying in its
            // old slot. If it was already in td, it is taken out and then put into slot tn.
            RejectUnitDivision(fn);
            _user.divisions.player[td].SetUnit(tn, fn);
        }

        ///<summary>プレイヤー部隊操作</summary>
        public void SetDivision(int fd, int fn, int td, int tn)
        {
            Debug.Log(StringExtensions.Params("fd={0} fn={1} td={2} tn={3}", fd, fn, td, tn));
            DivisionData fdv = _user.divisions.player[fd];
            DivisionData tdv = _user.divisions.player[td];
            // Both occupants are read before any removal, so the swap uses the original unit
            // indexes even after RemovePlayerUnit changes the slots.
            int fv = fdv.divs[fn];
            int tv = tdv.divs[tn];

            if (fd == td)
            {
                tdv.ExchangeUnit(fn, tn);
            }
            else
            {
                fdv.RemovePlayerUnit(fn);
                tdv.RemovePlayerUnit(tn);
                tdv.SetUnit(tn, fv);
                fdv.SetUnit(fn, tv);
            }
        }

        ///<summary>部隊の入れ替え</summary>
        public void ExchangeDivisions(int fd, int td)
        {
            DivisionData fdv = _user.divisions.player[fd];
            DivisionData tdv = _user.divisions.player[td];
            // The index fields are swapped along with the list positions, so each object keeps the
            // index it had for the position it now holds, as AddPlayerDivision assigns index from
            // list position.
            int ix = tdv.index;
            tdv.index = fdv.index;
            fdv.index = ix;
            _user.divisions.player[fd] = tdv;
            _user.divisions.player[td] = fdv;
        }

        ///<summary>プレイヤー部隊開放</summary>
        public void UnLockDivision(bool b)
        {
            Debug.Log("UnLockDivision = " + b);
            for (int i = 0; i < _user.divisions.player.Count; i++)
            {
                _user.divisions.player[i].enable = b;
            }
        }

        ///<summary>敵部隊開放</summary>
        public void UnLockDivisionEnemy(bool b)
        {
            for (int i = 0; i < _user.divisions.enemy.Count; i++)
            {
                _user.divisions.enemy[i].enable = b;
            }
        }

        ///<summary>プレイヤー部隊個別開放</summary>
        public void UnLockDivision(DivisionData d, bool b)
        {
            d.enable = b;
        }

        ///<summary>部隊のユニットの所属変更・除外</summary>
        public void RemoveUnit(UnitData ud)
        {
            // A null unit is ignored. release is set to 2 even when the unit belongs to no
            // division, that is when division < 0.
            if (ud != null)
            {
                if (ud.division >= 0)
                {
                    DivisionData dv = _user.divisions.player[ud.division];
                    if (dv != null)
                    {
                        dv.RemovePlayerUnit(ud.location);
                    }
                }
                ud.release = 2;
            }
        }

        ///<summary>部隊のターン終了処理</summary>
        public void OnTurnEndProc()
        {
            for (int i = 0; i < _user.divisions.enemy.Count; i++)
            {
                DivisionData dv = _user.divisions.enemy[i];
                // Reinforcements count down only for enemy divisions that are not on the map, and
                // stop at 0. Every enemy division is enabled again each turn.
                if (!dv.IsPosition && dv.reinforcements > 0)
                {
                    dv.reinforcements--;
                }
                dv.enable = true;
            }
        }

        ///<summary>全滅した部隊をマップから除去</summary>
        public void OnMapCheckProc()
        {
            // The list of enabled maps is fetched once and reused for both sides. A division with
            // no living units is removed from each of these maps.
            var _mapEnableList = _user.mapData.GetEnable();
            for (int i = 0; i < _user.divisions.player.Count; i++)
            {
                var div = _user.divisions.player[i];
                if (div.CheckAlive() == 0)
                {
                    for (int mapd = 0; mapd < _mapEnableList.Count; mapd++)
                    {
                        _mapEnableList[mapd].CorpsRemove(div);
                    }
                    // Player divisions that were wiped out have their units set by HP1All; enemy
                    // divisions are restored fully and their reinforcement countdown starts again
                    // from enemyDivision.reinforcements.
                    div.HP1All();
                }
            }
            for (int i = 0; i < _user.divisions.enemy.Count; i++)
            {
                var div = _user.divisions.enemy[i];
                if (div.CheckAlive() == 0)
                {
                    for (int mapd = 0; mapd < _mapEnableList.Count; mapd++)
                    {
                        _mapEnableList[mapd].CorpsRemove(div);
                    }
                    div.FullAll();
                    div.reinforcements = div.enemyDivision.reinforcements;
                }
            }
        }
        /// <summary>配置中部隊のターン回復</summary>
        public void TurnRecoveryForce()
        {
            for (int i = 0; i < _user.divisions.player.Count; i++)
            {
                // Only divisions whose position is above NONINDEX, that is placed on the map,
                // recover each turn.
                if (_user.divisions.player[i].position > DataSetDef.NONINDEX)
                {
                    _user.divisions.player[i].TurnRecoveryForce();
                }
            }
            for (int i = 0; i < _user.divisions.enemy.Count; i++)
            {
                if (_user.divisions.enemy[i].position > DataSetDef.NONINDEX)
                {
                    _user.divisions.enemy[i].TurnRecoveryForce();
                }
            }
        }

        ///<summary>プレイヤーユニットの戦闘用最大HPを解除</summary>
        public void ClearHPBattleMaxAll()
        {
            for (int i = 0; i < UserDataSet.Save.unitData.player.Count; i++)
            {
                UnitData unit = UserDataSet.Save.unitData.player[i];
                // Units with index at NONINDEX or below, or with release below 0, keep their
                // battle maximum HP.
                if (unit.index > DataSetDef.NONINDEX && unit.release > -1)
                {
                    unit.hp.ClearBattleMax();
                }
            }
        }
    }
}
