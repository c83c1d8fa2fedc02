/*
 * Holds one unit's list of skills and does everything that works on that list: adding and removing
 * skills, counting down turn-limited ones, selecting subsets by timing, mode, hierarchy, id or
 * name, and running them. Most of the battle entry points share one shape: they filter `skill`
 * into a temporary SkillsControl and hand it to BattleSkillExecCalc, which sorts by hierarchy,
 * binds each skill to its context with setBase, runs execCalac and gathers the returned log lines.
 * The same class also computes a unit's status in three phases, in this order: StatusExecCalc for
 * the standing status, Status2ExecCalc for position and leader factors, and Status3ExecCalc for
 * day/night, loyalty and encounter adjustments. These phases read and write `ud.work`, `ud.status`
 * and `ud.statusBase`. The skills they read are the ones held in this list.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using UnityEngine;
using CDBG = CDebug;

namespace SkillConfig
{
    /// <summary>
    /// Serialised as a data contract; only members marked DataMember, here just `skill`, take part,
    /// while SkillCount is explicitly excluded.
    /// </summary>
    [DataContract]
    public class SkillsControl : DataSetBase
    {
        /// <summary>
        /// The one list every method reads and changes; most methods index or enumerate it without
        /// a null check, so it must be non-null before any other call, which the parameterless
        /// constructor and Set guarantee.
        /// </summary>
        [DataMember]
        public List<SkillBase> skill = null;

        /// <summary>
        /// スキルブック初期化処理
        /// </summary>
        public SkillsControl()
        {
            // A fresh instance always starts with an empty list, so the temporary "wksc" instances
            // built throughout this class can have their list replaced or appended to straight
            // away.
            skill = new List<SkillBase>();
        }

        /// <summary>
        /// スキルブック作成処理
        /// </summary>
        public SkillsControl(SkillsControl dat)
        {
            // Set dereferences dat.skill, so passing null or an instance whose list is null throws
            // here.
            Set(dat);
        }

        /// <summary>
        /// Concrete private subclass used only by SkillIntegrate to wrap a skill through
        /// SkillBase.Set; its setInfo does nothing and its execCalac yields null, so running an
        /// integrated list adds no log lines.
        /// </summary>
        private class SkillBaseWork : SkillBase
        {
            public override void setInfo()
            {
            }

            /// <summary>
            /// Returning null is handled by every caller in this class, which checks for null
            /// before AddRange.
            /// </summary>
            public override List<string> execCalac()
            {
                return null;
            }

            public SkillBaseWork()
            {

            }

            /// <summary>
            /// Copy constructor; what is taken from sb is decided by SkillBase.Set.
            /// </summary>
            public SkillBaseWork(SkillBase sb)
            {
                Set(sb);
            }
        }

        /// <summary>
        /// コピー処理
        /// </summary>
        /// <param name="dat"></param>
        public void Set(SkillsControl dat)
        {
            // A new list is built, but the elements added are the same SkillBase objects as in
            // dat, so changes to a skill through either control are seen by both; only adding or
            // removing is independent.
            skill = new List<SkillBase>();
            // Order is kept, so indices in this control match those in dat right after the call.
            for (int i = 0; i < dat.skill.Count; i++)
            {
                skill.Add(dat.skill[i]);
            }
        }

        /// <summary>
        /// スキル群文字列辞書データの削除処理
        /// </summary>
        /// <param name="idx"></param>
        public void DelSkillsStrDic(int idx)
        {
            // The static dictionary is shared by all controls and keyed by a unit index; checking
            // first makes removal of an absent key a no-op.
            if (UserDataSet.skillsStrDic.ContainsKey(idx))
            {
                UserDataSet.skillsStrDic.Remove(idx);
            }
        }

        /// <summary>
        /// スキル群文字列辞書データの作成
        /// </summary>
        /// <param name="idx"></param>
        public void NewSkillsStrDic(int idx)
        {
            // Removing before Add avoids the duplicate-key exception Dictionary.Add throws, so the
            // call always leaves an empty list under idx.
            DelSkillsStrDic(idx);
            UserDataSet.skillsStrDic.Add(idx, new List<string>());
        }

        /// <summary>
        /// Convenience count; marked IgnoreDataMember so it is not written out alongside `skill`.
        /// </summary>
        [IgnoreDataMember]
        public int SkillCount { get { return skill.Count; } }

        /// <summary>
        /// 設定情報獲得処理
        /// </summary>
        /// <returns></returns>
        #region ■■■■ GetSkillBase() :SkillBaseを領域確保して取得 ■■■■
        public List<SkillSaveData> GetSkillBase()
        {
            // One SkillSaveData per skill, in list order, each filled by SetDataObject from the
            // matching skill.
            List<SkillSaveData> retlst = new List<SkillSaveData>();
            // The string dictionary entry is reset only when there is at least one skill, using
            // the first skill's unitFrom.index as the key; an empty list leaves the dictionary
            // untouched and returns an empty list.
            if (skill.Count > 0)
            {
                NewSkillsStrDic(skill[0].unitFrom.index);
            }
            for (int i = 0; i < skill.Count; i++)
            {
                // The new entry is always the last one, so retlst.Count - 1 addresses the element
                // just added.
                retlst.Add(new SkillSaveData());
                retlst[retlst.Count - 1].SetDataObject(skill[i]);
            }
            return retlst;
        }
        #endregion

        /// <summary>
        /// スキルタイプ群取得処理
        /// </summary>
        /// <returns></returns>
        public List<string> GetSkillType()
        {
            // Returns type names in list order, one per skill, duplicates included; an empty list
            // gives an empty result.
            List<string> retlst = new List<string>();
            for (int i = 0; i < skill.Count; i++)
            {
                retlst.Add(skill[i].GetTypeName());
            }
            return retlst;
        }

        /// <summary>
        /// スキルタイプ取得処理
        /// </summary>
        /// <param name="idx"></param>
        /// <returns></returns>
        public string GetSkillType(int idx)
        {
            // No bounds check; idx must be within 0..SkillCount-1.
            return skill[idx].GetTypeName();
        }

        /// <summary>
        /// スキル追加処理
        /// </summary>
        /// <param name="dat"></param>
        /// <param name="args"></param>
        public SkillBase AddSkill(SkillBase dat, params int[] args)
        {
            // A null skill adds nothing and null is returned, so callers can pass the result
            // straight on.
            if (dat != null)
            {
                // The optional ints overwrite fields in a fixed order: power, value, index,
                // dominion, count. A negative value means keep the skill's existing field.
                if (args != null)
                {
                    // Only lengths 1 to 5 apply overrides; zero arguments or more than five fall
                    // to default and add the skill unchanged.
                    switch (args.Length)
                    {
                        // Example: AddSkill(sb, 30) sets power to 30; AddSkill(sb, -1) keeps the
                        // current power and still adds the skill.
                        case 1: dat.power = (args[0] > -1) ? args[0] : dat.power; skill.Add(dat); break;
                        // Example: AddSkill(sb, -1, 12) leaves power as it was and sets value to
                        // 12.
                        case 2: dat.power = (args[0] > -1) ? args[0] : dat.power; dat.value = (args[1] > -1) ? args[1] : dat.value; skill.Add(dat); break;
                        case 3: dat.power = (args[0] > -1) ? args[0] : dat.power; dat.value = (args[1] > -1) ? args[1] : dat.value; dat.index = (args[2] > -1) ? args[2] : dat.index; skill.Add(dat); break;
                        // dominion is tested with >= 0 rather than > -1; for integers both keep
                        // every negative value out, so the rule matches the other fields.
                        case 4: dat.power = (args[0] > -1) ? args[0] : dat.power; dat.value = (args[1] > -1) ? args[1] : dat.value; dat.index = (args[2] > -1) ? args[2] : dat.index; dat.dominion = (args[3] >= 0) ? args[3] : dat.dominion; skill.Add(dat); break;
                        // Example: AddSkill(sb, 30, -1, 2, -1, 3) gives power 30, value unchanged,
                        // index 2, dominion unchanged, count 3.
                        case 5: dat.power = (args[0] > -1) ? args[0] : dat.power; dat.value = (args[1] > -1) ? args[1] : dat.value; dat.index = (args[2] > -1) ? args[2] : dat.index; dat.dominion = (args[3] >= 0) ? args[3] : dat.dominion; dat.count = (args[4] > -1) ? args[4] : dat.count; skill.Add(dat); break;
                        // Every branch appends to the end of the list, so the new skill is last
                        // until the next Sort.
                        default: skill.Add(dat); break;
                    }
                }
                else
                {
                    skill.Add(dat);
                }
            }
            return dat;
        }

        /// <summary>
        /// スキル比較追加処理(既存スキルより強い場合のみ置き換える)
        /// </summary>
        /// <param name="dat"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        public SkillBase AddSkillComp(SkillBase dat, params int[] args)
        {
            if (dat != null)
            {
                // Existing skills with the same id are what the new one is compared against.
                List<SkillBase> lst = GetSkill(dat.id);
                bool check = true;
                if (lst != null && lst.Count > 0)
                {
                    // The comparison uses the power and count the skill will have after AddSkill
                    // applies its overrides: args[0] for power and args[5] for count, falling back
                    // to the skill's own fields when negative. Both indices are read
                    // unconditionally once a match exists.
                    int sp = (args[0] > -1) ? args[0] : dat.power;
                    int sc = (args[5] > -1) ? args[5] : dat.count;
                    for (int i = 0; i < lst.Count; i++)
                    {
                        // An existing skill wins if it is stronger, or equally strong with at
                        // least as many remaining counts. Example: existing power 20 count 3
                        // against new power 20 count 3 blocks the add; new power 21 replaces it.
                        if (lst[i].power > sp || (lst[i].power == sp && lst[i].count >= sc))
                        {
                            check = false;
                            break;
                        }
                    }
                }
                // check stays true when nothing with this id is held, so the skill is added
                // without comparison.
                if (check)
                {
                    // All skills with the id are removed (each gets its Del call) before the new
                    // one is added, so at most the new instance remains for that id.
                    Del(dat.id);
                    AddSkill(dat, args);
                }
            }
            return dat;
        }

        /// <summary>
        /// スキルカウント調整
        /// </summary>
        public void RefreshCount()
        {
            // Runs after RoundEnd's countdown so that counts at or above CHECKCOUNT are snapped to
            // MAXCOUNT.
            for (int i = 0; i < skill.Count; i++)
            {
                // Any count at or above the CHECKCOUNT threshold is treated as the capped value;
                // lower counts are left as they are.
                if (skill[i].count >= SkillBase.CHECKCOUNT)
                {
                    skill[i].count = SkillBase.MAXCOUNT;
                }
            }
        }

        /// <summary>
        /// ターンカウント制スキル処理
        /// </summary>
        /// <param name="ud"></param>
        public void RoundEnd(DataSet.UnitData ud)
        {
            // CheckH106 runs first because it can zero H106 counts, which lets the decrement below
            // expire them in this same round.
            CheckH106();
            for (int i = 0; i < skill.Count; i++)
            {
                // Every skill is decremented once per round, including those whose counts are
                // about to be snapped by RefreshCount.
                Dec(i);
                // A skill whose count has fallen to MINCOUNT or below expires now.
                if (skill[i].count <= SkillBase.MINCOUNT)
                {
                    // Del(int) removes the element at i, shifting the rest down.
                    if (Del(i))
                    {
                        // Stepping i back makes the loop revisit the same index, which now holds
                        // the next skill; without it that skill would be skipped this round.
                        --i;
                    }
                }
            }
            // Snapping happens after expiry, so a capped skill is never removed in the same pass.
            RefreshCount();
        }

        /// <summary>
        /// スキルカウントダウン
        /// </summary>
        /// <param name="idx"></param>
        /// <returns></returns>
        public int Dec(int idx)
        {
            // Reads the skill once and decrements its count in place.
            SkillBase sb = skill[idx];
            // Pre-decrement, so the returned value is the new count: a count of 3 becomes 2 and 2
            // is returned.
            int cnt = --sb.count;
            return cnt;
        }

        /// <summary>
        /// スキルカウント取得
        /// </summary>
        /// <param name="idx"></param>
        /// <returns></returns>
        public int GetCount(int idx)
        {
            // No bounds check; idx must be a valid list index.
            return skill[idx].count;
        }

        /// <summary>
        /// 指定番目のスキルを削除
        /// </summary>
        /// <param name="idx"></param>
        /// <returns></returns>
        public bool Del(int idx)
        {
            // Returns false when the list is null or idx is past the end, so callers like RoundEnd
            // know whether the list shrank.
            bool ret = false;
            if (skill != null && idx < skill.Count)
            {
                // The skill's own Del runs before it leaves the list, giving it a chance to clean
                // up while still reachable.
                skill[idx].Del();
                // Removal shifts later elements down by one, which is why RoundEnd steps its index
                // back.
                skill.RemoveAt(idx);
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// 指定idのスキルを削除
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public bool Del(string id)
        {
            bool ret = false;
            if (skill != null)
            {
                // The matches are collected first so each can get its Del call before the list
                // changes.
                List<SkillBase> huntd = skill.FindAll(a => a.id == id);
                if (huntd != null && huntd.Count > 0)
                {
                    for (int i = 0; i < huntd.Count; i++)
                    {
                        huntd[i].Del();
                    }
                    // The removal predicate must match the FindAll predicate above exactly;
                    // otherwise skills could be removed without their Del call or vice versa.
                    skill.RemoveAll(a => a.id == id);
                    // True means at least one skill with the id was removed; no match leaves the
                    // list unchanged and returns false.
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// 指定idと指定倍率のスキルを削除
        /// </summary>
        /// <param name="id"></param>
        /// <param name="dom"></param>
        /// <returns></returns>
        public bool Del(string id, int dom)
        {
            bool ret = false;
            if (skill != null)
            {
                // Both the id and the dominion must match; skills with the same id but another
                // dominion stay.
                List<SkillBase> huntd = skill.FindAll(a => a.id == id && a.dominion == dom);
                if (huntd != null && huntd.Count > 0)
                {
                    for (int i = 0; i < huntd.Count; i++)
                    {
                        huntd[i].Del();
                    }
                    // Same predicate as the search, kept in step for the reason given in
                    // Del(string).
                    skill.RemoveAll(a => a.id == id && a.dominion == dom);
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// 指定ユニットidxと指定部隊idxのスキルを削除(divIdxは-1だと無視)
        /// </summary>
        /// <param name="unitIdx"></param>
        /// <param name="divIdx"></param>
        /// <returns></returns>
        public bool Del(int unitIdx, int divIdx)
        {
            bool ret = false;
            if (skill != null)
            {
                // divIdx of -1 or below drops the division condition and matches on unitIdx alone;
                // otherwise the skill must also have a non-null divFrom whose index is divIdx.
                List<SkillBase> huntd = (divIdx > -1) ? skill.FindAll(a => a.index == unitIdx && a.divFrom != null && a.divFrom.index == divIdx) : skill.FindAll(a => a.index == unitIdx);
                if (huntd != null && huntd.Count > 0)
                {
                    for (int i = 0; i < huntd.Count; i++)
                    {
                        huntd[i].Del();
                    }
                    // The RemoveAll branch mirrors the FindAll choice above so the removed set
                    // equals the set that got its Del call.
                    if (divIdx > -1)
                    {
                        skill.RemoveAll(a => a.index == unitIdx && a.divFrom != null && a.divFrom.index == divIdx);
                    }
                    else
                    {
                        skill.RemoveAll(a => a.index == unitIdx);
                    }
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// 指定idと指定idxを削除(domは-1だと無視)
        /// </summary>
        /// <param name="id"></param>
        /// <param name="unitIdx"></param>
        /// <param name="dom"></param>
        /// <returns></returns>
        public bool Del(string id, int unitIdx, int dom)
        {
            bool ret = false;
            if (skill != null)
            {
                // dom of -1 is a wildcard; any other negative dom never matches because both parts
                // of the dominion test are false, so nothing is removed.
                List<SkillBase> huntd = skill.FindAll(a =>
                {
                    if (a.id == id)
                    {
                        // Example: Del("X", 4, -1) removes every X on unit 4 whatever the
                        // dominion; Del("X", 4, 2) removes only X on unit 4 with dominion 2.
                        if (dom == -1 || (dom > -1 && a.dominion == dom))
                        {
                            return a.index == unitIdx;
                        }
                    }
                    return false;
                });
                if (huntd != null && huntd.Count > 0)
                {
                    for (int i = 0; i < huntd.Count; i++)
                    {
                        huntd[i].Del();
                    }
                    // Repeats the search predicate so the removed set equals the set whose Del was
                    // called.
                    skill.RemoveAll(a =>
                    {
                        if (a.id == id)
                        {
                            if (dom == -1 || (dom > -1 && a.dominion == dom))
                            {
                                return a.index == unitIdx;
                            }
                        }
                        return false;
                    });
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// 指定idxと指定domを削除(オムニバス専用)
        /// </summary>
        /// <param name="idx"></param>
        /// <param name="dom"></param>
        /// <returns></returns>
        public bool Del2(int idx, int dom)
        {
            bool ret = false;
            if (skill != null)
            {
                // Matches on index and dominion together, with no id condition, so every skill on
                // that index and dominion goes.
                List<SkillBase> huntd = skill.FindAll(a => a.index == idx && a.dominion == dom);
                if (huntd != null && huntd.Count > 0)
                {
                    for (int i = 0; i < huntd.Count; i++)
                    {
                        huntd[i].Del();
                    }
                    // Removed set equals the searched set; returns true only if at least one
                    // matched.
                    skill.RemoveAll(a => a.index == idx && a.dominion == dom);
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// 指定idxを削除(オムニバス専用)
        /// </summary>
        /// <param name="idx"></param>
        /// <returns></returns>
        public bool Del3(int idx)
        {
            bool ret = false;
            if (skill != null)
            {
                // Matches on index alone, regardless of id, dominion or division.
                List<SkillBase> huntd = skill.FindAll(a => a.index == idx);
                if (huntd != null && huntd.Count > 0)
                {
                    for (int i = 0; i < huntd.Count; i++)
                    {
                        huntd[i].Del();
                    }
                    skill.RemoveAll(a => a.index == idx);
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// 実行可能でないスキル群を削除する
        /// </summary>
        public void DelNotExecActive()
        {
            if (skill != null && skill.Count > 0)
            {
                // Skills currently marked not executable are gathered so each gets its Del call.
                List<SkillBase> huntd = skill.FindAll(a => !a.execActive);
                if (huntd != null && huntd.Count > 0)
                {
                    for (int i = 0; i < huntd.Count; i++)
                    {
                        huntd[i].Del();
                    }
                    // After this only skills with execActive set remain, which is what the
                    // execute-by-id paths rely on before running.
                    skill.RemoveAll(a => !a.execActive);
                }
            }
        }

        /// <summary>
        /// アシスト適用条件を満たしていないスキル群を削除する
        /// </summary>
        public void DelNoAssistActive(DataSet.DivisionData myDiv)
        {
            if (skill != null && skill.Count > 0)
            {
                int i = 0;
                // A while loop with manual indexing is used because the list shrinks inside the
                // loop; the index only advances when the current element stays.
                while (i < skill.Count)
                {
                    // The check runs with false as its first argument and the caller's division.
                    if (!skill[i].CheckAssistSkillExec(false, myDiv))
                    {
                        //アシスト成立条件を満たしてなければ
                        if (skill[i].id != "J021")
                        {
                            //リーダー探索は削除しない
                            skill.RemoveAt(i);
                        }
                        else
                        {
                            // The excluded id stays, so the index moves on past it.
                            ++i;
                        }
                    }
                    else
                    {
                        // The skill passes the check and stays.
                        ++i;
                    }
                }
            }
        }
        /// <summary>
        /// 威力が最大でないスキルを削除する
        /// </summary>
        public void DelAllNotMax()
        {
            if (skill != null && skill.Count > 1)
            {
                // Keeps exactly one skill, the one with the highest power; on a tie the earlier
                // one stays because the test is strictly greater.
                int max = skill[0].power;
                // The first two elements are compared repeatedly until one element remains: the
                // survivor is always at index 0.
                while (skill.Count > 1)
                {
                    // Example: powers [5, 9, 9, 3]: 9 beats 5 so index 0 goes ([9, 9, 3]); 9 does
                    // not beat 9 so index 1 goes ([9, 3]); then 3 goes, leaving [9].
                    if (skill[1].power > max)
                    {
                        max = skill[1].power;
                        skill.RemoveAt(0);
                    }
                    else
                    {
                        // Removed elements are dropped from the list directly, without the
                        // per-skill Del call the Del overloads make.
                        skill.RemoveAt(1);
                    }
                }
            }
        }

        /// <summary>
        /// 指定id、かつ指定数値以下を削除
        /// </summary>
        /// <param name="id"></param>
        /// <param name="pow"></param>
        /// <returns></returns>
        public bool DelPower(string id, int pow)
        {
            bool ret = false;
            if (skill != null)
            {
                // The bound is inclusive: with pow 10, skills of that id with power 10 or less are
                // removed, stronger ones stay.
                List<SkillBase> huntd = skill.FindAll(a => a.id == id && a.power <= pow);
                if (huntd != null && huntd.Count > 0)
                {
                    for (int i = 0; i < huntd.Count; i++)
                    {
                        huntd[i].Del();
                    }
                    skill.RemoveAll(a => a.id == id && a.power <= pow);
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// 指定idxのスキルを削除(J021、J022は削除処理を呼ばない)
        /// </summary>
        /// <param name="unitIdx"></param>
        /// <param name="divIdx"></param>
        /// <returns></returns>
        public bool DelExclusionJ022(int unitIdx, int divIdx)
        {
            bool ret = false;
            if (skill != null)
            {
                // Same selection as Del(int, int): division condition only when divIdx is -1 or
                // above.
                List<SkillBase> huntd = (divIdx > -1) ? skill.FindAll(a => a.index == unitIdx && a.divFrom != null && a.divFrom.index == divIdx) : skill.FindAll(a => a.index == unitIdx);
                // Only the collected list loses the two excluded ids, so they do not get their Del
                // call; the list itself is not touched here.
                huntd.RemoveAll(a => a.id == "J022" || a.id == "J021");
                // If the only matches were the two excluded ids, the list is empty here, nothing
                // is removed and false is returned.
                if (huntd != null && huntd.Count > 0)
                {
                    for (int i = 0; i < huntd.Count; i++)
                    {
                        huntd[i].Del();
                    }
                    // The removal below uses the full predicate, so skills with the two excluded
                    // ids on that unit also leave `skill`, just without their Del call.
                    if (divIdx > -1)
                    {
                        skill.RemoveAll(a => a.index == unitIdx && a.divFrom != null && a.divFrom.index == divIdx);
                    }
                    else
                    {
                        skill.RemoveAll(a => a.index == unitIdx);
                    }
                    ret = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// セーブロードデータ展開、作成処理
        /// </summary>
        /// <param name="idx"></param>
        /// <param name="dat"></param>
        public void LoadSet(int idx, SkillSaveData dat)
        {
            // Delegates restoring a save entry to the skill at idx, which must already exist; no
            // bounds check.
            skill[idx].LoadSet(dat);
        }

        /// <summary>
        /// ソート
        /// </summary>
        public void Sort()
        {
            // Ascending by the numeric value of hierarchy; List.Sort is not stable, so skills of
            // the same hierarchy may change relative order.
            skill.Sort((a, b) => (int)a.hierarchy - (int)b.hierarchy);
        }

        /// <summary>
        /// 同一ＩＤスキルを統合する
        /// </summary>
        public void Integrate()
        {
            // Replaces the list with the merged copy; afterwards the elements are SkillBaseWork
            // wrappers, not the original skill objects.
            skill = SkillIntegrate().skill;
        }

        /// <summary>
        /// 同一ＩＤスキルを統合する
        /// </summary>
        public SkillsControl SkillIntegrate()
        {
            //取得用スキル辞書
            SkillsControl getSkill = new SkillsControl();
            //スキル群の数分走査する
            for (int i = 0; i < skill.Count; i++)
            {
                SkillBase sb = null;
                // The first skill seen for each id is wrapped and added; later ones with that id
                // only change the kept wrapper's power. Item and ItemSkill modes are not merged.
                // Passive0 to Passive9 types add their power: 10 then 15 gives 25. Other types
                // keep whichever power has the larger absolute value: 20 then -30 gives -30, but
                // -30 then 20 keeps -30. The mode and type tested are those of the later skill,
                // not of the kept wrapper.
                if ((sb = getSkill.skill.Find(a => a.id == skill[i].id)) == null)
                {
                    //取得スキル辞書に登録されていない情報なら
                    getSkill.skill.Add(new SkillBaseWork(skill[i]));
                }
                else
                {
                    //アイテムスキル以外の情報なら
                    if (skill[i].mode != SkillBase.SkillMode.Item && skill[i].mode != SkillBase.SkillMode.ItemSkill)
                    {
                        //パッシブスキルにのみに限る
                        if (skill[i].type == SkillBase.SkillType.Passive0 || skill[i].type == SkillBase.SkillType.Passive1 || skill[i].type == SkillBase.SkillType.Passive2 || skill[i].type == SkillBase.SkillType.Passive3 || skill[i].type == SkillBase.SkillType.Passive4 || skill[i].type == SkillBase.SkillType.Passive5 || skill[i].type == SkillBase.SkillType.Passive6 || skill[i].type == SkillBase.SkillType.Passive7 || skill[i].type == SkillBase.SkillType.Passive8 || skill[i].type == SkillBase.SkillType.Passive9)
                        {
                            //同一idスキルは威力を足し上げていく
                            sb.power = sb.power + skill[i].power;
                        }
                        else if (Mathf.Abs(sb.power) < Mathf.Abs(skill[i].power))
                        {
                            //攻撃スキル等は従来通り
                            //絶対値がデカイやつを残す
                            sb.power = skill[i].power;
                        }
                    }
                }
            }
            // The merged list is sorted by hierarchy before being returned, so Integrate leaves
            // `skill` in hierarchy order.
            getSkill.Sort();
            return getSkill;
        }

        /// <summary>
        /// スキル獲得処理
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public List<SkillBase> GetSkill(string id)
        {
            // Returns a new empty list regardless of id.
            return new List<SkillBase>();
        }

        /// <summary>
        /// スキル獲得処理(完全一致)
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public List<SkillBase> GetSkill(List<string> id)
        {
            // Keeps every skill for which the NTCheckStr extension, given this skill's id and the
            // list, returns a non-empty string.
            return skill.FindAll(a => a.id.NTCheckStr(id) != "");
        }

        /// <summary>
        /// 称号スキル処理
        /// </summary>
        public List<string> TitleSkillExecCalc(DataSet.UnitData ud)
        {
            //非実行タイプ用ログ
            List<string> nonExecLog = new List<string>();
            // Only Title-mode skills run here, in list order; their log lines are gathered in that
            // order.
            for (int i = 0; i < skill.Count; i++)
            {
                if (skill[i].mode == SkillBase.SkillMode.Title)
                {
                    // No setBase call precedes execCalac here, so the skills run with whatever
                    // context they were last given.
                    List<string> los = skill[i].execCalac();
                    if (los != null && los.Count > 0)
                    {
                        nonExecLog.AddRange(los);
                    }
                }
            }
            return nonExecLog;
        }

        /// <summary>
        /// アイテムスキル処理
        /// </summary>
        public List<string> ItemSkillExecCalc(DataSet.UnitData ud)
        {
            //非実行タイプ用ログ
            List<string> nonExecLog = new List<string>();
            // Item status is cleared first so the item skills below accumulate from zero; without
            // it values from the previous calculation would add up.
            ud.work.ClearItemStatus();
            for (int i = 0; i < skill.Count; i++)
            {
                // Only Item mode runs; ItemSkill mode is not included.
                if (skill[i].mode == SkillBase.SkillMode.Item)
                {
                    List<string> los = skill[i].execCalac();
                    if (los != null && los.Count > 0)
                    {
                        nonExecLog.AddRange(los);
                    }
                }
            }
            return nonExecLog;
        }

        #region 基礎ステータス値計算処理
        /*======================================================================*/
        //  基礎ステータス値の計算                                           FUNC-SC100
        //
        //  概要ステータス値の計算処理
        //
        //  ステータス基本値＝ステータス基本値×強化係数×バランス係数[133]＋強化定数
        /*======================================================================*/
        private void CalcStatusBase(DataSet.UnitData ud, DataSet.AbilityData ad)
        {
            // All logging in these helpers is guarded by debugLevel above 1, so it costs nothing
            // at lower levels.
            if (CoreSystem.GameDatas.debugLevel > 1)
            {
                CDBG.Logx(CDEnum.DATASET, "CalcStatusBase()  ステータス基本値＝ステータス基本値×強化係数×バランス係数[133]＋強化定数　　※現在バランス係数は100");
            }
            // Two percentage-style factors are multiplied in, hence the 10000 divisor. Example:
            // POW 120, strengthMagnitude.pow 100, CoeffBalance 100: 120*100*100/10000 = 120, plus
            // strength.pow 5 gives 125. The flat strength is added after the scaling, so it is not
            // affected by either factor.
            ad.pow = ud.unitDatas.POW * ud.strengthMagnitude.pow * ud.CoeffBalance / 10000 + ud.strength.pow;
            // Same formula for defence, with the def fields.
            ad.def = ud.unitDatas.DEF * ud.strengthMagnitude.def * ud.CoeffBalance / 10000 + ud.strength.def;
            // Same formula for speed, with the spd fields.
            ad.spd = ud.unitDatas.SPD * ud.strengthMagnitude.spd * ud.CoeffBalance / 10000 + ud.strength.spd;
            // Same formula for wisdom, with the wis fields.
            ad.wis = ud.unitDatas.WIS * ud.strengthMagnitude.wis * ud.CoeffBalance / 10000 + ud.strength.wis;
            if (CoreSystem.GameDatas.debugLevel > 1)
            {
                CDBG.Logx(CDEnum.DATASET, "ad.pow = ベース攻撃(" + ud.unitDatas.POW + ") * 強化係数：攻撃(" + ud.strengthMagnitude.pow + ") * バランス係数(" + ud.CoeffBalance + ") / 10000 + 強化定数：攻撃(" + ud.strength.pow + ") = " + ad.pow);
                CDBG.Logx(CDEnum.DATASET, "ad.def = ベース攻撃(" + ud.unitDatas.DEF + ") * 強化係数：防御(" + ud.strengthMagnitude.def + ") * バランス係数(" + ud.CoeffBalance + ") / 10000 + 強化定数：防御(" + ud.strength.pow + ") = " + ad.def);
                CDBG.Logx(CDEnum.DATASET, "ad.spd = ベース攻撃(" + ud.unitDatas.SPD + ") * 強化係数：速度(" + ud.strengthMagnitude.spd + ") * バランス係数(" + ud.CoeffBalance + ") / 10000 + 強化定数：速度(" + ud.strength.pow + ") = " + ad.spd);
                CDBG.Logx(CDEnum.DATASET, "ad.wis = ベース攻撃(" + ud.unitDatas.WIS + ") * 強化係数：知力(" + ud.strengthMagnitude.wis + ") * バランス係数(" + ud.CoeffBalance + ") / 10000 + 強化定数：知力(" + ud.strength.pow + ") = " + ad.wis);
            }
        }
        #endregion
        #region 称号ステータス計算処理
        /*======================================================================*/
        //  称号ステータス計算：                                             FUNC-SC200
        /*======================================================================*/
        private void CalcStatusTitleSkill(DataSet.UnitData ud, DataSet.AbilityData ad)
        {
            // Running the Title skills here fills ud.work.status, which is read just below; the
            // returned log lines are not kept.
            TitleSkillExecCalc(ud);
            if (CoreSystem.GameDatas.debugLevel > 1)
            {
                CDBG.Logx(CDEnum.DATASET, "ステータス基本値：攻撃(" + ad.pow + ") + 称号増減値：攻撃(" + ud.work.status.pow + ")");
                CDBG.Logx(CDEnum.DATASET, "ステータス基本値：防御(" + ad.def + ") + 称号増減値：防御(" + ud.work.status.def + ")");
                CDBG.Logx(CDEnum.DATASET, "ステータス基本値：速度(" + ad.spd + ") + 称号増減値：速度(" + ud.work.status.spd + ")");
                CDBG.Logx(CDEnum.DATASET, "ステータス基本値：知力(" + ad.wis + ") + 称号増減値：知力(" + ud.work.status.wis + ")");
            }
            // Title values are added after the base values and before CalcStatusMagnitude in
            // StatusExecCalcBase, so they are scaled by experience and magnitude along with the
            // base.
            ad.pow += ud.work.status.pow;
            ad.def += ud.work.status.def;
            ad.spd += ud.work.status.spd;
            ad.wis += ud.work.status.wis;
            if (CoreSystem.GameDatas.debugLevel > 1)
            {
                CDBG.Logx(CDEnum.DATASET, "結果　ad.pow = " + ad.pow);
                CDBG.Logx(CDEnum.DATASET, "結果　ad.def = " + ad.def);
                CDBG.Logx(CDEnum.DATASET, "結果　ad.spd = " + ad.spd);
                CDBG.Logx(CDEnum.DATASET, "結果　ad.wis = " + ad.wis);
            }
        }
        #endregion
        #region 上限解放ボーナス値計算処理
        /*======================================================================*/
        //  上限解放ボーナス値計算処理：                                     FUNC-SC301
        /*======================================================================*/
        private void CalcStatusLimitBonus(DataSet.UnitData ud, DataSet.AbilityData ad)
        {
            if (CoreSystem.GameDatas.debugLevel > 1)
            {
                CDBG.Logx(CDEnum.DATASET, "CalcStatusLimitBonus()　上限解放ボーナス＝50÷（（√治療コスト）＋0.5）×(ランク%３)( ※ POWとDEF のみ)");
            }
            // The bonus falls as cost grows: cost 16 gives 50 / (4 + 0.5) ≈ 11.1.
            DOUBLE lsb = 50d / (((DOUBLE)ud.cost).Sqrt + 0.5);
            // rank % 3 gives 0, 1 or 2, so the bonus repeats every three ranks and is zero at
            // ranks divisible by three. Example: rank 5 multiplies 11.1 by 2 for ≈ 22.2.
            lsb *= ud.levelData.rank % 3;
            if (CoreSystem.GameDatas.debugLevel > 1)
            {
                CDBG.Logx(CDEnum.DATASET, "上限解放ボーナス = 50÷（√治療コスト(" + ud.cost + "）＋0.5）×(ランク%３)( ※ POWとDEF のみ) = " + lsb);
                CDBG.Logx(CDEnum.DATASET, "加算前　ad.pow = " + ad.pow + "    ad.def = " + ad.def);
            }
            // Truncated to int and added to power and defence only; 22.2 adds 22.
            ad.pow += (int)lsb;
            ad.def += (int)lsb;
            if (CoreSystem.GameDatas.debugLevel > 1)
            {
                CDBG.Logx(CDEnum.DATASET, "加算後　ad.pow = " + ad.pow + "    ad.def = " + ad.def);
            }
        }
        #endregion
        #region 忠誠度ボーナス値計算処理
        /*======================================================================*/
        //  忠誠度ボーナス値計算処理：                                       FUNC-SC302
        /*======================================================================*/
        private void CalcStatusValor(DataSet.UnitData ud, DataSet.AbilityData ad)
        {
            if (CoreSystem.GameDatas.debugLevel > 1)
            {
                CDBG.Logx(CDEnum.DATASET, "CalcStatusValor()　忠誠度ボーナス");
            }
            // Valor 25 is the neutral point: below it the bonus is negative. Example: valor 45,
            // cost 16: (45 - 25) / 2 / 4 = 2.5.
            DOUBLE lval = (DOUBLE)(ud.valor - 25d) / 2d / ((DOUBLE)ud.cost).Sqrt;
            // Computed the same way as lval; kept separately so the defence bonus can be passed as
            // its own argument.
            DOUBLE lvalDef = (DOUBLE)(ud.valor - 25d) / 2d / ((DOUBLE)ud.cost).Sqrt;
            if (CoreSystem.GameDatas.debugLevel > 1)
            {
                // The loyalty-based value is computed only for the log line and does not affect
                // the result.
                DOUBLE lloy = (DOUBLE)(ud.loyalty - 25d) / 2d / ((DOUBLE)ud.cost).Sqrt;
                CDBG.Logx(CDEnum.DATASET, "旧忠誠ボーナス = (忠誠値:" + ud.loyalty + " - 25) / 2 / √コスト(" + ud.cost + ") = " + lloy);
                CDBG.Logx(CDEnum.DATASET, "新忠誠ボーナス = (忠誠値:" + ud.valor + " - 25) / 2 / √コスト(" + ud.cost + ") = " + lval);
                CDBG.Logx(CDEnum.DATASET, "加算前　ad.pow = " + ad.pow + "    ad.def = " + ad.def);
            }
            // Truncated and added to power and defence only; 2.5 adds 2 to each, and the zeros
            // leave speed and wisdom alone.
            ad.Add((int)lval, (int)lvalDef, 0, 0);
            if (CoreSystem.GameDatas.debugLevel > 1)
            {
                CDBG.Logx(CDEnum.DATASET, "加算後　ad.pow = " + ad.pow + "    ad.def = " + ad.def);
            }
        }
        #endregion
        #region 母体評価ボーナス計算処理
        /*======================================================================*/
        //  母体評価ボーナス計算処理：                                       FUNC-SC303
        /*======================================================================*/
        private void CalcStatusMother(DataSet.UnitData ud, DataSet.AbilityData ad)
        {
            if (CoreSystem.GameDatas.debugLevel > 1)
            {
                CDBG.Logx(CDEnum.DATASET, "CalcStatusMother()　母体評価ボーナス");
            }
            // Only units with a parent above NONINDEX get the bonus; others are left unchanged.
            if (ud.parent > DataSetDef.NONINDEX)
            {
                if (CoreSystem.GameDatas.debugLevel > 1)
                {
                    CDBG.Logx(CDEnum.DATASET, "母体評価ボーナス = " + ud.motherBonus + "    知力のみ = " + ud.motherBonus / 2);
                    CDBG.Logx(CDEnum.DATASET, "加算前　ad.pow = " + ad.pow + "    ad.def = " + ad.def);
                }
                // Full bonus to power, defence and speed, half to wisdom: a motherBonus of 10 adds
                // 10, 10, 10 and 5.
                ad.Add(ud.motherBonus, ud.motherBonus, ud.motherBonus, ud.motherBonus / 2);
                if (CoreSystem.GameDatas.debugLevel > 1)
                {
                    CDBG.Logx(CDEnum.DATASET, "加算後　ad.pow = " + ad.pow + "    ad.def = " + ad.def);
                }
            }
        }
        #endregion
        #region 一般ステータス計算処理
        /*======================================================================*/
        //  一般ステータス計算                                               FUNC-SC400
        /*======================================================================*/
        private void CalcStatusMagnitude(DataSet.UnitData ud, DataSet.AbilityData ad)
        {
            if (CoreSystem.GameDatas.debugLevel > 1)
            {
                CDBG.Logx(CDEnum.DATASET, "CalcStatusMagnitude()　常設ステータス１＝（（総合基本値＋(総合基本値×√exp÷500))＋（√exp÷25））×倍率値");
                CDBG.Logx(CDEnum.DATASET, "総合基本値(" + ad.pow + ", " + ad.def + ", " + ad.spd + ", " + ad.wis + ")");
            }
            // Snapshot of the pre-scaling values, added back after the experience terms so the
            // base is counted once in full.
            DataSet.AbilityData tmad = new DataSet.AbilityData(ad);
            //1レベルあたりに変化する経験値が増加に伴い減少するように経験値の平方根で計算
            DOUBLE srt_exp = ((DOUBLE)ud.levelData.exp).Sqrt;
            if (CoreSystem.GameDatas.debugLevel > 1)
            {
                CDBG.Logx(CDEnum.DATASET, "√exp(" + ud.levelData.exp + ")÷500 = " + (srt_exp / 500d));
                CDBG.Logx(CDEnum.DATASET, "乗算前　ad(" + ad.pow + ", " + ad.def + ", " + ad.spd + ", " + ad.wis + ")");
            }
            // Scales the current values by √exp / 1000. Example: pow 200, exp 10000: √exp is 100,
            // so pow becomes about 20.
            ad.Mul(srt_exp / 1000);
            if (CoreSystem.GameDatas.debugLevel > 1)
            {
                CDBG.Logx(CDEnum.DATASET, "乗算後　ad(" + ad.pow + ", " + ad.def + ", " + ad.spd + ", " + ad.wis + ")");
                CDBG.Logx(CDEnum.DATASET, "√exp(" + ud.levelData.exp + ")÷25 = " + (srt_exp / 25));
                CDBG.Logx(CDEnum.DATASET, "加算前　ad(" + ad.pow + ", " + ad.def + ", " + ad.spd + ", " + ad.wis + ")");
            }
            // Adds a flat √exp / 50, truncated: with √exp 100 that is 2, so pow becomes about 22.
            ad.Add((int)(srt_exp / 50));
            if (CoreSystem.GameDatas.debugLevel > 1)
            {
                CDBG.Logx(CDEnum.DATASET, "加算後　ad(" + ad.pow + ", " + ad.def + ", " + ad.spd + ", " + ad.wis + ")");
                CDBG.Logx(CDEnum.DATASET, "最初の総合基本値を加算する　総合基本値(" + tmad.pow + ", " + tmad.def + ", " + tmad.spd + ", " + tmad.wis + ")");
            }
            // Adding the snapshot gives base + base·√exp/1000 + √exp/50: about 222 in the running
            // example.
            ad.Add(tmad);
            if (CoreSystem.GameDatas.debugLevel > 1)
            {
                CDBG.Logx(CDEnum.DATASET, "加算後　ad(" + ad.pow + ", " + ad.def + ", " + ad.spd + ", " + ad.wis + ")");
                CDBG.Logx(CDEnum.DATASET, "倍率値 = " + ud.magnitude + " / 100");
            }
            // Magnitude is a percentage: 150 turns 222 into about 333. How fractions are rounded
            // is decided by AbilityData.Mul.
            ad.Mul((DOUBLE)ud.magnitude / 100d);
            if (CoreSystem.GameDatas.debugLevel > 1)
            {
                CDBG.Logx(CDEnum.DATASET, "乗算後　ad(" + ad.pow + ", " + ad.def + ", " + ad.spd + ", " + ad.wis + ")");
            }
        }
        #endregion
        #region アイテムスキル計算処理
        //アイテムスキルステータス計算処理
        /*======================================================================*/
        //
        //  アイテムスキルステータス計算処理                                 FUNC-SC401
        //
        /*======================================================================*/
        private void CalcStatusItemSkill(DataSet.UnitData ud, DataSet.AbilityData ad)
        {
            if (CoreSystem.GameDatas.debugLevel > 1)
            {
                CDBG.Logx(CDEnum.DATASET, "CalcStatusItemSkill()　装備増減値  " + ud.unique);
            }
            // Fills ud.work.itemStatus from the Item-mode skills, starting from zero as
            // ItemSkillExecCalc clears it first.
            ItemSkillExecCalc(ud);
            if (CoreSystem.GameDatas.debugLevel > 1)
            {
                CDBG.Logx(CDEnum.DATASET, "装備増減値(" + ud.work.itemStatus.pow + ", " + ud.work.itemStatus.def + ", " + ud.work.itemStatus.spd + ", " + ud.work.itemStatus.wis + ")");
                CDBG.Logx(CDEnum.DATASET, "加算前　ad(" + ad.pow + ", " + ad.def + ", " + ad.spd + ", " + ad.wis + ")");
            }
            // Item values are added after magnitude scaling, so they stay flat and are not
            // multiplied.
            ad.Add(ud.work.itemStatus);
            if (CoreSystem.GameDatas.debugLevel > 1)
            {
                CDBG.Logx(CDEnum.DATASET, "加算後　ad(" + ad.pow + ", " + ad.def + ", " + ad.spd + ", " + ad.wis + ")");
            }
        }
        #endregion
        #region BSW計算処理
        /*======================================================================*/
        //  条件別常時適応スキル値の計算処理                                 FUNC-SC402
        /*======================================================================*/
        private void CalcLTribe(DataSet.UnitData ud, DataSet.AbilityData ad)
        {
            // Adds the first entry of the last pair in the work list through CalcStatusSkillAdd.
            CalcStatusSkillAdd(ad, ud.work.CalcLTribe);
        }

        private void CalcL030(DataSet.UnitData ud, DataSet.AbilityData ad)
        {
            // Same additive pattern, reading the CalcL030 work list.
            CalcStatusSkillAdd(ad, ud.work.CalcL030);
        }

        private void CalcLDivine(DataSet.UnitData ud, DataSet.AbilityData ad)
        {
            // Same additive pattern, reading the CalcLDivine work list.
            CalcStatusSkillAdd(ad, ud.work.CalcLDivine);
        }

        private void CalcL04Status(DataSet.UnitData ud, DataSet.AbilityData ad)
        {
            // Same additive pattern, reading the CalcL04Status work list.
            CalcStatusSkillAdd(ad, ud.work.CalcL04Status);
        }

        private void CalcM053(DataSet.UnitData ud, DataSet.AbilityData ad)
        {
            // Adds the first work value to power, defence and speed, and a quarter of it to
            // wisdom.
            CalcStatusSkillAddWisQuarter(ad, ud.work.CalcM053);
        }

        private void CalcNTribe(DataSet.UnitData ud, DataSet.AbilityData ad)
        {
            // Subtractive counterpart: the selected value is added with its sign flipped.
            CalcStatusSkillSub(ad, ud.work.CalcNTribe);
        }

        private void CalcN030(DataSet.UnitData ud, DataSet.AbilityData ad)
        {
            // Subtracts the value selected from the CalcN030 work list.
            CalcStatusSkillSub(ad, ud.work.CalcN030);
        }

        private void CalcNDivine(DataSet.UnitData ud, DataSet.AbilityData ad)
        {
            // Subtracts the value selected from the CalcNDivine work list.
            CalcStatusSkillSub(ad, ud.work.CalcNDivine);
        }

        private void CalcN03Status(DataSet.UnitData ud, DataSet.AbilityData ad)
        {
            // Subtracts the value selected from the CalcN03Status work list.
            CalcStatusSkillSub(ad, ud.work.CalcN03Status);
        }

        private void CalcL03Status(DataSet.DivisionData dd, DataSet.UnitData ud, DataSet.AbilityData ad)
        {
            // Applies only while at least the threshold number of the division's members pass
            // CheckAlive.
            if (dd.CheckAlive() >= DataSetDef.CHECK_BATTLESKILLWORK_CALCL03STATUS_MEMBER)
            {
                CalcStatusSkillAdd(ad, ud.work.CalcL03Status);
            }
        }

        private void CalcH10Status(DataSet.UnitData ud, DataSet.AbilityData ad)
        {
            // Subtracts the value selected from the CalcH10Status work list.
            CalcStatusSkillSub(ad, ud.work.CalcH10Status);
        }

        private void CalcM050(DataSet.DivisionData dd, DataSet.UnitData ud, DataSet.AbilityData ad)
        {
            // Uses the same threshold constant as CalcL03Status but compares with <=, so it
            // applies when the count is at or below the threshold.
            if (dd.CheckAlive() <= DataSetDef.CHECK_BATTLESKILLWORK_CALCL03STATUS_MEMBER)
            {
                CalcStatusSkillAdd(ad, ud.work.CalcM050);
            }
        }

        private void CalcM051(DataSet.DivisionData dd, DataSet.UnitData ud, DataSet.AbilityData ad)
        {
            // A two-entry list of 1s; only entry 0 is used as the multiplier, so it defaults to 1.
            List<DOUBLE> wkcoef = DataSetDef.SetInitialize<DOUBLE>(2, 1);
            // When DEATHALL is set, the multiplier stays 1.
            if (!dd.DEATHALL)
            {
                int wkdeath = dd.CheckDeath();
                // The coefficient grows with the death count: 1 + CalcM051[0] · deaths / RATE100.
                // The float cast makes the division fractional.
                wkcoef[0] += (float)ud.work.CalcM051[0] * wkdeath / DataSetDef.RATE100;
            }
            // Scales every stat by the coefficient; with no deaths it is 1 and nothing changes.
            ad.Mul(wkcoef[0]);
        }

        private void CalcM052(DataSet.DivisionData dd, DataSet.UnitData ud, DataSet.AbilityData ad)
        {
            List<DOUBLE> wkcoef = DataSetDef.SetInitialize<DOUBLE>(2, 1);
            if (!dd.DEATHALL)
            {
                int wkdeath = dd.CheckDeath();
                // Same death-count formula as CalcM051, driven by the CalcM052 work value.
                wkcoef[0] += (float)ud.work.CalcM052[0] * wkdeath / DataSetDef.RATE100;
            }
            ad.Mul(wkcoef[0]);
        }

        private void CalcMTribe(DataSet.UnitData ud, DataSet.AbilityData ad)
        {
            // Same additive pattern, reading the CalcMTribe work list.
            CalcStatusSkillAdd(ad, ud.work.CalcMTribe);
        }

        private void CalcCalcM030(DataSet.UnitData ud, DataSet.AbilityData ad)
        {
            // Same additive pattern, reading the CalcM030 work list.
            CalcStatusSkillAdd(ad, ud.work.CalcM030);
        }

        private void CalcM03Status(DataSet.UnitData ud, DataSet.AbilityData ad)
        {
            // Same additive pattern, reading the CalcM03Status work list.
            CalcStatusSkillAdd(ad, ud.work.CalcM03Status);
        }

        private void CalcMDivine(DataSet.UnitData ud, DataSet.AbilityData ad)
        {
            // Same additive pattern, reading the CalcMDivine work list.
            CalcStatusSkillAdd(ad, ud.work.CalcMDivine);
        }

        private void CalcH105(DataSet.UnitData ud, DataSet.AbilityData ad)
        {
            // RATE100, reduced by SUB_H105 when the CHECK_H105 flag is set.
            int wkh105 = ((ud.work.CHECK_H105) ? DataSetDef.RATE100 - DataSetDef.SUB_H105 : DataSetDef.RATE100);
            // The value is wrapped as a single pair so CalcStatusSkillAdd picks it as the amount
            // to add.
            CalcStatusSkillAdd(ad, new List<int> { wkh105, wkh105 });
        }

        private void CalcTCSTribe(DataSet.UnitData ud, DataSet.AbilityData ad)
        {
            // Same additive pattern, reading the CalcTCSTribe work list.
            CalcStatusSkillAdd(ad, ud.work.CalcTCSTribe);
        }

        private void CalcTCSStatusUp(DataSet.UnitData ud, DataSet.AbilityData ad)
        {
            // Same additive pattern, reading the CalcTCSStatusUp work list.
            CalcStatusSkillAdd(ad, ud.work.CalcTCSStatusUp);
        }

        private void CalcTCSStatusDown(DataSet.UnitData ud, DataSet.AbilityData ad)
        {
            // Subtracts the value selected from the CalcTCSStatusDown work list.
            CalcStatusSkillSub(ad, ud.work.CalcTCSStatusDown);
        }
        /*======================================================================*/
        //  昼夜補正値計演算処理
        /*======================================================================*/
        public void CalcDayNight(DataSet.UnitData ud)
        {
            // add1 is the bonus for the current period, sub1 the penalty from the other period's
            // value, and defDivisor 1 or 2 for defence.
            int add1 = 0, sub1 = 0, defDivisor = 0;
            // Day reads M060 as the bonus and M061 as the penalty; night swaps them.
            if (gameD.weekTime.Day)
            {
                add1 = ud.work.CalcM060[0];
                // The penalty is dropped when CalcM063[0] is above the MIN_BATTLESKILLWORK_M
                // floor.
                sub1 = (ud.work.CalcM063[0] > DataSetDef.MIN_BATTLESKILLWORK_M) ? 0 : ud.work.CalcM061[0];
                // Defence is halved in daytime only for a unit with the NIGHT flag whose
                // CalcM063[0] sits exactly at the floor.
                defDivisor = (ud.NIGHT && ud.work.CalcM063[0] == DataSetDef.MIN_BATTLESKILLWORK_M) ? 2 : 1;
            }
            else
            {
                add1 = ud.work.CalcM061[0];
                // Mirror of the daytime rule: CalcM062[0] above the floor cancels the penalty.
                sub1 = (ud.work.CalcM062[0] > DataSetDef.MIN_BATTLESKILLWORK_M) ? 0 : ud.work.CalcM060[0];
                // At night a unit without the NIGHT flag, with CalcM062[0] at the floor, has its
                // defence halved.
                defDivisor = (!ud.NIGHT && ud.work.CalcM062[0] == DataSetDef.MIN_BATTLESKILLWORK_M) ? 2 : 1;
            }
            // Applied as one percentage: M060 20 and M061 10 in daytime with no cancellation give
            // 100 + 20 - 10 = 110 percent.
            ud.status.MulPer(100 + add1 - sub1);
            ud.status.DivDef(defDivisor);
        }
        #endregion
        #region 再計算処理
        public void CalcM048(DataSet.UnitData ud)
        {
            // Presence is enough: any M048 skill, executable or not, forces wisdom to 1.
            if (GetSkillId("M048").Count > 0)
            {
                ud.status.wis = 1;
            }
        }
        #endregion
        #region スキル常時効果計算処理
        private void CalcStatusSkillAdd(DataSet.AbilityData ad, List<int> workSkill)
        {
            // Two-slot buffer filled pairwise from the work list.
            List<int> rt2 = DataSetDef.SetInitialize<int>(2, 0);
            // Reads two entries per pass, so after the loop rt2 holds the last pair. Example: {5,
            // 0, 8, 0} leaves rt2 = {8, 0}. An empty list leaves {0, 0}.
            for (int i = 0, cnt = 0; i < workSkill.Count; cnt = 0)
            {
                rt2[cnt++] = workSkill[i++];
                rt2[cnt] = workSkill[i++];
            }
            // Only the first value of the final pair is passed to the single-argument Add; the
            // second is read but not used.
            ad.Add(rt2[0]);
        }

        private void CalcStatusSkillAddWisQuarter(DataSet.AbilityData ad, List<int> workSkill)
        {
            // Wisdom gets a quarter with integer division: 10 gives 10, 10, 10 and 2.
            ad.Add(workSkill[0], workSkill[0], workSkill[0], workSkill[0] / 4);
        }

        private void CalcStatusSkillSub(DataSet.AbilityData ad, List<int> workSkill)
        {
            List<int> rt2 = DataSetDef.SetInitialize<int>(2, 0);
            // Same pairwise walk as CalcStatusSkillAdd, ending on the last pair.
            for (int i = 0, cnt = 0; i < workSkill.Count; cnt = 0)
            {
                rt2[cnt++] = workSkill[i++];
                rt2[cnt] = workSkill[i++];
            }
            // Negating before Add turns the same selection into a reduction.
            ad.Add(-rt2[0]);
        }
        #endregion
        /*======================================================================*/
        //  計算用バトルスキル適応処理
        /*======================================================================*/
        #region 計算用バトルスキル適応処理
        public void StatusExecCalcBase(DataSet.UnitData ud)
        {
            if (CoreSystem.GameDatas.debugLevel > 1)
            {
                CDBG.Logx(CDEnum.DATASET, "ステータス算出：" + ud.unique);
            }
            // Starts from zero and is filled step by step; the order of the steps below decides
            // which values are scaled.
            DataSet.AbilityData ad = new DataSet.AbilityData();
            // Work values are re-initialised before the passive skills run, so what they write
            // this time does not stack on the previous run.
            ud.work.Init2();
            // Passive skills run before any stat step so the work fields they set are in place for
            // the title and item steps.
            PassiveSkillExecCalc();
            CalcStatusBase(ud, ad);
            CalcStatusValor(ud, ad);
            CalcStatusMother(ud, ad);
            CalcStatusTitleSkill(ud, ad);
            // Magnitude comes after base, valor, mother and title, so all four are scaled by
            // experience and magnitude; item values come after and stay flat.
            CalcStatusMagnitude(ud, ad);
            CalcStatusItemSkill(ud, ad);
            //ステータスにセット
            ud.work.permanentStatus.Set(ad);
            ud.status.Set(ad);
            //上限チェック
            ud.status.Limit1All();
            // statusBase takes the limited values, so it matches status at the end of this phase.
            ud.statusBase.Set(ud.status);
            if (CoreSystem.GameDatas.debugLevel > 1)
            {
                CDBG.Logx(CDEnum.DATASET, "常設ステータス１ = (" + ud.status.pow + ", " + ud.status.def + ", " + ud.status.spd + ", " + ud.status.wis + ")");
            }
        }

        public void StatusExecCalc(DataSet.UnitData ud)
        {
            // First phase of BattleStatusExecCalc.
            StatusExecCalcBase(ud);
        }

        public void M050051052Calc(DataSet.UnitData ud)
        {
            // Adding 100 turns a percentage into a factor base when divided by 100: a work value
            // of 20 becomes 120, read as 1.2. Each call adds 100 again, so it must run once per
            // calculation.
            ud.work.CalcM051[0] += 100;
            ud.work.CalcM052[0] += 100;
        }

        public void Status1ExecCalcL04Status2(DataSet.UnitData ud)
        {
            // The whole adjustment is skipped when CHECK_H108 is set, as is the m046 term in
            // Status2ExecCalc.
            if (!ud.work.CHECK_H108)
            {
                DataSet.DivisionData pdd = ud.DIVISION;
                // The branch is chosen by the division's CalcM049, while the amount added uses the
                // unit's own CalcM046 and CalcM049.
                if (ud.DIVISION.work.CalcM049[0] > 0)
                {
                    // Each stat gets M046 + M049 added into the L04Status work list; wisdom gets a
                    // quarter. Example: 8 + 4 adds 12, 12, 12 and 3.
                    ud.work.CalcStatusPowVal(ud.work.CalcL04Status, DataSetDef.ENUM_STATUS.攻撃, DataSetDef.ENUM_SETPOWVAL.加算, ud.work.CalcM046[0] + ud.work.CalcM049[0], 0);
                    ud.work.CalcStatusPowVal(ud.work.CalcL04Status, DataSetDef.ENUM_STATUS.防御, DataSetDef.ENUM_SETPOWVAL.加算, ud.work.CalcM046[0] + ud.work.CalcM049[0], 0);
                    ud.work.CalcStatusPowVal(ud.work.CalcL04Status, DataSetDef.ENUM_STATUS.速度, DataSetDef.ENUM_SETPOWVAL.加算, ud.work.CalcM046[0] + ud.work.CalcM049[0], 0);
                    ud.work.CalcStatusPowVal(ud.work.CalcL04Status, DataSetDef.ENUM_STATUS.知力, DataSetDef.ENUM_SETPOWVAL.加算, (ud.work.CalcM046[0] + ud.work.CalcM049[0]) / 4, 0);
                    // Folds M049 into M046, so later readers of CalcM046 see the combined value.
                    ud.work.CalcM046[0] += ud.work.CalcM049[0];
                }
                else if (ud.work.enableTacticsSkill == 1)
                {
                    // Without the division condition, M046 alone is added, but only when
                    // enableTacticsSkill is 1.
                    ud.work.CalcStatusPowVal(ud.work.CalcL04Status, DataSetDef.ENUM_STATUS.攻撃, DataSetDef.ENUM_SETPOWVAL.加算, ud.work.CalcM046[0], 0);
                    ud.work.CalcStatusPowVal(ud.work.CalcL04Status, DataSetDef.ENUM_STATUS.防御, DataSetDef.ENUM_SETPOWVAL.加算, ud.work.CalcM046[0], 0);
                    ud.work.CalcStatusPowVal(ud.work.CalcL04Status, DataSetDef.ENUM_STATUS.速度, DataSetDef.ENUM_SETPOWVAL.加算, ud.work.CalcM046[0], 0);
                    ud.work.CalcStatusPowVal(ud.work.CalcL04Status, DataSetDef.ENUM_STATUS.知力, DataSetDef.ENUM_SETPOWVAL.加算, ud.work.CalcM046[0] / 4, 0);
                }
                // Entries 0, 2, 4 and 6 of the division's and the unit's L04Status lists are
                // summed and passed as the four Add arguments.
                ud.status.Add(pdd.work.CalcL04Status[0] + ud.work.CalcL04Status[0], pdd.work.CalcL04Status[2] + ud.work.CalcL04Status[2], pdd.work.CalcL04Status[4] + ud.work.CalcL04Status[4], pdd.work.CalcL04Status[6] + ud.work.CalcL04Status[6]);
            }
        }

        public void Status1ExecCalc(DataSet.DivisionData divFrom, DataSet.DivisionData divTo, DataSet.UnitData ud)
        {
            if (CoreSystem.GameDatas.debugLevel > 1)
            {
                CDBG.Logx(CDEnum.DATASET, "ステータス１算出：" + ud.unique);
            }
            // The L04 adjustment runs before the four status fields are written below.
            Status1ExecCalcL04Status2(ud);

            if (CoreSystem.GameDatas.debugLevel > 1)
            {
                Debug.Log("ud.status.pow = ud.POW(" + ud.POW + ") + 活性値(" + ud.work.CalcL1[0] + ") - 弱体(" + ud.work.CalcN1[0] + ") - 弱体：攻撃]" + ud.work.CalcN03Status[0] + ") + 布陣：攻撃(" + ud.work.CalcL03Status[0] + ") - 削減：攻撃(" + ud.work.CalcH10Status[0] + ")");
            }
            // Stat totals from executable equip skills, scaled below by CalcL050[0] / RATE100.
            DataSet.AbilityData csat = GetEquipStatusSkill();
            // Activation L1 and reduction N1 are shared by all stats. N03, L03 and H10 are read at
            // 0, 2, 4 and 6 for power, defence, speed and wisdom.
            ud.status.pow = ud.POW + ud.work.CalcL1[0] - ud.work.CalcN1[0] - ud.work.CalcN03Status[0] + ud.work.CalcL03Status[0] - ud.work.CalcH10Status[0] + csat.pow * ud.work.CalcL050[0] / DataSetDef.RATE100;
            if (CoreSystem.GameDatas.debugLevel > 1)
            {
                Debug.Log("ud.status.def = ud.DEF(" + ud.DEF + ") + 活性値(" + ud.work.CalcL1[0] + ") - 弱体(" + ud.work.CalcN1[0] + ") - 弱体：防御(" + ud.work.CalcN03Status[2] + ") + 布陣：防御(" + ud.work.CalcL03Status[2] + ") - 削減：防御(" + ud.work.CalcH10Status[2] + ")");
            }
            ud.status.def = ud.DEF + ud.work.CalcL1[0] - ud.work.CalcN1[0] - ud.work.CalcN03Status[2] + ud.work.CalcL03Status[2] - ud.work.CalcH10Status[2] + csat.def * ud.work.CalcL050[0] / DataSetDef.RATE100;
            if (CoreSystem.GameDatas.debugLevel > 1)
            {
                Debug.Log("ud.status.spd = ud.SPD(" + ud.SPD + ") + 活性値(" + ud.work.CalcL1[0] + ") - 弱体(" + ud.work.CalcN1[0] + ") - 弱体：速度(" + ud.work.CalcN03Status[4] + ") + 布陣：速度(" + ud.work.CalcL03Status[4] + ") - 削減：速度(" + ud.work.CalcH10Status[4] + ")");
            }
            ud.status.spd = ud.SPD + ud.work.CalcL1[0] - ud.work.CalcN1[0] - ud.work.CalcN03Status[4] + ud.work.CalcL03Status[4] - ud.work.CalcH10Status[4] + csat.spd * ud.work.CalcL050[0] / DataSetDef.RATE100;
            if (CoreSystem.GameDatas.debugLevel > 1)
            {
                Debug.Log("ud.status.wis = ud.WIS(" + ud.WIS + ") + 活性値(" + ud.work.CalcL1[0] + ") - 弱体(" + ud.work.CalcN1[0] + ") - 弱体：知力(" + ud.work.CalcN03Status[6] + ") + 布陣：知力(" + ud.work.CalcL03Status[6] + ") - 削減：知力(" + ud.work.CalcH10Status[6] + ")");
            }
            // Wisdom takes a quarter of L1 - N1, truncated: L1 10 and N1 2 give (int)(8 / 4f) = 2.
            ud.status.wis = ud.WIS + (int)((ud.work.CalcL1[0] - ud.work.CalcN1[0]) / 4f) - ud.work.CalcN03Status[6] + ud.work.CalcL03Status[6] - ud.work.CalcH10Status[6] + csat.wis * ud.work.CalcL050[0] / DataSetDef.RATE100;
        }

        /// <summary>
        /// 装備品スキルを元にしたステータスを獲得取得する
        /// </summary>
        /// <returns></returns>
        private DataSet.AbilityData GetEquipStatusSkill()
        {
            DataSet.AbilityData ret = new DataSet.AbilityData();
            //装備で増減するステータスの取得
            foreach (SkillBase sb in GetSkillEquip())
            {
                //スキルの該当を検索し該当項目に増減値を加算する
                switch (sb.id)
                {
                    // S001 to S004 add power to pow, def, spd and wis in that order; any other id
                    // is ignored.
                    case "S001": ret.pow += sb.power; break;
                    case "S002": ret.def += sb.power; break;
                    case "S003": ret.spd += sb.power; break;
                    case "S004": ret.wis += sb.power; break;
                }
            }
            return ret;
        }

        /// <summary>
        /// 母体補正値取得処理
        /// </summary>
        /// <param name="ud"></param>
        /// <returns></returns>
        private DOUBLE CalcMotherCoeff(DataSet.UnitData ud)
        {
            // 1 means no adjustment; it stays 1 unless a matching unit is found.
            DOUBLE ret = 1;
            string motherCode = DataSetDef.NULL;
            if (ud.parent > DataSetDef.NONINDEX)
            {
                //自分の母体の指定の取得
                for (int i0 = 0; i0 < userData.heroineData.Count; i0++)
                {
                    // The first heroine entry whose mother equals the unit's parent gives the unit
                    // id to search for.
                    if (ud.parent == userData.heroineData[i0].mother)
                    {
                        motherCode = userData.heroineData[i0].unitId;
                        break;
                    }
                }
                //あれば補正値を変更
                for (int mn = 0; mn < ud.DIVISION.unit.Count; mn++)
                {
                    // If that unit id is found among the division's units for which CheckUnit
                    // passes, the coefficient becomes 1.1; otherwise it stays 1.
                    if (ud.DIVISION.CheckUnit(mn) && ud.DIVISION.unit[mn].id == motherCode)
                    {
                        ret = 1.1;
                        break;
                    }
                }
            }
            return ret;
        }


        public void Status2ExecCalc(DataSet.DivisionData divFrom, DataSet.DivisionData divTo, DataSet.UnitData ud, List<DataSet.DivisionData> divAll)
        {
            if (CoreSystem.GameDatas.debugLevel > 1)
            {
                CDBG.Logx(CDEnum.DATASET, "ステータス２算出：" + ud.unique);
            }
            // Set when any enabled division passes CheckJ024; it forces the terrain factor to 1
            // below.
            bool bsw = false;
            //リーダー指揮スキル
            for (int i = 0; i < DataSetDef.BATTLECALC_BATTLEDIVISION_COUNT; i++)
            {
                // Only the first BATTLECALC_BATTLEDIVISION_COUNT entries are checked, so divAll
                // must have at least that many.
                if (divAll[i].ENABLE && divAll[i].CheckJ024())
                {
                    bsw = true;
                }
            }
            // Phase-one status and the L04 adjustment are applied before the factors are read.
            Status1ExecCalc(divFrom, divTo, ud);

            // After this, M051 and M052 read as 100-based percentages, so the divisions by 100
            // below yield factors.
            M050051052Calc(ud);
            // 背水補正         部隊内の生存割合
            DOUBLE m050 = (float)ud.work.CalcM050[0];
            // 報復補正         気絶人数割合
            DOUBLE m051 = (float)ud.work.CalcM051[0] / 100d;
            // 狂奔補正         死亡人数割合
            DOUBLE m052 = (float)ud.work.CalcM052[0] / 100d;
            // 加速進化補正     ターン数割合
            DOUBLE m053 = (float)ud.work.CalcM053[0] * (gameD.battleRound - gameD.battleCount + 1) / 100d + 1d;
            // 地形補正         自軍に有利（+20%）／不利（−20%）
            DOUBLE m054 = ((float)ud.GetGeographEffect(divFrom.CheckJ023()) / 100d);
            // 加護補正
            DOUBLE weekCorrection = (float)ud.GetWeekCorrection() / 100d;
            // 異常呪い補正
            DOUBLE curseCorrection = (float)ud.GetCurseCorrection() / 100d;
            // 戦術補正
            divFrom.work.TacticsStatusCalc();
            // One factor per stat, read at 0 to 3 for power, defence, speed and wisdom.
            List<DOUBLE> tacticsCorrection = divFrom.GetTacricsCorrection();
            // With bsw set, terrain no longer affects the result.
            m054 = bsw ? 1f : m054;
            // 異常回復回数(装備ｽｷﾙ)
            int m046 = (ud.work.CHECK_H108) ? 0 : ud.work.CalcM046[0];
            if (CoreSystem.GameDatas.debugLevel > 1)
            {
                CDBG.Logx(CDEnum.DATASET, ud.unique + ".CalcM1 = " + ud.work.CalcM1);
            }
            // Each command factor is (sum + 100) / 100: M1 10, m046 0, M048 0, M03Status[0] 5
            // gives 1.15 for power.
            DOUBLE cm031 = (float)(ud.work.CalcM1[0] + m046 + ud.work.CalcM048[0] + ud.work.CalcM03Status[0] + 100) / 100d;
            DOUBLE cm032 = (float)(ud.work.CalcM1[0] + m046 + ud.work.CalcM048[0] + ud.work.CalcM03Status[2] + 100) / 100d;
            DOUBLE cm033 = (float)(ud.work.CalcM1[0] + m046 + ud.work.CalcM048[0] + ud.work.CalcM03Status[4] + 100) / 100d;
            // The wisdom entry is multiplied by 4 here, undoing the quarter used when wisdom was
            // stored.
            DOUBLE cm034 = (float)(ud.work.CalcM1[0] + m046 + ud.work.CalcM048[0] + ud.work.CalcM03Status[6] * 4 + 100) / 100d;
            //MOTHER補正 　　　最大10％上昇
            DOUBLE cm035 = CalcMotherCoeff(ud);
            //戦術補正         個別
            DOUBLE wkm031 = m051 * m052 * m053 * cm031 * m054 * cm035 * weekCorrection * curseCorrection;
            // Each stat's factor is the product of all shared factors and its own command factor,
            // so a single zero factor zeroes that stat before the leader bonus.
            DOUBLE wkm032 = m051 * m052 * m053 * cm032 * m054 * cm035 * weekCorrection * curseCorrection;
            DOUBLE wkm033 = m051 * m052 * m053 * cm033 * m054 * cm035 * weekCorrection * curseCorrection;
            DOUBLE wkm034 = m051 * m052 * m053 * cm034 * m054 * cm035 * weekCorrection * curseCorrection;
            if (CoreSystem.GameDatas.debugLevel > 1)
            {
                CDBG.Logx(CDEnum.DATASET, "M050(背水補正) = " + m050 + "    M051(報復補正) = " + m051 + "    M052(狂奔補正) = " + m052 + "    M053(加速進化補正) = " + m053 + "    M031(指揮値:攻撃) = " + cm031 + "    M032(指揮値:防御) = " + cm032 + "    M033(指揮値:速度) = " + cm033 + "    M034(指揮値:知力) = " + cm034);
                CDBG.Logx(CDEnum.DATASET, "地形補正 = " + m054 + "   加護補正 = " + weekCorrection + "    異常呪い補正 = " + curseCorrection + "    戦術補正 = (" + tacticsCorrection[0] + ", " + tacticsCorrection[1] + ", " + tacticsCorrection[2] + ", " + tacticsCorrection[3] + ")");
            }
            DataSet.AbilityData leaderPolicyBonus = divFrom.GetLeaderPolicyBonus();
            DOUBLE leaderAlignmentBonusRate = (float)divFrom.GetLeaderAlignmentBonusRate(ud) / 100d;
            // Wisdom is computed like the other stats, using tactics entry 3 and wkm034.
            int linkWis = (int)((ud.WIS + m050) * leaderAlignmentBonusRate * tacticsCorrection[3] * wkm034) + leaderPolicyBonus.wis;
            // Only a quarter of the change is kept: WIS 100 and a computed 180 give 100 + 80 / 4 =
            // 120.
            linkWis = ud.WIS + (linkWis - ud.WIS) / 4;
            if (CoreSystem.GameDatas.debugLevel > 1)
            {
                CDBG.Logx(CDEnum.DATASET, "wkm031 = " + wkm031 + "    wkm032 = " + wkm032 + "    wkm033 = " + wkm033 + "    wkm034 = " + wkm034);
                CDBG.Logx(CDEnum.DATASET, "リーダー方針ボーナス = (" + leaderPolicyBonus.pow + ", " + leaderPolicyBonus.def + ", " + leaderPolicyBonus.spd + ", " + leaderPolicyBonus.wis + ")");
                CDBG.Logx(CDEnum.DATASET, "リーダー性格ボーナス倍率 = " + leaderAlignmentBonusRate);
                CDBG.Logx(CDEnum.DATASET, "ステータス計算");
                CDBG.Logx(CDEnum.DATASET, "攻撃 = (ud.POW + M050) * la * tacval[(int)DataSetDef.ENUM_STATUS.攻撃] * wkm031 + lp.pow");
                CDBG.Logx(CDEnum.DATASET, "攻撃 = (" + ud.POW + " + " + m050 + ") * " + leaderAlignmentBonusRate + " * " + tacticsCorrection[0] + " * " + wkm031 + " + " + leaderPolicyBonus.pow + "    = " + (int)((ud.POW + m050) * leaderAlignmentBonusRate * tacticsCorrection[0] * wkm031 + leaderPolicyBonus.pow));
                CDBG.Logx(CDEnum.DATASET, "防御 = (ud.DEF + M050) * la * tacval[(int)DataSetDef.ENUM_STATUS.防御] * wkm032 + lp.def");
                CDBG.Logx(CDEnum.DATASET, "防御 = (" + ud.DEF + " + " + m050 + ") * " + leaderAlignmentBonusRate + " * " + tacticsCorrection[1] + " * " + wkm032 + " + " + leaderPolicyBonus.def + "    = " + (int)((ud.DEF + m050) * leaderAlignmentBonusRate * tacticsCorrection[1] * wkm032 + leaderPolicyBonus.def));
                CDBG.Logx(CDEnum.DATASET, "速度 = (ud.SPD + M050) * la * tacval[(int)DataSetDef.ENUM_STATUS.速度] * wkm032 + lp.def");
                CDBG.Logx(CDEnum.DATASET, "速度 = (" + ud.SPD + " + " + m050 + ") * " + leaderAlignmentBonusRate + " * " + tacticsCorrection[2] + " * " + wkm033 + " + " + leaderPolicyBonus.spd + "    = " + (int)((ud.SPD + m050) * leaderAlignmentBonusRate * tacticsCorrection[2] * wkm033 + leaderPolicyBonus.spd));
                CDBG.Logx(CDEnum.DATASET, "知力 = ud.WIS - (((ud.WIS + M050_wis) * la * tacval[(int)DataSetDef.ENUM_STATUS.知力] * wkm034 + lp.wis) - ud.WIS) / 4");
                CDBG.Logx(CDEnum.DATASET, "知力 = (" + ud.WIS + " - (((" + ud.WIS + " + " + m050 + ") * " + leaderAlignmentBonusRate + " * " + tacticsCorrection[3] + " * " + wkm034 + " + " + leaderPolicyBonus.wis + ") - " + ud.WIS + ") / 4)    = " + linkWis);
            }
            // m050 is added to the stat before the factors, not multiplied in. Each stat is
            // truncated, then the leader policy bonus is added.
            ud.status.Set(
                (int)((ud.POW + m050) * leaderAlignmentBonusRate * tacticsCorrection[0] * wkm031 + leaderPolicyBonus.pow),
                (int)((ud.DEF + m050) * leaderAlignmentBonusRate * tacticsCorrection[1] * wkm032 + leaderPolicyBonus.def),
                (int)((ud.SPD + m050) * leaderAlignmentBonusRate * tacticsCorrection[2] * wkm033 + leaderPolicyBonus.spd),
                linkWis
            );
            if (CoreSystem.GameDatas.debugLevel > 1)
            {
                CDBG.Logx(CDEnum.DATASET, "計算後ステータス　(" + ud.status.pow + ", " + ud.status.def + ", " + ud.status.spd + ", " + ud.status.wis + ")");
            }
            // Final limit of phase two; phase three reads the limited values.
            ud.status.Limit1All();
            if (CoreSystem.GameDatas.debugLevel > 1)
            {
                CDBG.Logx(CDEnum.DATASET, "計算前ステータス　(" + ud.status.pow + ", " + ud.status.def + ", " + ud.status.spd + ", " + ud.status.wis + ")    下限１");
            }
        }

        public void Status3ExecCalc(DataSet.UnitData ud)
        {
            if (CoreSystem.GameDatas.debugLevel > 1)
            {
                CDBG.Logx(CDEnum.DATASET, "ステータス３算出：" + ud.unique);
            }

            //昼夜補正
            CalcDayNight(ud);

            //忠誠値が０の場合の弱体化
            if (ud.loyalty == 0)
            {
                if (CoreSystem.GameDatas.debugLevel > 1)
                {
                    CDBG.Logx(CDEnum.DATASET, "忠誠値 (loyalty) が 0 のとき、戦闘ペナルティーとして全ての能力値が半減する");
                    CDBG.Logx(CDEnum.DATASET, "計算前ステータス　(" + ud.status.pow + ", " + ud.status.def + ", " + ud.status.spd + ", " + ud.status.wis + ")");
                }
                // Only a loyalty of exactly 0 triggers halving; how odd values round is decided by
                // HalfAll.
                ud.status.HalfAll();
                if (CoreSystem.GameDatas.debugLevel > 1)
                {
                    CDBG.Logx(CDEnum.DATASET, "計算前ステータス　(" + ud.status.pow + ", " + ud.status.def + ", " + ud.status.spd + ", " + ud.status.wis + ")    下限１");
                }
            }

            //エンカウント用倍率
            if (ud.work.encMag > 1)
            {
                if (CoreSystem.GameDatas.debugLevel > 1)
                {
                    CDBG.Logx(CDEnum.DATASET, "エンカウント用倍率 = " + ud.work.encMag);
                    CDBG.Logx(CDEnum.DATASET, "計算前ステータス　(" + ud.status.pow + ", " + ud.status.def + ", " + ud.status.spd + ", " + ud.status.wis + ")");
                }
                // Encounter scaling is applied only when encMag is above 1.
                ud.status.EncMag(ud.work.encMag);
                if (CoreSystem.GameDatas.debugLevel > 1)
                {
                    CDBG.Logx(CDEnum.DATASET, "計算前ステータス　(" + ud.status.pow + ", " + ud.status.def + ", " + ud.status.spd + ", " + ud.status.wis + ")    下限１");
                }
            }

            // Runs after halving and scaling so a unit holding M048 ends with wisdom 1 whatever
            // came before.
            CalcM048(ud);


            // Limiting is the last stat change, so every path above passes through it.
            ud.status.Limit1All();
            if (CoreSystem.GameDatas.debugLevel > 1)
            {
                CDBG.Logx(CDEnum.DATASET, "ステータス３算出　最終ステータス　(" + ud.status.pow + ", " + ud.status.def + ", " + ud.status.spd + ", " + ud.status.wis + ")    下限１");
            }

            // Initiative is set from the finished status, so it must stay last.
            ud.SetInitiative();
        }

        public void BattleStatusExecCalc(DataSet.DivisionData divFrom, DataSet.DivisionData divTo, DataSet.UnitData ud, List<DataSet.DivisionData> divAll)
        {
            if (CoreSystem.GameDatas.debugLevel > 1)
            {
                CDBG.Logx(CDEnum.DATASET, "BattleStatusExecCalc    " + ud.unique);
            }
            //初期常設ステータスを算出
            StatusExecCalc(ud);
            //位置情報関連ステータスを算出
            Status2ExecCalc(divFrom, divTo, ud, divAll);
            //その他のステータスの算出
            Status3ExecCalc(ud);
        }
        #endregion
        /*======================================================================*/
        //  BSW実行可能なスキルを仕分けする
        /*======================================================================*/
        #region BSW実行可能スキル仕分け処理
        /// <summary>
        /// 全タイミングのスキル処理
        /// </summary>
        public void AllTimingSkillExecCalc(DataSet.DivisionData divFrom, List<DataSet.DivisionData> divTo, DataSet.UnitData unitFrom)
        {
            // Only skills whose timing is オール and whose type lies between Ability0 and Ability9 in
            // enum order are run.
            for (int i0 = 0; i0 < skill.Count; i0++)
            {
                //全タイミング確認
                if (skill[i0].timing == SkillBase.SkillTiming.オール)
                {
                    //アビリティスキルの場合
                    if (skill[i0].type >= SkillBase.SkillType.Ability0 && skill[i0].type <= SkillBase.SkillType.Ability9)
                    {
                        SkillBase wkSkillBase = skill[i0];
                        // The unit is its own single target; wkSkillBase is the same object as
                        // skill[i0], so setBase binds the skill that runs next.
                        wkSkillBase.setBase(divFrom, divTo, unitFrom, new List<DataSet.UnitData> { unitFrom });
                        // The log lines returned here are discarded.
                        skill[i0].execCalac();
                    }
                }
            }
        }

        /// <summary>
        /// 全タイミング　初期パッシブ処理
        /// </summary>
        /// <param name="divFrom"></param>
        /// <param name="divTo"></param>
        /// <param name="unitFrom"></param>
        public void AllTimingSkillExecCalcPrePassive(DataSet.DivisionData divFrom, List<DataSet.DivisionData> divTo, DataSet.UnitData unitFrom)
        {
            for (int i0 = 0; i0 < skill.Count; i0++)
            {
                //全タイミング確認
                if (skill[i0].type == SkillBase.SkillType.InitPassive && skill[i0].timing == SkillBase.SkillTiming.オール)
                {
                    SkillBase wkSkillBase = skill[i0];
                    wkSkillBase.setBase(divFrom, divTo, unitFrom, new List<DataSet.UnitData> { unitFrom });
                    skill[i0].execCalac();
                }
            }
        }

        /// <summary>
        /// 隊全員分　準備パッシブ処理
        /// </summary>
        /// <param name="divFrom"></param>
        /// <param name="divTo"></param>
        /// <param name="unitFrom"></param>
        public void AllTimingSkillExecCalcLegionPassive(DataSet.DivisionData divFrom, List<DataSet.DivisionData> divTo, DataSet.UnitData unitFrom)
        {
            // Logged on every call, regardless of debugLevel.
            Debug.Log("AllTimingSkillExecCalcLegionPassive : " + unitFrom.unique);
            for (int i0 = 0; i0 < skill.Count; i0++)
            {
                //準備パッシブ確認
                if (skill[i0].type == SkillBase.SkillType.LegionPassive0 && skill[i0].timing == SkillBase.SkillTiming.オール)
                {
                    Debug.Log("skill[" + i0 + "] = " + skill[i0].name);
                    SkillBase wkSkillBase = skill[i0];
                    wkSkillBase.setBase(divFrom, divTo, unitFrom, new List<DataSet.UnitData> { unitFrom });
                    skill[i0].execCalac();
                }
            }
        }

        /// <summary>
        /// 異常名リスト獲得処理
        /// </summary>
        /// <returns></returns>
        public List<int> GetAilment()
        {
            // One 0/1 flag per entry of STR_TAGAILMENT, in that list's order.
            List<int> ret = DataSetDef.SetInitialize<int>(DataSetDef.STR_TAGAILMENT.Count, (int)0);
            int wkfind;
            for (int i0 = 0; i0 < skill.Count; i0++)
            {
                // A held skill whose id is in the list sets its flag; holding it twice still gives
                // 1.
                if ((wkfind = DataSetDef.STR_TAGAILMENT.FindIndex(a => a == skill[i0].id)) > -1)
                {
                    ret[wkfind] = 1;
                }
            }
            return ret;
        }

        /// <summary>
        /// 異常名リスト獲得処理(IDを返す)
        /// </summary>
        /// <returns></returns>
        public List<string> GetAilmentID()
        {
            List<string> ret = new List<string>();
            for (int i0 = 0; i0 < skill.Count; i0++)
            {
                // Ids come out in skill-list order; a held ailment appears once for each skill
                // carrying it.
                if (DataSetDef.STR_TAGAILMENT.FindIndex(a => a == skill[i0].id) > -1)
                {
                    CDBG.Logx(CDEnum.DATASET, skill[i0].name + ".異常チェック：" + skill[i0].id);
                    ret.Add(skill[i0].id);
                }
            }
            return ret;
        }

        public void ChangeSkillType(SkillBase.SkillTiming checkTiming)
        {
        }

        /// <summary>
        /// 自動展開バトルスキル全適応
        /// </summary>
        public List<string> BattleSkillExecCalc(SkillsControl sc, DataSet.DivisionData fromDiv, List<DataSet.DivisionData> toDiv, DataSet.UnitData fromUnit, List<DataSet.UnitData> toUnit)
        {
            //非実行タイプ用ログ
            List<string> nonExecLog = new List<string>();
            // A null or empty control returns an empty log list, not null.
            if (sc != null && sc.skill.Count > 0)
            {
                // Sorting here reorders sc's own list; the filtered lists passed in by this class
                // are new lists from FindAll, so `skill` keeps its order.
                sc.Sort();
                for (int i = 0; i < sc.skill.Count; i++)
                {
                    // Every skill gets the same context before running, so execCalac sees the
                    // divisions and units passed in, which may be null.
                    sc.skill[i].setBase(fromDiv, toDiv, fromUnit, toUnit);
                    List<string> los = sc.skill[i].execCalac();
                    if (los != null && los.Count > 0)
                    {
                        nonExecLog.AddRange(los);
                    }
                }
            }
            return nonExecLog;
        }

        public List<string> BattleSkillExecCalcAssist(SkillsControl sc, DataSet.DivisionData fromDiv, DataSet.UnitData fromUnit, int fromDivLocate)
        {
            //非実行タイプ用ログ
            List<string> nonExecLog = new List<string>();
            // sc is dereferenced without a null check, unlike BattleSkillExecCalc.
            if (sc.skill.Count > 0)
            {
                sc.Sort();
                for (int i = 0; i < sc.skill.Count; i++)
                {
                    CDBG.Logx(CDEnum.DATASET, "アシストスキル実行処理    " + fromDiv.unique + "    " + fromUnit.unique + "    " + sc.skill[i].id);
                    // The source division is both origin and sole target, and its units are the
                    // target units.
                    sc.skill[i].setBase(fromDiv, new List<DataSet.DivisionData>() { fromDiv }, fromUnit, fromDiv.unit);
                    // Must run before btlCalc is read on the next line.
                    sc.skill[i].GetBattleCalcObj(null);
                    sc.skill[i].assistDiv = sc.skill[i].btlCalc.GetDivisionLocation(fromDiv);
                    // Stored before execCalac so the skill sees where the assist comes from.
                    sc.skill[i].assistUnit = fromDivLocate;
                    List<string> los = sc.skill[i].execCalac();
                    if (los != null && los.Count > 0)
                    {
                        nonExecLog.AddRange(los);
                    }
                }
            }
            return nonExecLog;
        }

        /// <summary>
        /// 戦闘計算時に使用される(実質一回限り)
        /// </summary>
        /// <param name="fromDiv"></param>
        /// <param name="toDiv"></param>
        /// <param name="fromUnit"></param>
        /// <returns></returns>
        public List<string> BattleCalcTimingSkillExecCalc(DataSet.DivisionData fromDiv, List<DataSet.DivisionData> toDiv, DataSet.UnitData fromUnit)
        {
            SkillsControl wksc = new SkillsControl();
            // Non-assist skills with 計算 timing, copied into a new list so sorting does not touch
            // `skill`.
            wksc.skill = skill.FindAll(a => a.mode != SkillBase.SkillMode.Assist && a.timing == SkillBase.SkillTiming.計算);
            return BattleSkillExecCalc(wksc, fromDiv, toDiv, fromUnit, null);
        }

        public List<int> GetPowerTotal(params string[] arg)
        {
            // One total per argument, in argument order.
            List<int> retlst = DataSetDef.SetInitialize<int>(arg.Length, 0);
            for (int i = 0; i < arg.Length; i++)
            {
                // Counts every skill with the id, executable or not. Example: ids ("A", "B") with
                // A powers 3 and 4 and no B give [7, 0].
                List<SkillBase> huntskill = skill.FindAll(a => a.id == arg[i]);
                for (int j = 0; j < huntskill.Count; j++)
                {
                    retlst[i] += huntskill[j].power;
                }
            }
            return retlst;
        }

        /// <summary>
        /// 全タイミング戦闘初期スキル適応
        /// </summary>
        public List<string> BattleInitSkillExecCalc(DataSet.UnitData fromUnit)
        {
            // Null target means no target filter.
            return BattleInitSkillExecCalc(fromUnit, null);
        }
        /// <summary>
        /// 全タイミング戦闘初期スキル適応
        /// </summary>
        public List<string> BattleInitSkillExecCalc(DataSet.UnitData fromUnit, string target)
        {
            SkillsControl wksc = new SkillsControl();
            // With a target, only skills whose target field equals it run; otherwise every
            // non-assist skill with 初期 timing.
            wksc.skill = (target != null) ? skill.FindAll(a => a.mode != SkillBase.SkillMode.Assist && a.timing == SkillBase.SkillTiming.初期 && a.target == target) : skill.FindAll(a => a.mode != SkillBase.SkillMode.Assist && a.timing == SkillBase.SkillTiming.初期);
            return BattleSkillExecCalc(wksc, fromUnit.DIVISION, null, fromUnit, null);
        }

        /// <summary>
        /// 全タイミング戦闘初期スキル適応
        /// </summary>
        public List<string> BattleInitSkillExecCalc2(DataSet.UnitData fromUnit)
        {
            // Null target means no target filter.
            return BattleInitSkillExecCalc2(fromUnit, null);
        }
        /// <summary>
        /// 全タイミング戦闘初期スキル適応２
        /// </summary>
        /// <param name="fromUnit"></param>
        /// <param name="target"></param>
        /// <returns></returns>
        public List<string> BattleInitSkillExecCalc2(DataSet.UnitData fromUnit, string target)
        {
            SkillsControl wksc = new SkillsControl();
            // Same selection as BattleInitSkillExecCalc, with 初期２ timing.
            wksc.skill = (target != null) ? skill.FindAll(a => a.mode != SkillBase.SkillMode.Assist && a.timing == SkillBase.SkillTiming.初期２ && a.target == target) : skill.FindAll(a => a.mode != SkillBase.SkillMode.Assist && a.timing == SkillBase.SkillTiming.初期２);
            return BattleSkillExecCalc(wksc, fromUnit.DIVISION, null, fromUnit, null);
        }

        /// <summary>
        /// パッシブのスキル実行処理
        /// </summary>
        public void PassiveSkillExecCalc()
        {
            SkillsControl wksc = new SkillsControl();
            // Non-assist skills with 計算 timing whose hierarchy is any of Passive0 to Passive9.
            wksc.skill = skill.FindAll(a => a.mode != SkillBase.SkillMode.Assist && a.timing == SkillBase.SkillTiming.計算 &&
                                                    ( a.hierarchy == SkillBase.SkillHierarchy.Passive0
                                                   || a.hierarchy == SkillBase.SkillHierarchy.Passive1
                                                   || a.hierarchy == SkillBase.SkillHierarchy.Passive2
                                                   || a.hierarchy == SkillBase.SkillHierarchy.Passive3
                                                   || a.hierarchy == SkillBase.SkillHierarchy.Passive4
                                                   || a.hierarchy == SkillBase.SkillHierarchy.Passive5
                                                   || a.hierarchy == SkillBase.SkillHierarchy.Passive6
                                                   || a.hierarchy == SkillBase.SkillHierarchy.Passive7
                                                   || a.hierarchy == SkillBase.SkillHierarchy.Passive8
                                                   || a.hierarchy == SkillBase.SkillHierarchy.Passive9
                                                    ));
            // Runs with every context null, so these skills work only from state they already
            // hold.
            wksc.BattleSkillExecCalc(wksc, null, null, null, null);
        }

        /// <summary>
        /// 開幕のスキル０処理
        /// </summary>
        public void BattleStartSkillExecCalc0(DataSet.DivisionData fromDiv, List<DataSet.DivisionData> toDiv, DataSet.UnitData fromUnit = null, List<DataSet.UnitData> toUnit = null)
        {
            SkillsControl wksc = new SkillsControl();
            // 開幕 and 開幕継続 timings at hierarchy Passive0 only; the optional unit arguments are not
            // passed on.
            wksc.skill = skill.FindAll(a => a.mode != SkillBase.SkillMode.Assist && (a.timing == SkillBase.SkillTiming.開幕 || a.timing == SkillBase.SkillTiming.開幕継続) && (a.hierarchy == SkillBase.SkillHierarchy.Passive0));
            wksc.BattleSkillExecCalc(wksc, fromDiv, toDiv, null, null);
        }

        /// <summary>
        /// 開幕のスキル１処理
        /// </summary>
        public void BattleStartSkillExecCalc1(DataSet.DivisionData fromDiv, List<DataSet.DivisionData> toDiv)
        {
            SkillsControl wksc = new SkillsControl();
            // Same selection at hierarchy Passive1.
            wksc.skill = skill.FindAll(a => a.mode != SkillBase.SkillMode.Assist && (a.timing == SkillBase.SkillTiming.開幕 || a.timing == SkillBase.SkillTiming.開幕継続) && (a.hierarchy == SkillBase.SkillHierarchy.Passive1));
            wksc.BattleSkillExecCalc(wksc, fromDiv, toDiv, null, null);
        }

        /// <summary>
        /// 開幕のスキル２処理
        /// </summary>
        public void BattleStartSkillExecCalc2(DataSet.DivisionData fromDiv, List<DataSet.DivisionData> toDiv)
        {
            SkillsControl wksc = new SkillsControl();
            // Same selection at hierarchy Passive2.
            wksc.skill = skill.FindAll(a => a.mode != SkillBase.SkillMode.Assist && (a.timing == SkillBase.SkillTiming.開幕 || a.timing == SkillBase.SkillTiming.開幕継続) && (a.hierarchy == SkillBase.SkillHierarchy.Passive2));
            wksc.BattleSkillExecCalc(wksc, fromDiv, toDiv, null, null);
        }

        /// <summary>
        /// 開幕のスキル処理
        /// </summary>
        public void BattleStartSkillExecCalc(DataSet.DivisionData fromDiv, List<DataSet.DivisionData> toDiv)
        {
            SkillsControl wksc = new SkillsControl();
            // Every hierarchy, but Title and Item modes are excluded as well as Assist.
            wksc.skill = skill.FindAll(a => a.mode != SkillBase.SkillMode.Assist && (a.timing == SkillBase.SkillTiming.開幕 || a.timing == SkillBase.SkillTiming.開幕継続) && (a.mode != SkillBase.SkillMode.Title && a.mode != SkillBase.SkillMode.Item));
            wksc.BattleSkillExecCalc(wksc, fromDiv, toDiv, null, null);
        }

        public List<SkillBase> GetBattleUnitSkill()
        {
            ChangeSkillType(SkillBase.SkillTiming.ラウンド);
            // Exact matches on ラウンド or ラウンド継続 timing.
            return skill.FindAll(a => a.mode != SkillBase.SkillMode.Assist && (a.timing == SkillBase.SkillTiming.ラウンド || a.timing == SkillBase.SkillTiming.ラウンド継続));
        }

        /// <summary>
        /// ラウンド毎の行動処理
        /// </summary>
        public List<string> BattleUnitSkillExecCalc(DataSet.DivisionData fromDiv, List<DataSet.DivisionData> toDiv, DataSet.UnitData fromUnit, List<DataSet.UnitData> toUnit)
        {
            SkillsControl wksc = new SkillsControl();
            // GetBattleUnitSkill returns a FindAll result, so the fallback to an empty list is
            // never needed but keeps the assignment non-null.
            wksc.skill = GetBattleUnitSkill() ?? new List<SkillBase>();
            return wksc.BattleSkillExecCalc(wksc, fromDiv, toDiv, fromUnit, toUnit);
        }

        /// <summary>
        /// ラウンド継続型０
        /// </summary>
        public List<string> BattleRoundContinueSkillExecCalc0(DataSet.DivisionData fromDiv, List<DataSet.DivisionData> toDiv)
        {
            SkillsControl wksc = new SkillsControl();
            // The bitwise test matches any timing that shares a bit with ラウンド継続, not only that
            // exact value, unlike the equality tests elsewhere.
            wksc.skill = skill.FindAll(a => a.mode != SkillBase.SkillMode.Assist && (a.timing & SkillBase.SkillTiming.ラウンド継続) > 0 && (a.hierarchy == SkillBase.SkillHierarchy.Passive0));
            return wksc.BattleSkillExecCalc(wksc, fromDiv, toDiv, null, null);
        }

        /// <summary>
        /// ラウンド継続型１
        /// </summary>
        public List<string> BattleRoundContinueSkillExecCalc1(DataSet.DivisionData fromDiv, List<DataSet.DivisionData> toDiv)
        {
            SkillsControl wksc = new SkillsControl();
            // Same flag test, at hierarchy Passive1.
            wksc.skill = skill.FindAll(a => a.mode != SkillBase.SkillMode.Assist && (a.timing & SkillBase.SkillTiming.ラウンド継続) > 0 && (a.hierarchy == SkillBase.SkillHierarchy.Passive1));
            return wksc.BattleSkillExecCalc(wksc, fromDiv, toDiv, null, null);
        }

        /// <summary>
        /// ラウンド継続型２
        /// </summary>
        public List<string> BattleRoundContinueSkillExecCalc2(DataSet.DivisionData fromDiv, List<DataSet.DivisionData> toDiv, DataSet.UnitData fromUnit)
        {
            SkillsControl wksc = new SkillsControl();
            // Same flag test at Passive2; this one passes the source unit on.
            wksc.skill = skill.FindAll(a => a.mode != SkillBase.SkillMode.Assist && (a.timing & SkillBase.SkillTiming.ラウンド継続) > 0 && (a.hierarchy == SkillBase.SkillHierarchy.Passive2));
            return wksc.BattleSkillExecCalc(wksc, fromDiv, toDiv, fromUnit, null);
        }

        /// <summary>
        /// ラウンド継続型３
        /// </summary>
        public List<string> BattleRoundContinueSkillExecCalc3(DataSet.DivisionData fromDiv, List<DataSet.DivisionData> toDiv, DataSet.UnitData fromUnit)
        {
            SkillsControl wksc = new SkillsControl();
            // Same flag test at Passive3, with the source unit.
            wksc.skill = skill.FindAll(a => a.mode != SkillBase.SkillMode.Assist && (a.timing & SkillBase.SkillTiming.ラウンド継続) > 0 && (a.hierarchy == SkillBase.SkillHierarchy.Passive3));
            return wksc.BattleSkillExecCalc(wksc, fromDiv, toDiv, fromUnit, null);
        }

        public List<string> BattleRoundStartSkillExecCalc(DataSet.DivisionData fromDiv, List<DataSet.DivisionData> toDiv)
        {
            SkillsControl wksc = new SkillsControl();
            for (int i = 0; i < skill.Count; i++)
            {
                // Every held skill is logged before selection, regardless of debugLevel.
                CDBG.Logx(CDEnum.DATASET, " +所持ｽｷﾙID：" + skill[i].id + " 【" + skill[i].name + "】" + skill[i].timing);
            }
            // ラウンド開始時のみ or 戦術全タイミング, non-assist only.
            wksc.skill = skill.FindAll(a => a.mode != SkillBase.SkillMode.Assist && (a.timing == SkillBase.SkillTiming.ラウンド開始時のみ || a.timing == SkillBase.SkillTiming.戦術全タイミング));
            for (int i = 0; i < wksc.skill.Count; i++)
            {
                CDBG.Logx(CDEnum.DATASET, " +選出ｽｷﾙID：" + wksc.skill[i].id + " 【" + wksc.skill[i].name + "】");
            }
            return wksc.BattleSkillExecCalc(wksc, fromDiv, toDiv, null, null);
        }

        public List<string> BattleRoundEndSkillExecCalc(DataSet.DivisionData fromDiv, List<DataSet.DivisionData> toDiv)
        {
            SkillsControl wksc = new SkillsControl();
            for (int i = 0; i < skill.Count; i++)
            {
                CDBG.Logx(CDEnum.DATASET, " +所持ｽｷﾙID：" + skill[i].id + " 【" + skill[i].name + "】" + skill[i].timing);
            }
            // ラウンド終了時のみ or 戦術全タイミング, non-assist only.
            wksc.skill = skill.FindAll(a => a.mode != SkillBase.SkillMode.Assist && (a.timing == SkillBase.SkillTiming.ラウンド終了時のみ || a.timing == SkillBase.SkillTiming.戦術全タイミング));
            for (int i = 0; i < wksc.skill.Count; i++)
            {
                CDBG.Logx(CDEnum.DATASET, " +選出ｽｷﾙID：" + wksc.skill[i].id + " 【" + wksc.skill[i].name + "】");
            }
            return wksc.BattleSkillExecCalc(wksc, fromDiv, toDiv, null, null);
        }

        /// <summary>
        /// チャージ後即発動
        /// </summary>
        public List<string> BattleRoundChargedSkillExecCalc(DataSet.DivisionData fromDiv, List<DataSet.DivisionData> toDiv)
        {
            SkillsControl wksc = new SkillsControl();
            for (int i = 0; i < skill.Count; i++)
            {
                CDBG.Logx(CDEnum.DATASET, " +所持ｽｷﾙID：" + skill[i].id + " 【" + skill[i].name + "】");
            }
            // No mode filter here, so Assist-mode skills with either timing are included.
            wksc.skill = skill.FindAll(a => a.timing == SkillBase.SkillTiming.チャージ後即発動 || a.timing == SkillBase.SkillTiming.戦術全タイミング);
            for (int i = 0; i < wksc.skill.Count; i++)
            {
                CDBG.Logx(CDEnum.DATASET, " +選出ｽｷﾙID：" + wksc.skill[i].id + " 【" + wksc.skill[i].name + "】");
            }
            return wksc.BattleSkillExecCalc(wksc, fromDiv, toDiv, null, null);
        }

        /// <summary>
        /// 報酬の実行処理
        /// </summary>
        public List<string> BattlePaySkillExecCalc(DataSet.DivisionData fromDiv, List<DataSet.DivisionData> toDiv, DataSet.UnitData fromUnit)
        {
            SkillsControl wksc = new SkillsControl();
            // Non-assist skills with 報酬 timing, run with the given source unit.
            wksc.skill = skill.FindAll(a => a.mode != SkillBase.SkillMode.Assist && a.timing == SkillBase.SkillTiming.報酬);
            return wksc.BattleSkillExecCalc(wksc, fromDiv, toDiv, fromUnit, null);
        }

        /// <summary>
        /// リーダー移動の実行処理
        /// </summary>
        public List<string> BattleJ021ExecCalc(DataSet.DivisionData fromDiv, DataSet.DivisionData toDiv, DataSet.UnitData fromUnit, List<DataSet.UnitData> toUnit)
        {
            SkillsControl wksc = new SkillsControl();
            // All J021 skills held, then the non-executable ones are dropped.
            wksc.skill = GetSkillId("J021");
            //実行不可のものを消す
            wksc.skill.RemoveAll(a => !a.execActive);
            //攻撃ユニット検索
            return wksc.BattleSkillExecCalc(wksc, fromDiv, new List<DataSet.DivisionData>() { toDiv }, fromUnit, toUnit);
        }

        /// <summary>
        /// リバイブ実行処理
        /// </summary>
        public List<string> BattleJ022ExecCalc(DataSet.DivisionData fromDiv, DataSet.UnitData fromUnit)
        {
            CDBG.Logx(CDEnum.DATASET, fromUnit.unique + ".の異常確認(封印/魅了)：" + fromUnit.skills.skills.GetSkillId("H107").Count + "/" + fromUnit.skills.skills.GetSkillIdPowerValue("H106")[0]);
            // Returns null, not an empty list, when any H107 skill is held (executable or not) or
            // the summed power of executable H106 skills exceeds 1; callers must handle null.
            if (fromUnit.skills.skills.GetSkillId("H107").Count > 0 || fromUnit.skills.skills.GetSkillIdPowerValue("H106")[0] > 1)
            {
                CDBG.Logx(CDEnum.DATASET, fromUnit.unique + ".封印/魅了効果によりリバイブ無効：" + fromUnit.skills.skills.GetSkillId("H107").Count + "/" + fromUnit.skills.skills.GetSkillIdPowerValue("H106")[0]);
                return null;
            }
            SkillsControl wksc = new SkillsControl();
            wksc.skill = GetSkillId("J022");
            CDBG.Logx(CDEnum.DATASET, fromUnit.unique + ".リバイブスキルカウント[" + fromUnit.DEATH.ToString() + "]：" + wksc.skill.Count);
            // The source division's units become the targets, with the division as both origin and
            // target.
            List<DataSet.UnitData> toUnit = fromDiv.GetUnitData();
            //攻撃ユニット検索
            return wksc.BattleSkillExecCalc(wksc, fromDiv, new List<DataSet.DivisionData>() { fromDiv }, fromUnit, toUnit);
        }

        /// <summary>
        /// 攻撃時麻痺実行処理
        /// </summary>
        public List<string> BattleH104ExecCalc(DataSet.DivisionData fromDiv, DataSet.UnitData fromUnit)
        {
            // The division's H104 work is cleared before the H104 skills run, so results do not
            // carry over from an earlier call.
            fromDiv.work.ClearH104();
            SkillsControl wksc = new SkillsControl();
            wksc.skill = GetSkillId("H104");
            CDBG.Logx(CDEnum.DATASET, "麻痺効果数：" + wksc.skill.Count);
            List<DataSet.UnitData> toUnit = fromDiv.GetUnitData();
            //攻撃ユニット検索
            return wksc.BattleSkillExecCalc(wksc, fromDiv, new List<DataSet.DivisionData>() { fromDiv }, fromUnit, toUnit);
        }

        /// <summary>
        /// バトル攻撃、守る、封印の優先処理
        /// </summary>
        public List<string> BattleO001004SkillExecCalc(DataSet.DivisionData fromDiv, DataSet.DivisionData toDiv)
        {
            SkillsControl wksc = new SkillsControl();
            // O001 runs against the opposing division first.
            wksc.skill = skill.FindAll(a => a.id == "O001");
            List<string> los = wksc.BattleSkillExecCalc(wksc, fromDiv, new List<DataSet.DivisionData>() { toDiv }, null, null);
            // The same temporary control is reused with a new list; O002 to O004 run against the
            // own division, and their logs are appended after O001's.
            wksc.skill = skill.FindAll(a => a.id == "O002" || a.id == "O003" || a.id == "O004");
            los.AddRange(wksc.BattleSkillExecCalc(wksc, fromDiv, new List<DataSet.DivisionData>() { fromDiv }, null, null));
            return los;
        }


        /// <summary>
        /// アシストスキルの実行処理
        /// </summary>
        /// <param name="sh"></param>
        /// <param name="sm"></param>
        /// <param name="tm"></param>
        /// <param name="fromDiv"></param>
        /// <param name="fromUnit"></param>
        /// <param name="fromDivLocate"></param>
        /// <param name="sblst"></param>
        /// <returns></returns>
        public List<string> AssistSkillExecCalc(SkillBase.SkillHierarchy sh, SkillBase.SkillMode sm, SkillBase.SkillTiming tm, DataSet.DivisionData fromDiv, DataSet.UnitData fromUnit, int fromDivLocate, out List<SkillBase> sblst)
        {
            CDBG.Logx(CDEnum.DATASET, "アシストスキル実行： skill.Count=" + skill.Count);
            SkillsControl wksc = new SkillsControl();
            // sblst receives every skill that ran, in list order, even when it returned no logs.
            sblst = new List<SkillBase>();
            List<string> nel = new List<string>();

            for (int i = 0; i < skill.Count; i++)
            {
                // All three of hierarchy, mode and timing must match exactly.
                if (skill[i].hierarchy == sh && skill[i].mode == sm && skill[i].timing == tm)
                {
                    // Each matching skill gets its own control, so BattleSkillExecCalcAssist sorts
                    // and runs it alone.
                    wksc = new SkillsControl();
                    wksc.skill.Add(skill[i]);
                    sblst.Add(skill[i]);
                    nel.AddRange(wksc.BattleSkillExecCalcAssist(wksc, fromDiv, fromUnit, fromDivLocate));
                }
            }
            return nel;
        }

        /// <summary>
        /// 内部スキルの実行処理(戦闘共通で実行しないスキルの実行)
        /// </summary>
        public List<string> InternalSkillExecCalc(DataSet.DivisionData fromDiv, DataSet.UnitData fromUnit)
        {
            SkillsControl wksc = new SkillsControl();
            // Only Internal-mode skills, run with the given division and unit and no targets.
            wksc.skill = skill.FindAll(a => a.mode == SkillBase.SkillMode.Internal);
            return wksc.BattleSkillExecCalc(wksc, fromDiv, null, fromUnit, null);
        }


        /// <summary>
        /// 指定idのスキルの実行処理(実行可能なもののみ)
        /// </summary>
        public List<string> BattleSkillExecCalc(string sid, DataSet.DivisionData fromDiv, List<DataSet.DivisionData> toDiv, DataSet.UnitData fromUnit, List<DataSet.UnitData> toUnit)
        {
            SkillsControl wksc = new SkillsControl();
            wksc.skill = GetSkillId(sid);
            // The check guards only the log line; an empty result still goes through
            // DelNotExecActive and BattleSkillExecCalc, which return an empty log.
            if (wksc != null && wksc.skill.Count > 0)
            {
                CDBG.Logx(CDEnum.DATASET, "取得スキル群：" + string.Join("/", wksc.skill.ConvertAll<string>(a => a.id + ":" + ((a.from == null) ? "Null" : a.from.unique)).ToArray()));
            }
            // Non-executable skills are removed, with their Del call, before anything runs.
            wksc.DelNotExecActive();
            return wksc.BattleSkillExecCalc(wksc, fromDiv, toDiv, fromUnit, toUnit);
        }

        /// <summary>
        /// 指定idのスキルの実行処理(実行可能なもののうち最大値のみ)
        /// </summary>
        public List<string> BattleSkillExecCalcMax(string sid, DataSet.DivisionData fromDiv, List<DataSet.DivisionData> toDiv, DataSet.UnitData fromUnit, List<DataSet.UnitData> toUnit)
        {
            SkillsControl wksc = new SkillsControl();
            wksc.skill = GetSkillId(sid);
            // After both filters at most one skill remains: the executable one with the highest
            // power, the earliest on a tie.
            wksc.DelNotExecActive();
            wksc.DelAllNotMax();
            return wksc.BattleSkillExecCalc(wksc, fromDiv, toDiv, fromUnit, toUnit);
        }

        /// <summary>
        /// 全非実行対象スキルを取得する
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public List<SkillBase> GetSkillId(params string[] ids)
        {
            List<SkillBase> retskill = new List<SkillBase>();

            // Matches are appended per id in argument order; passing the same id twice returns its
            // skills twice.
            for (int i = 0; i < ids.Length; i++)
            {
                retskill.AddRange(skill.FindAll(a => a.id == ids[i]));
            }
            return retskill;
        }

        /// <summary>
        /// 実行対象スキルを取得する
        /// </summary>
        /// <param name="ids"></param>
        /// <returns></returns>
        public List<SkillBase> GetSkillIdActive(params string[] ids)
        {
            List<SkillBase> retskill = new List<SkillBase>();

            for (int i = 0; i < ids.Length; i++)
            {
                // Same as GetSkillId but keeps only executable skills.
                retskill.AddRange(skill.FindAll(a => a.id == ids[i] && a.execActive));
            }
            return retskill;
        }

        /// <summary>
        /// 全非実行対象なスキルを名前から取得する
        /// </summary>
        /// <param name="names"></param>
        /// <returns></returns>
        public List<SkillBase> GetSkillName(params string[] names)
        {
            List<SkillBase> retskill = new List<SkillBase>();

            for (int i = 0; i < names.Length; i++)
            {
                // Names are trimmed before comparison; the held skill names are compared as they
                // stand.
                string st2 = names[i].Trim();
                retskill.AddRange(skill.FindAll(a => a.name == st2));
            }
            return retskill;
        }

        /// <summary>
        /// 実行可能なスキルを名前から取得する
        /// </summary>
        /// <param name="names"></param>
        /// <returns></returns>
        public List<SkillBase> GetSkillNameActive(params string[] names)
        {
            List<SkillBase> retskill = new List<SkillBase>();

            for (int i = 0; i < names.Length; i++)
            {
                string st2 = names[i].Trim();
                retskill.AddRange(skill.FindAll(a => a.name == st2 && a.execActive));
            }
            return retskill;
        }
        public SkillBase GetSkillNameSingle(string names)
        {
            names = names.Trim();
            // First skill with the trimmed name, or null when there is none.
            return skill.Find(a => a.name == names);
        }

        /// <summary>
        /// 実行可能なスキル数をidから取得する
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int GetSkillIdActiveCount(string id)
        {
            // Counts executable skills with the id: three held, two executable, gives 2.
            List<SkillBase> retskill = GetSkillId(id);
            int ret = 0;
            for (int i = 0; i < retskill.Count; i++)
            {
                ret += retskill[i].execActive ? 1 : 0;
            }
            return ret;
        }

        /// <summary>
        /// 名前から検索
        /// </summary>
        /// <param name="nm"></param>
        /// <returns></returns>
        public int GetSkillNameActiveCount(string nm)
        {
            // Same count, selected by trimmed name instead of id.
            List<SkillBase> retskill = GetSkillName(nm);
            int ret = 0;
            for (int i = 0; i < retskill.Count; i++)
            {
                ret += retskill[i].execActive ? 1 : 0;
            }
            return ret;
        }

        public List<int> GetSkillIdPowerValue(string ids)
        {
            // Entry 0 is summed power and entry 1 summed value over executable skills with the id;
            // none gives [0, 0].
            List<int> retipv = DataSetDef.SetInitialize<int>(2, 0);
            List<SkillBase> skillIdActive = GetSkillIdActive(ids);

            for (int i = 0; i < skillIdActive.Count; i++)
            {
                retipv[0] += skillIdActive[i].power;
                retipv[1] += skillIdActive[i].value;
            }
            return retipv;
        }

        public List<int> GetSkillNamePowerValue(string nm)
        {
            // Same two sums, selected by trimmed name.
            List<int> retipv = DataSetDef.SetInitialize<int>(2, 0);
            List<SkillBase> skillNameActive = GetSkillNameActive(nm);

            for (int i = 0; i < skillNameActive.Count; i++)
            {
                retipv[0] += skillNameActive[i].power;
                retipv[1] += skillNameActive[i].value;
            }
            return retipv;
        }


        /// <summary>
        /// クリエイト属性のスキルを取得する
        /// </summary>
        /// <param name="skillTiming"></param>
        /// <returns></returns>
        public List<SkillBase> GetSkillCreate(SkillBase.SkillTiming skillTiming)
        {
            // The enum's default value means no timing filter; any other value also requires that
            // timing.
            if (skillTiming != default(SkillBase.SkillTiming))
            {
                return skill.FindAll(a => a.type == SkillBase.SkillType.Create && a.timing == skillTiming);
            }
            return skill.FindAll(a => a.type == SkillBase.SkillType.Create);
        }

        /// <summary>
        /// 全非実行対象なスキルを取得する
        /// </summary>
        /// <param name="skillMode"></param>
        /// <returns></returns>
        public List<SkillBase> GetSkillMode(params SkillBase.SkillMode[] skillMode)
        {
            List<SkillBase> retskill = new List<SkillBase>();

            for (int i = 0; i < skillMode.Length; i++)
            {
                // One pass per mode in argument order; a repeated mode repeats its skills.
                retskill.AddRange(skill.FindAll(a => a.mode == skillMode[i]));
            }
            return retskill;
        }

        public List<SkillBase> GetSkillModeActive(params SkillBase.SkillMode[] skillMode)
        {
            List<SkillBase> retskill = new List<SkillBase>();

            for (int i = 0; i < skillMode.Length; i++)
            {
                // Same as GetSkillMode but only executable skills.
                retskill.AddRange(skill.FindAll(a => a.mode == skillMode[i] && a.execActive));
            }
            return retskill;
        }

        /// <summary>
        /// 所持装備のスキル群取得
        /// </summary>
        /// <returns></returns>
        public List<SkillBase> GetSkillEquip()
        {
            // Equip skills are the executable Item-mode ones; GetEquipStatusSkill reads them.
            return GetSkillModeActive(SkillBase.SkillMode.Item);
        }

        /// <summary>
        /// パッシブスキル群取得処理
        /// </summary>
        /// <returns></returns>
        public List<SkillBase> GetPassiveSkill()
        {
            // Types Passive0 to Passive9, in list order.
            return skill.FindAll(a => a.type == SkillBase.SkillType.Passive0
                                   || a.type == SkillBase.SkillType.Passive1
                                   || a.type == SkillBase.SkillType.Passive2
                                   || a.type == SkillBase.SkillType.Passive3
                                   || a.type == SkillBase.SkillType.Passive4
                                   || a.type == SkillBase.SkillType.Passive5
                                   || a.type == SkillBase.SkillType.Passive6
                                   || a.type == SkillBase.SkillType.Passive7
                                   || a.type == SkillBase.SkillType.Passive8
                                   || a.type == SkillBase.SkillType.Passive9
            );
        }

        /// <summary>
        /// 準備パッシブスキル群取得処理
        /// </summary>
        /// <returns></returns>
        public List<SkillBase> GetLegionPassiveSkill()
        {
            // Only LegionPassive0 type.
            return skill.FindAll(a => a.type == SkillBase.SkillType.LegionPassive0);
        }

        /// <summary>
        /// アクティブスキル群取得処理
        /// </summary>
        /// <returns></returns>
        public List<SkillBase> GetActiveSkill()
        {
            // Types Active0 to Active4.
            return skill.FindAll(a => a.type == SkillBase.SkillType.Active0
                                   || a.type == SkillBase.SkillType.Active1
                                   || a.type == SkillBase.SkillType.Active2
                                   || a.type == SkillBase.SkillType.Active3
                                   || a.type == SkillBase.SkillType.Active4
            );
        }
        /*======================================================================*/
        //  ブレイン用計演算処理
        /*======================================================================*/
        /// <summary>
        /// 防御誘導有無チェック
        /// 0･･弱化状態攻撃時ダメージ増加、1･･幻惑状態命中低下、2･･誘惑状態被ダメージ増加、
        /// 3･･相手味方攻撃、4･･守備被ダメージ低下、5･･連携補正
        /// </summary>
        public List<bool> TargetCheckSkillDef()
        {
            int idx;
            // One flag per entry of the longer list STR_CHECKTARGET_DEF2; the list is cut to the
            // shorter one's length before return.
            List<bool> retlst = DataSetDef.SetInitialize<bool>(DataSetDef.STR_CHECKTARGET_DEF2.Count, false);
            // FindAll is used for its side effect: for each executable skill whose id is in the
            // list, the assignment sets that flag. The result list is discarded.
            skill.FindAll(a => (idx = DataSetDef.STR_CHECKTARGET_DEF2.FindIndex(b => b == a.id)) > -1 && a.execActive && (retlst[idx] = true));
            // Flag 5 also sets flag 2 before the extra entries are cut away, so its effect
            // survives the cut.
            if (!retlst[2] && retlst[5]) retlst[2] = true;
            // The trailing entries beyond STR_CHECKTARGET_DEF's count are dropped.
            retlst.RemoveRange(DataSetDef.STR_CHECKTARGET_DEF.Count, DataSetDef.STR_CHECKTARGET_DEF2.Count - DataSetDef.STR_CHECKTARGET_DEF.Count);
            return retlst;
        }
        public void CheckH106()
        {
            List<SkillBase> hunt = skill.FindAll(a => a.id == "H106");
            // Only when two or more H106 skills are held are all their counts zeroed; a single one
            // keeps its count.
            if (hunt.Count >= 2)
            {
                for (int i = 0; i < hunt.Count; i++)
                {
                    hunt[i].count = 0;
                }
            }
        }

        /// <summary>
        /// 改影の継承有無
        /// </summary>
        /// <returns></returns>
        public bool CheckI005()
        {
            bool ret = false;
            List<SkillBase> huntd = skill.FindAll(a => a.id == "I005");
            // True only if at least one I005 skill is executable.
            if (huntd != null && huntd.Count > 0)
            {
                huntd.RemoveAll(a => !a.execActive);
                ret = huntd.Count > 0 ? true : ret;
            }
            return ret;
        }

        /// <summary>
        /// 改影の決断有無
        /// </summary>
        /// <returns></returns>
        public bool CheckI013()
        {
            bool ret = false;
            // An executable I030 makes this return false without looking at I013.
            if (!CheckI030())
            {
                List<SkillBase> huntd = skill.FindAll(a => a.id == "I013");
                if (huntd != null && huntd.Count > 0)
                {
                    huntd.RemoveAll(a => !a.execActive);
                    ret = huntd.Count > 0 ? true : ret;
                }
            }
            return ret;
        }

        /// <summary>
        /// 影の仁義有無
        /// </summary>
        /// <returns></returns>
        public bool CheckI030()
        {
            bool ret = false;
            // True only if at least one I030 skill is executable.
            List<SkillBase> huntd = skill.FindAll(a => a.id == "I030");
            if (huntd != null && huntd.Count > 0)
            {
                huntd.RemoveAll(a => !a.execActive);
                ret = huntd.Count > 0 ? true : ret;
            }
            return ret;
        }
        private int GetValueI030()
        {
            int ret = 0;
            // Sums the power of executable I013 and I030 skills together.
            List<SkillBase> huntd = GetSkillId("I013", "I030");
            if (huntd != null && huntd.Count > 0)
            {
                huntd.RemoveAll(a => !a.execActive);
                foreach (SkillBase sb in huntd)
                {
                    ret += sb.power;
                }
            }
            return ret;
        }

        /// <summary>
        /// 加算処理
        /// </summary>
        /// <param name="dam"></param>
        /// <returns></returns>
        public DOUBLE AddDamageI013I030(DOUBLE dam)
        {
            // The summed power is a percentage bonus: 200 damage with a sum of 25 gives 200 · 125
            // / 100 = 250.
            DOUBLE add = 100 + GetValueI030();
            CDBG.Logx(CDEnum.DATASET, "AddDamageI013I030(" + dam + ")  add = " + add);
            CDBG.Logx(CDEnum.DATASET, "ret = " + dam * add / 100);
            return dam * add / 100;
        }
        #region スキル有無確認
        /// <summary>
        /// スキルを持っているかを取得
        /// </summary>
        /// <param name="idlst"></param>
        /// <returns></returns>
        public bool CheckSkillId(params string[] idlst)
        {
            List<SkillBase> huntd = null;
            // Stops at the first id that has an executable skill.
            for (int i = 0; i < idlst.Length; i++)
            {
                huntd = skill.FindAll(a => a.id == idlst[i]);
                if (huntd != null && huntd.Count > 0)
                {
                    huntd.RemoveAll(a => !a.execActive);
                    if (huntd.Count > 0)
                    {
                        break;
                    }
                }
            }
            // Empty idlst leaves huntd null and returns false; otherwise the result reflects only
            // the last id examined, which is the hit when the loop broke.
            if (huntd == null || huntd.Count <= 0)
            {
                return false;
            }
            return true;
        }
        #endregion

        /// <summary>
        /// 地形効果無効化スキル概況取得
        /// 0   //封じられた力Ⅰ
        ///	1	//邪神の威圧Ⅰ
        /// 2	//呪縛妖精(-500 spd)
        /// 3	//混沌神の恐怖Ⅰ
        /// 4	//邪教の支配
        /// </summary>
        /// <returns></returns>
        public List<int> GetSkillG001005()
        {
            int idx;
            // Counts are indexed by the position of a skill's name in STR_G001_005.
            List<int> retlst = DataSetDef.SetInitialize<int>(DataSetDef.STR_G001_005.Count, 0);
            // FindAll is used for its side effect: for each executable skill whose name is in the
            // list, the increment adds 1 to that slot. Two matching skills give a count of 2.
            skill.FindAll(a => !((idx = DataSetDef.STR_G001_005.FindIndex(b => b == a.name)) <= -1 || !a.execActive || ++retlst[idx] <= 0));
            return retlst;
        }

        /// <summary>
        /// 天候効果無効化スキル群取得
        /// 0	//封じられた力Ⅱ
		/// 1	//邪神の威圧Ⅱ
		/// 2	//混沌神の恐怖Ⅱ
		/// 3	//牢獄の支配Ⅰ
		/// 4	//牢獄の支配Ⅱ
		/// 5	//魔神の支配
		/// 6	//魔神の威光
        /// </summary>
        public List<int> GetSkillJ001007()
        {
            int idx;
            List<int> retlst = DataSetDef.SetInitialize<int>(DataSetDef.STR_J001_007.Count, 0);
            // Same counting pattern by name against STR_J001_007.
            skill.FindAll(a => !((idx = DataSetDef.STR_J001_007.FindIndex(b => b == a.name)) <= -1 || !a.execActive || ++retlst[idx] <= 0));
            return retlst;
        }

        /// <summary>
        /// 攻撃スキル群取得
        /// 0	//攻撃スキル
		/// 1	//攻撃スキルＢ
		/// 2	//即死攻撃スキル
		/// 3	//連続攻撃スキル
		/// 4	//確率攻撃スキル
		/// 5	//リフレクション
		/// </summary>
        public List<int> GetAttackSkill()
        {
            int idx;
            List<int> retlst = DataSetDef.SetInitialize<int>(DataSetDef.STR_CHECKATTACKSKILL.Count, 0);
            // Counts by id using STR_CHECKATTACKSKILLID positions, in a list sized by
            // STR_CHECKATTACKSKILL.
            skill.FindAll(a => !((idx = DataSetDef.STR_CHECKATTACKSKILLID.FindIndex(b => b == a.id)) <= -1 || !a.execActive || ++retlst[idx] <= 0));
            return retlst;
        }

        /// <summary>
        /// 防御スキル群取得
        /// 0	//防御スキル
		/// 1	//DIVA
		/// 2	//決死の覚悟
		/// 3	//威風
		/// 4	//無敵状態Ⅰ、Ⅱ
        /// </summary>
        public List<int> GetDeffenceSkill()
        {
            int idx;
            List<int> retlst = DataSetDef.SetInitialize<int>(DataSetDef.STR_CHECKDEFENCESKILL.Count, 0);
            // Counts by id using STR_CHECKDEFENCESKILLID positions, in a list sized by
            // STR_CHECKDEFENCESKILL.
            skill.FindAll(a => !((idx = DataSetDef.STR_CHECKDEFENCESKILLID.FindIndex(b => b == a.id)) <= -1 || !a.execActive || ++retlst[idx] <= 0));
            return retlst;
        }

        /// <summary>
        /// 全てのスキルを実行可能状態にする
        /// </summary>
        public void SetExecActiveAll()
        {
            for (int l = 0; l < skill.Count; l++)
            {
                // Each skill handles its own activation through SetExecActive.
                skill[l].SetExecActive();
            }
        }
        public void GetCountPassive(List<string> checkStringList, ref List<int> countList)
        {
        }

        /// <summary>
        /// 異常スキルのみ取得
        /// </summary>
        /// <returns></returns>
        public List<SkillBase> GetAbnormalSkill()
        {
            // Abnormal mode only.
            return skill.FindAll(a => a.mode == SkillBase.SkillMode.Abnormal);
        }

        /// <summary>
        /// 強化スキルのみ取得
        /// </summary>
        /// <returns></returns>
        public List<SkillBase> GetEnhanceSkill()
        {
            // Enhance mode only.
            return skill.FindAll(a => a.mode == SkillBase.SkillMode.Enhance);
        }
        #endregion
        #region 異常状態削除処理
        /*======================================================================*/
        //  異常状態削除処理
        /*======================================================================*/
        /// <summary>
        /// リフレクト、封印、魅了を除く異常を削除する(削除した場合true)
        /// </summary>
        /// <returns></returns>
        public bool DelAilment2()
        {
            bool ret = false;
            for (int i = 0; i < DataSetDef.STR_TAGAILMENT2.Count; i++)
            {
                // Each id in STR_TAGAILMENT2 is removed through Del(string), so every removed
                // skill gets its Del call. The result stays true once any removal happens.
                ret = Del(DataSetDef.STR_TAGAILMENT2[i]) ? true : ret;
            }
            return ret;
        }
        #endregion

        public void SetExecActiveSkillC01()
        {
            // Activates every held skill with one of the six listed ids.
            List<SkillBase> hunt = GetSkillId("C0100", "C0101", "C0102", "C0103", "C0104", "C0105");
            for (int i = 0; i < hunt.Count; i++)
            {
                hunt[i].SetExecActive();
            }
        }

        /// <summary>
        /// 一致スキルの情報取得処理
        /// </summary>
        /// <param name="skillId"></param>
        /// <returns></returns>
        public List<int> GetQSkill(string skillId, int index, int sw)
        {
            List<SkillBase> huntCol = new List<SkillBase>();
            List<SkillBase> hunt;
            // [-1, -1] is returned when no skill matches.
            List<int> ret = DataSetDef.SetInitialize<int>(2, -1);
            if ((hunt = GetSkillId(skillId)) != null)
            {
                // NONINDEX means every skill with the id; otherwise only those whose index equals
                // the argument.
                huntCol.AddRange((index == DataSetDef.NONINDEX) ? hunt : hunt.FindAll(a => a.index == index));
                if (huntCol != null && huntCol.Count > 0)
                {
                    if (sw == 0)
                    {
                        // sw 0 takes the power and value of the last match in list order.
                        ret[0] = huntCol[huntCol.Count - 1].power;
                        ret[1] = huntCol[huntCol.Count - 1].value;
                    }
                    else
                    {
                        ret[0] = ret[1] = 0;
                        for (int i = 0; i < huntCol.Count; i++)
                        {
                            // Otherwise sums start at 0 and negative entries are skipped: powers
                            // 5, -1 and 7 give 12.
                            ret[0] = (huntCol[i].power > -1) ? ret[0] + huntCol[i].power : ret[0];
                            ret[1] = (huntCol[i].value > -1) ? ret[1] + huntCol[i].value : ret[1];
                        }
                    }
                }
            }
            return ret;
        }
        #region ■■■■ CallStatusSkillExecCalc()：ステータス増減スキルのみ実行取得 ■■■■
        public List<string> CallStatusSkillExecCalc()
        {
            SkillsControl wksc = new SkillsControl();
            // Runs whatever GetSkillId returns for the two arguments with every context null and
            // returns the gathered logs.
            wksc.skill = GetSkillId("", "");
            return wksc.BattleSkillExecCalc(wksc, null, null, null, null);
        }
        #endregion
    }
}
