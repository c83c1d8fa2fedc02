/*
 * Keeps a unit's skills in two forms: the live SkillsControl in skills, which is excluded from the
 * data contract, and the serialized lists sv_skillBase and sv_skillType, which are rebuilt from
 * it. Skills come from skillListC lookups and are tied to source and target divisions in
 * SetSkillBase. Dec lowers use counts, and Del drops exhausted entries. After any removal,
 * SetSkillBaseAll and SetSkillTypeAll refresh the save lists. The short AddSkills overloads skip
 * that refresh, so the lists stay stale until a later resync. After loading, SetSkillsFromType
 * rebuilds skills from sv_skillType and the saved entries.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Runtime.Serialization;
using DataSet;
/// <summary>
/// ========================================
///  スキル独自設定クラス
/// ========================================
/// __名前空間『SkillConfig』__
/// 　スキルデータ管理クラス > SkillDataControl
/// 　__クラスリスト__
/// * SkillDataControl … データを管理する。
/// * キャラスキル独自情報
/// * Skill_A### … passive A番目 (攻撃スキル)
/// * Skill_B### … passive B番目 (行動スキル)
/// 
/// </summary>
namespace SkillConfig
{
    /// <summary>
	/// スキルデータ管理
	/// </summary>
    [DataContract]
    public partial class SkillDataControl : DataSetBase
    {
        /// <summary>
        /// One entry per skill, in the same order as skills.skill. Dec writes counts into it by
        /// position, so it must stay as long as that list.
        /// </summary>
        [DataMember]
        public List<SkillSaveData> sv_skillBase; // セーブデータ
        /// <summary>
        /// Type strings that SetSkillsFromType feeds back to skillListC.getClassFindType to
        /// recreate each skill.
        /// </summary>
        [DataMember]
        public List<string> sv_skillType; // 種類

        /// <summary>
        /// Not part of the data contract, so a restored object needs SetSkillsFromType to rebuild
        /// it.
        /// </summary>
        [IgnoreDataMember]
        public SkillsControl skills;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SkillDataControl()
        {
            sv_skillBase = new List<SkillSaveData>();
            sv_skillType = new List<string>();
            skills = new SkillsControl();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SkillDataControl(SkillDataControl dat)
        {
            // Does not run the parameterless constructor. Set creates all three members, and a
            // null list in dat makes its foreach throw.
            Set(dat);
        }

        /// <summary>
        /// データをクラス化する
        /// </summary>
        public void Set(SkillDataControl dat)
        {
            // New lists are built so adding or removing entries on dat does not change this
            // object's lists. Each save entry goes through new SkillSaveData(t).
            this.sv_skillType = new List<string>();
            foreach (var t in dat.sv_skillType)
            {
                this.sv_skillType.Add(t);
            }
            this.skills = new SkillsControl(dat.skills);
            this.sv_skillBase = new List<SkillSaveData>();
            foreach (var t in dat.sv_skillBase)
            {
                this.sv_skillBase.Add(new SkillSaveData(t));
            }
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public void Clear()
        {
            skills = new SkillsControl();
            sv_skillBase = new List<SkillSaveData>();
            sv_skillType = new List<string>();
        }

        /// <summary>
        /// 指定スキルを削除
        /// </summary>
        public bool DelSkill(string sid,params int[] args)
        {
            // idx stays -1 when sid equals DataSetDef.NULL or skills is missing, so the method
            // then returns false without changing anything.
            int idx = -1;

            if (sid != DataSetDef.NULL && skills != null && skills.skill != null)
            {
                // The number of int arguments chooses the match. One compares index. Two also
                // compares mode unless args[1] is -1 or lower. Three also requires power ==
                // args[2]. None, or more than three, match by id alone. Example: DelSkill("A001",
                // 0, -1, 0) removes the first A001 with index 0 and power 0, whatever its mode.
                switch (args.Length)
                {
                    case 1:
                        idx = skills.skill.FindIndex(a => a.id == sid && a.index == args[0]);
                        break;
                    case 2:
                        if (args[1] > -1)
                            idx = skills.skill.FindIndex(a => a.id == sid && a.index == args[0] && (int)a.mode == args[1]);
                        else
                            idx = skills.skill.FindIndex(a => a.id == sid && a.index == args[0]);
                        break;
                    case 3:
                        if (args[1] > -1)
                            idx = skills.skill.FindIndex(a => a.id == sid && a.index == args[0] && (int)a.mode == args[1] && a.power == args[2]);
                        else
                            idx = skills.skill.FindIndex(a => a.id == sid && a.index == args[0] && a.power == args[2]);
                        break;
                    default:
                        idx = skills.skill.FindIndex(a => a.id == sid);
                        break;
                }
                // Only the first match is removed, so duplicates need repeated calls. The save
                // lists are rebuilt only when something was removed.
                if (idx > -1)
                {
                    skills.skill.RemoveAt(idx);
                    SetSkillBaseAll();
                    SetSkillTypeAll();
                }
            }
            if(idx != -1)
            {
                return true;
            }

            return false;
        }


        public void SetSkillBaseAll()
        {
            // Replaces the list with the one built by skills, so any reference held to the old
            // list no longer reflects the skills.
            sv_skillBase = skills.GetSkillBase();
        }

        public void SetSkillTypeAll()
        {
            sv_skillType = skills.GetSkillType();
        }

        public SkillBase AddSkills(string s, params int[] args)
        {
            // Passes SetFlg false and null units, so SetSkillBase skips division setup and the
            // save lists are not refreshed. Callers must run SetSkillBaseAll and SetSkillTypeAll
            // themselves.
            return AddSkills(s, false, null, null, args);
        }
        public SkillBase AddSkills(string s, bool SetFlg, UnitData unitFrom, List<UnitData> unitTo, params int[] args)
        {
            // A null return means the type string was not found. When skills is null, es is
            // returned even though it was never added.
            SkillBase es = skillListC.getClassFindType(s);
            if (skills != null && es != null)
            {
                skills.AddSkill(es, args);
                SetSkillBase(es, SetFlg, unitFrom, unitTo);
            }
            return (SkillBase)es;
        }

        public SkillBase AddSkillsId(string s, params int[] args)
        {
            return AddSkillsId(s, false, null, null, args);
        }
        public SkillBase AddSkillsId(string s, bool SetFlg, UnitData unitFrom, List<UnitData> unitTo, params int[] args)
        {
            SkillBase es = skillListC.getClassFindId(s);
            if (skills != null && es != null)
            {
                skills.AddSkill(es, args);
                SetSkillBase(es, SetFlg, unitFrom, unitTo);
            }
            return (SkillBase)es;
        }

        public SkillBase AddSkillsName(string s, params int[] args)
        {
            return AddSkillsName(s, false, null, null, args);
        }
        public SkillBase AddSkillsName(string s, bool SetFlg, UnitData unitFrom, List<UnitData> unitTo, params int[] args)
        {
            SkillBase es = skillListC.getClassFindName(s);
            if (skills != null && es != null)
            {
                skills.AddSkill(es, args);
                SetSkillBase(es, SetFlg, unitFrom, unitTo);
            }
            return (SkillBase)es;
        }

        public SkillBase AddSkillsIdComp(string s, params int[] args)
        {
            return AddSkillsIdComp(s,false,null,null, args);
        }
        /// <summary>
        /// Uses the same getClassFindId lookup and steps as AddSkillsId.
        /// </summary>
        public SkillBase AddSkillsIdComp(string s, bool SetFlg, UnitData unitFrom, List<UnitData> unitTo, params int[] args)
        {
            SkillBase es = skillListC.getClassFindId(s);
            if (skills != null && es != null)
            {
                skills.AddSkill(es, args);
                SetSkillBase(es, SetFlg, unitFrom, unitTo);
            }
            return (SkillBase)es;
        }

        /// <summary>
        /// 初期装備に反映
        /// </summary>
        private void SetSkillBase(SkillBase sb, bool SetFlg, UnitData unitFrom, List<UnitData> unitTo)
        {
            // af stays null and at stays empty when the units have no valid division, and setBase
            // is still called with those values.
            DivisionData af = null;
            List<DivisionData> at = new List<DivisionData>();

            if (sb != null)
            {
                // unitTo is enumerated whenever unitFrom has an index above DataSetDef.NONINDEX,
                // so it must not be null in that case.
                if (unitFrom != null && unitFrom.index > DataSetDef.NONINDEX)
                {

                    if (unitFrom.division > DataSetDef.NONINDEX && unitFrom.dominion > -1)
                    {
                        if (unitFrom.PLAYER)
                        {
                            // List.Find returns null when no division has that index, so af or
                            // entries in at can be null.
                            af = divisionD.player.Find(a => a.index == unitFrom.division);
                        }
                        else
                        {
                            af = divisionD.enemy.Find(a => a.index == unitFrom.division);
                        }
                        // SetDominion is reached only here, so a source unit without a valid
                        // division or dominion leaves the skill's dominion as set by setInfo.
                        sb.SetDominion(unitFrom.dominion);
                    }

                    foreach (UnitData ud in unitTo)
                    {
                        if (ud.division > DataSetDef.NONINDEX && ud.dominion > -1)
                        {
                            if (ud.PLAYER)
                            {
                                at.Add(divisionD.player.Find(a => a.index == ud.division));
                            }
                            else
                            {
                                at.Add(divisionD.enemy.Find(a => a.index == ud.division));
                            }
                        }
                    }
                    sb.setBase(af, at, unitFrom, unitTo); 
                }

                // Without SetFlg the save lists keep their old contents, even though skills has
                // already grown.
                if (SetFlg)
                {
                    SetSkillBaseAll();  //スキルをセーブ配列へ格納
                    SetSkillTypeAll();  //スキル名をセーブ配列へ格納
                }
            }
        }

        /// <summary>
        /// 指定スキルを１減らす
        /// </summary>
        public void Dec()
        {
            // Requires sv_skillBase to hold at least SkillCount entries in step with skills. Each
            // count drops by one and is written to its save entry before Del(-1) drops those at
            // zero or below.
            for (var i = 0; i < skills.SkillCount; i++)
            {
                sv_skillBase[i].ExchangeStr(
                    SkillSaveData.ENUM_Locate.id,
                    SkillSaveData.ENUM_Locate.count,
                    skills.Dec(i).ToString());
            }
            Del(-1);
        }

        /// <summary>
        /// 指定スキルを１減らす
        /// </summary>
        public void Dec(int idx)
        {
            int co = skills.Dec(idx);
            sv_skillBase[idx].ExchangeStr(
                SkillSaveData.ENUM_Locate.id,
                SkillSaveData.ENUM_Locate.count,
                co.ToString());

            // A count of zero or below removes the skill through Del(idx), which also resyncs.
            // Otherwise the save entry already holds the new count.
            if(co <= 0)
            {
                Del(idx);
            }
        }

        /// <summary>
        /// 指定スキルが回数制限１時削除
        /// Skillが-1時全消去
        /// </summary>
        public void Del(int idx)
        {
            // idx -1 scans every skill and removes only those whose count is zero or below. A
            // non-negative idx removes that one skill unconditionally. The scan runs from the end
            // so removals never shift unvisited entries: with three skills, j runs 2, 1, 0.
            int st = (idx == -1) ? 0:idx;
            int ed = (idx == -1) ? skills.SkillCount - 1:idx;
            for (int j = ed; j >= st; j--)
            {
                if(idx > -1)
                {
                    skills.Del(j);
                }else
                {
                    if (skills.GetCount(j) <= 0) //回数消化時)
                    {
                        skills.Del(j);
                    }
                }
            }
            SetSkillBaseAll();  //スキルをセーブ配列へ格納
            SetSkillTypeAll();  //スキル名をセーブ配列へ格納
        }

        /// <summary>
        /// 指定スキルを削除
        /// </summary>
        public void Del(string sid, int idx, int dom)
        {
            // Matching by id, index and dominion is left to skills.Del; the save lists are then
            // rebuilt from what remains.
            skills.Del(sid, idx, dom);
            SetSkillBaseAll();  //スキルをセーブ配列へ格納
            SetSkillTypeAll();  //スキル名をセーブ配列へ格納
        }
        /// <summary>
        /// 指定スキルを削除
        /// </summary>
        public void Del2(int idx, int dom)
        {
            skills.Del2(idx, dom);
            SetSkillBaseAll();  //スキルをセーブ配列へ格納
            SetSkillTypeAll();  //スキル名をセーブ配列へ格納
        }
        public void Del3(int idx, int dtype)
        {
            skills.Del3(idx);
            SetSkillBaseAll();  //スキルをセーブ配列へ格納
            SetSkillTypeAll();  //スキル名をセーブ配列へ格納
        }

        public void DelUnSkillE()
        {
        }

        /// <summary>
        /// Removes nothing itself and only rebuilds both save lists from skills.
        /// </summary>
        public void DelQSkill()
        {
            SetSkillBaseAll();  //スキルをセーブ配列へ格納
            SetSkillTypeAll();  //スキル名をセーブ配列へ格納
        }

#region スキル所持マップ型リスト・別画面表示用

        /// <summary>
        /// ユニットのパッシブスキル情報取得
        /// Ref[0] ID, Ref[1] Name
        /// </summary>
        public List<string> GetUnitPassive()
        {
            // A flat list with two entries per skill, id then name, so skill k sits at positions
            // 2k and 2k+1.
            List<string> re = new List<string>();
            List<SkillBase> sp = skills.GetPassiveSkill();
            foreach (SkillBase sb in sp)
            {
                re.Add(sb.id);
                re.Add(sb.name);
            }
            return re;
        }

        /// <summary>
        /// ユニットのアクティブスキル情報取得
        /// Ref[0] ID, Ref[1] Name
        /// </summary>
        public List<string> GetActiveSkill()
        {
            List<string> re = new List<string>();
            List<SkillBase> sp = skills.GetActiveSkill();
            foreach (SkillBase sb in sp)
            {
                re.Add(sb.id);
                re.Add(sb.name);
            }
            return re;
        }

        /// <summary>
        /// 表示画面用アクティブスキルデータ(テメリット不表示)
        /// </summary>
        public List<string> GetActiveSkillView(int dataType)
        {
            List<string> re = new List<string>();

            List<SkillBase> sp = skills.GetActiveSkill();
            foreach (SkillBase sb in sp)
            {
                // Only ids of types Active0 to Active4 are kept, one entry per skill, unlike the
                // id and name pairs of GetActiveSkill.
                if (
                    sb.type == SkillBase.SkillType.Active0 ||
                    sb.type == SkillBase.SkillType.Active1 ||
                    sb.type == SkillBase.SkillType.Active2 ||
                    sb.type == SkillBase.SkillType.Active3 ||
                    sb.type == SkillBase.SkillType.Active4
                    )
                {
                    re.Add(sb.id);
                }
            }

            return re;

        }

        /// <summary>
        /// 表示画面用パッシブスキルデータ(テメリット不表示,フィールドスキルなど不表示)
        /// </summary>
        public List<string> GetPassiveSkillView()
        {
            List<string> re = new List<string>();

            List<SkillBase> sp = skills.GetPassiveSkill();
            foreach (SkillBase sb in sp)
            {
                // ItemSkill entries are dropped first, and the rest must have a type from Passive0
                // to Passive9 to be listed.
                if (sb.mode != SkillBase.SkillMode.ItemSkill)
                {
                    if (
                        sb.type == SkillBase.SkillType.Passive0 ||
                        sb.type == SkillBase.SkillType.Passive1 ||
                        sb.type == SkillBase.SkillType.Passive2 ||
                        sb.type == SkillBase.SkillType.Passive3 ||
                        sb.type == SkillBase.SkillType.Passive4 ||
                        sb.type == SkillBase.SkillType.Passive5 ||
                        sb.type == SkillBase.SkillType.Passive6 ||
                        sb.type == SkillBase.SkillType.Passive7 ||
                        sb.type == SkillBase.SkillType.Passive8 ||
                        sb.type == SkillBase.SkillType.Passive9
                        )
                    {
                        re.Add(sb.id);
                    }
                }
            }

            return re;

        }
        #endregion


        /// <summary>
        /// セーブデータから復元
        /// </summary>
        public void SetSkillsFromType(UnitData unitFrom)
        {
            // The loaded entries are held in sv while sv_skillBase is recreated in step with the
            // new skills.
            skills = new SkillsControl();
            List<SkillSaveData> sv = sv_skillBase; // 読み込んだ保存データ（sv_skillBase は作り直す）
            sv_skillBase = new List<SkillSaveData>();
            for (int i = 0; i < sv_skillType.Count; i++)
            {
                // unitFrom is both the source and the only target, args is -1 and SetFlg is false.
                // Types that skillListC no longer resolves are skipped.
                if (AddSkills(sv_skillType[i], false, unitFrom, new List<UnitData>() { unitFrom }, new int[] { -1 }) == null)
                    continue;
                // This assumes the add appended the new skill at the end. k counts skills actually
                // added, while i follows the saved lists, so the two diverge after a skip.
                // Example: with types X, Y, Z and Y unresolved, Z gets k 1 but loads sv[2]. sv
                // must have at least as many entries as sv_skillType.
                int k = skills.skill.Count - 1;
                skills.LoadSet(k, sv[i]);
                sv_skillBase.Add(new SkillSaveData());
                sv_skillBase[k].SetDataObject(skills.skill[k]);
            }
            // Rebuilding sv_skillType drops skipped types, so both save lists line up with skills
            // again.
            SetSkillTypeAll();  //スキル名をセーブ配列へ格納
        }


        public bool CheckLegionSkill()
        {
            // True only when GetLegionPassiveSkill returns at least one skill.
            if (skills.GetLegionPassiveSkill().Count <= 0)
                return false;

            return true;
        }
    }
}
