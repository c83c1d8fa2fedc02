/*
 * Defines the passive skills A001 to A016 and B001 to B005 as SkillBase subclasses, each holding
 * fixed data plus one battle action. setInfo fills the shared SkillBase fields: id, type, mode,
 * name, power, hierarchy, timing, description, count, dominion and index. execCalac later applies
 * the effect. Each execCalac does nothing unless execActive is set. Otherwise it fetches the
 * battle calculation object and passes the skill's own fields, a boolean flag and zero to three
 * race strings to one btlCalc method, and it always returns null. The method chosen follows the
 * target named in the description: SkillExecEndDawnTeam for 敵師団, SkillExecEndDawnSuper for 敵軍団 and
 * SkillExecEndDawnRadiation for 敵目標.
 */
using System;
using System.Collections.Generic;
///<summary>
/// ========================================
///  キャラスキル独自情報定義ファイル
/// ========================================
/// __クラスリスト__
/// * Skill_A### … passive A番目
/// * Skill_B### … passive B番目
/// </summary>
/// 

namespace SkillConfig
{
    #region 攻撃スキル
    /// <summary>
    /// Every skill class in this file carries both Serializable and SkillClassSetup, so a new skill
    /// added beside these should be declared the same way to match its neighbours.
    /// </summary>
    [Serializable,SkillClassSetup]
    public class Skill_A001 : SkillBase
    {
        /// <summary>
        /// Fills all descriptive fields in one pass. id is what SkillDataControl.DelSkill compares,
        /// so two classes sharing an id could not be told apart there.
        /// </summary>
        public override void setInfo()
        {
            this.id = "A001";
            // Passive2 lets the skill pass the Passive0 to Passive9 filter in
            // SkillDataControl.GetPassiveSkillView, and mode Skill passes that method's ItemSkill
            // exclusion.
            this.type = SkillBase.SkillType.Passive2;
            this.mode = SkillBase.SkillMode.Skill;
            this.name = "火炎砲弾";
            // power is 0 for every skill in this file and is forwarded unchanged to btlCalc.
            // DelSkill with three int arguments also requires power == args[2], so args[2] must be
            // 0 to remove one of these skills.
            this.power = 0;
            // hierarchy is copied from the inherited Hierarchy member rather than set to a literal
            // like the neighbouring fields.
            this.hierarchy = this.Hierarchy;
            // 開幕 is the timing for every A skill; the B skills at the end of the file use 継続
            // instead.
            this.timing = SkillBase.SkillTiming.開幕;
            // The races named in this text as unaffected are exactly the strings passed at the end
            // of the btlCalc call in execCalac. When one is changed, the other has to be changed
            // with it.
            comment = "敵師団に火属性の開幕ダメージ。種族「炎」は効果がない。障壁、結界、吸収、反射で効果が軽減される";
            // count starts at SkillBase.MAXCOUNT. SkillDataControl.Dec lowers it through
            // skills.Dec, and Del removes the skill once it reaches zero or below.
            this.count = SkillBase.MAXCOUNT;
            // -1 is the starting value. SkillDataControl.SetSkillBase calls SetDominion only when
            // the source unit has a valid division and a dominion above -1.
            this.dominion = -1;
            // DelSkill compares a skill's index with its first int argument, so DelSkill("A001",
            // -1) targets an A001 that still holds this value.
            this.index = -1;
        }

        /// <summary>
        /// キャスト
        /// </summary>
        public override List<string> execCalac()
        {
            // When execActive is false the cast is a no-op that still returns null.
            if (this.execActive)
            {
                // GetBattleCalcObj runs on every cast, immediately before btlCalc is read, so no
                // earlier setup of btlCalc by this class is relied on.
                this.GetBattleCalcObj();
                // Argument order: source division, index, timing, source unit, id, name, power,
                // then the flag, then the immune races. The flag is false in every skill whose
                // description says 障壁, 結界, 吸収 and 反射 reduce the damage. The single race string
                // here is 炎.
                this.btlCalc.SkillExecEndDawnTeam(this.divFrom, this.index, this.timing, this.unitFrom, this.id, this.name, this.power, false, "炎");
            }

            // Always null, so callers get no string list back from any skill in this file.
            return null;
        }
    }

    [Serializable,SkillClassSetup]
    public class Skill_A002 : SkillBase
    {
        /// <summary>
        /// Identical to A001 apart from id, name, description and the race string passed in
        /// execCalac.
        /// </summary>
        public override void setInfo()
        {
            this.id = "A002";
            this.type = SkillBase.SkillType.Passive2;
            this.mode = SkillBase.SkillMode.Skill;
            this.name = "水流砲弾";
            this.power = 0;
            this.hierarchy = this.Hierarchy;
            this.timing = SkillBase.SkillTiming.開幕;
            comment = "敵師団に水属性の開幕ダメージ。種族「海」は効果がない。障壁、結界、吸収、反射で効果が軽減される";
            this.count = SkillBase.MAXCOUNT;
            this.dominion = -1;
            this.index = -1;
        }

        /// <summary>
        /// キャスト
        /// </summary>
        public override List<string> execCalac()
        {
            if (this.execActive)
            {
                this.GetBattleCalcObj();
                // Same Team call as A001, with 海 as the only immune race, matching the 種族 named in
                // the description.
                this.btlCalc.SkillExecEndDawnTeam(this.divFrom, this.index, this.timing, this.unitFrom, this.id, this.name, this.power, false, "海");
            }

            return null;
        }
    }

    [Serializable,SkillClassSetup]
    public class Skill_A003 : SkillBase
    {
        public override void setInfo()
        {
            // Each A skill's id string and class-name suffix are the same, as here with A003.
            this.id = "A003";
            this.type = SkillBase.SkillType.Passive2;
            this.mode = SkillBase.SkillMode.Skill;
            this.name = "氷撃砲弾";
            this.power = 0;
            this.hierarchy = this.Hierarchy;
            this.timing = SkillBase.SkillTiming.開幕;
            comment = "敵師団に氷属性の開幕ダメージ。種族「氷」は効果がない。障壁、結界、吸収、反射で効果が軽減される";
            this.count = SkillBase.MAXCOUNT;
            this.dominion = -1;
            this.index = -1;
        }

        /// <summary>
        /// キャスト
        /// </summary>
        public override List<string> execCalac()
        {
            if (this.execActive)
            {
                this.GetBattleCalcObj();
                // 氷 is the single race string, matching the description; the flag stays false
                // because the reductions apply.
                this.btlCalc.SkillExecEndDawnTeam(this.divFrom, this.index, this.timing, this.unitFrom, this.id, this.name, this.power, false, "氷");
            }

            return null;
        }
    }

    [Serializable,SkillClassSetup]
    public class Skill_A004 : SkillBase
    {
        public override void setInfo()
        {
            this.id = "A004";
            this.type = SkillBase.SkillType.Passive2;
            this.mode = SkillBase.SkillMode.Skill;
            this.name = "雷撃砲弾";
            this.power = 0;
            this.hierarchy = this.Hierarchy;
            this.timing = SkillBase.SkillTiming.開幕;
            comment = "敵師団に雷属性の開幕ダメージ。種族「雷」は効果がない。障壁、結界、吸収、反射で効果が軽減される";
            this.count = SkillBase.MAXCOUNT;
            this.dominion = -1;
            this.index = -1;
        }

        /// <summary>
        /// キャスト
        /// </summary>
        public override List<string> execCalac()
        {
            if (this.execActive)
            {
                this.GetBattleCalcObj();
                // 雷 is the only race passed. The element itself is not an argument, so btlCalc
                // receives only id and name to tell these skills apart.
                this.btlCalc.SkillExecEndDawnTeam(this.divFrom, this.index, this.timing, this.unitFrom, this.id, this.name, this.power, false, "雷");
            }

            return null;
        }
    }

    [Serializable,SkillClassSetup]
    public class Skill_A005 : SkillBase
    {
        public override void setInfo()
        {
            this.id = "A005";
            this.type = SkillBase.SkillType.Passive2;
            this.mode = SkillBase.SkillMode.Skill;
            this.name = "毒気砲弾";
            this.power = 0;
            this.hierarchy = this.Hierarchy;
            this.timing = SkillBase.SkillTiming.開幕;
            // This description says the reductions do not apply, which is why execCalac passes
            // true instead of false.
            comment = "敵師団に毒属性の開幕ダメージ。種族「毒・死・器」は効果がない。障壁、結界、吸収、反射で効果が軽減されない";
            this.count = SkillBase.MAXCOUNT;
            this.dominion = -1;
            this.index = -1;
        }

        /// <summary>
        /// キャスト
        /// </summary>
        public override List<string> execCalac()
        {
            if (this.execActive)
            {
                this.GetBattleCalcObj();
                // The flag is true here and three race strings follow: 毒, 死 and 器. Across this
                // file the call is made with zero, one, two or three race strings.
                this.btlCalc.SkillExecEndDawnTeam(this.divFrom, this.index, this.timing, this.unitFrom, this.id, this.name, this.power, true, "毒", "死", "器");
            }

            return null;
        }
    }

    [Serializable,SkillClassSetup]
    public class Skill_A006 : SkillBase
    {
        public override void setInfo()
        {
            this.id = "A006";
            this.type = SkillBase.SkillType.Passive2;
            this.mode = SkillBase.SkillMode.Skill;
            this.name = "神術砲弾";
            this.power = 0;
            this.hierarchy = this.Hierarchy;
            this.timing = SkillBase.SkillTiming.開幕;
            // No immune race is named in this description, so execCalac passes no race strings.
            comment = "敵師団に光属性の開幕ダメージ。障壁、結界、吸収、反射で効果が軽減される";
            this.count = SkillBase.MAXCOUNT;
            this.dominion = -1;
            this.index = -1;
        }

        /// <summary>
        /// キャスト
        /// </summary>
        public override List<string> execCalac()
        {
            if (this.execActive)
            {
                this.GetBattleCalcObj();
                // The call ends at the flag, with no race strings, matching a description that
                // lists no immune race.
                this.btlCalc.SkillExecEndDawnTeam(this.divFrom, this.index, this.timing, this.unitFrom, this.id, this.name, this.power, false);
            }

            return null;
        }
    }

    [Serializable,SkillClassSetup]
    public class Skill_A007 : SkillBase
    {
        public override void setInfo()
        {
            this.id = "A007";
            this.type = SkillBase.SkillType.Passive2;
            this.mode = SkillBase.SkillMode.Skill;
            this.name = "魔術砲弾";
            this.power = 0;
            this.hierarchy = this.Hierarchy;
            this.timing = SkillBase.SkillTiming.開幕;
            comment = "敵師団に闇属性の開幕ダメージ。障壁、結界、吸収、反射で効果が軽減される";
            this.count = SkillBase.MAXCOUNT;
            this.dominion = -1;
            this.index = -1;
        }

        /// <summary>
        /// キャスト
        /// </summary>
        public override List<string> execCalac()
        {
            if (this.execActive)
            {
                this.GetBattleCalcObj();
                // Same call as A006. Only id, name and the element in the description differ, and
                // the element is not among the arguments.
                this.btlCalc.SkillExecEndDawnTeam(this.divFrom, this.index, this.timing, this.unitFrom, this.id, this.name, this.power, false);
            }

            return null;
        }
    }

    #endregion


    #region 攻撃スキル target:敵軍団
    /// <summary>
    /// A008 to A014 repeat A001 to A007 element for element. They differ in calling
    /// SkillExecEndDawnSuper, the method used wherever the description targets 敵軍団 instead of 敵師団.
    /// </summary>
    [Serializable,SkillClassSetup]
    public class Skill_A008 : SkillBase
    {
        public override void setInfo()
        {
            this.id = "A008";
            this.type = SkillBase.SkillType.Passive2;
            this.mode = SkillBase.SkillMode.Skill;
            this.name = "超火炎砲";
            this.power = 0;
            this.hierarchy = this.Hierarchy;
            this.timing = SkillBase.SkillTiming.開幕;
            // Compared with A001, only the target wording changes, from 敵師団 to 敵軍団. The immune
            // race and the reductions stay the same.
            comment = "敵軍団に火属性の開幕ダメージ。種族「炎」は効果がない。障壁、結界、吸収、反射で効果が軽減される";
            this.count = SkillBase.MAXCOUNT;
            this.dominion = -1;
            this.index = -1;
        }
        /// <summary>
        /// キャスト
        /// </summary>
        public override List<string> execCalac()
        {
            if (this.execActive)
            {
                this.GetBattleCalcObj();
                // Takes the same argument order as SkillExecEndDawnTeam in A001, so only the
                // method name separates the 軍団 version from the 師団 one.
                this.btlCalc.SkillExecEndDawnSuper(this.divFrom, this.index, this.timing, this.unitFrom, this.id, this.name, this.power, false, "炎");
            }

            return null;
        }
    }

    [Serializable,SkillClassSetup]
    public class Skill_A009 : SkillBase
    {
        public override void setInfo()
        {
            this.id = "A009";
            this.type = SkillBase.SkillType.Passive2;
            this.mode = SkillBase.SkillMode.Skill;
            this.name = "超水流砲";
            this.power = 0;
            this.hierarchy = this.Hierarchy;
            this.timing = SkillBase.SkillTiming.開幕;
            comment = "敵軍団に水属性の開幕ダメージ。種族「海」は効果がない。障壁、結界、吸収、反射で効果が軽減される";
            this.count = SkillBase.MAXCOUNT;
            this.dominion = -1;
            this.index = -1;
        }
        /// <summary>
        /// キャスト
        /// </summary>
        public override List<string> execCalac()
        {
            if (this.execActive)
            {
                this.GetBattleCalcObj();
                // 海 is passed as the immune race, as in A002, but to the Super call.
                this.btlCalc.SkillExecEndDawnSuper(this.divFrom, this.index, this.timing, this.unitFrom, this.id, this.name, this.power, false, "海");
            }

            return null;
        }
    }

    [Serializable,SkillClassSetup]
    public class Skill_A010 : SkillBase
    {
        public override void setInfo()
        {
            this.id = "A010";
            this.type = SkillBase.SkillType.Passive2;
            this.mode = SkillBase.SkillMode.Skill;
            this.name = "超氷撃砲";
            this.power = 0;
            this.hierarchy = this.Hierarchy;
            this.timing = SkillBase.SkillTiming.開幕;
            comment = "敵軍団に氷属性の開幕ダメージ。種族「氷」は効果がない。障壁、結界、吸収、反射で効果が軽減される";
            this.count = SkillBase.MAXCOUNT;
            this.dominion = -1;
            this.index = -1;
        }
        /// <summary>
        /// キャスト
        /// </summary>
        public override List<string> execCalac()
        {
            if (this.execActive)
            {
                this.GetBattleCalcObj();
                // Mirrors A003's call with the Super method, keeping 氷 as the only race.
                this.btlCalc.SkillExecEndDawnSuper(this.divFrom, this.index, this.timing, this.unitFrom, this.id, this.name, this.power, false, "氷");
            }

            return null;
        }
    }

    [Serializable,SkillClassSetup]
    public class Skill_A011 : SkillBase
    {
        public override void setInfo()
        {
            this.id = "A011";
            this.type = SkillBase.SkillType.Passive2;
            this.mode = SkillBase.SkillMode.Skill;
            this.name = "超雷撃砲";
            this.power = 0;
            this.hierarchy = this.Hierarchy;
            this.timing = SkillBase.SkillTiming.開幕;
            comment = "敵軍団に雷属性の開幕ダメージ。種族「雷」は効果がない。障壁、結界、吸収、反射で効果が軽減される";
            this.count = SkillBase.MAXCOUNT;
            this.dominion = -1;
            this.index = -1;
        }
        /// <summary>
        /// キャスト
        /// </summary>
        public override List<string> execCalac()
        {
            if (this.execActive)
            {
                this.GetBattleCalcObj();
                // Mirrors A004 with the Super method and the race 雷.
                this.btlCalc.SkillExecEndDawnSuper(this.divFrom, this.index, this.timing, this.unitFrom, this.id, this.name, this.power, false, "雷");
            }

            return null;
        }
    }

    [Serializable,SkillClassSetup]
    public class Skill_A012 : SkillBase
    {
        public override void setInfo()
        {
            this.id = "A012";
            this.type = SkillBase.SkillType.Passive2;
            this.mode = SkillBase.SkillMode.Skill;
            this.name = "超毒気砲";
            this.power = 0;
            this.hierarchy = this.Hierarchy;
            this.timing = SkillBase.SkillTiming.開幕;
            // The Super counterpart of A005. Its description likewise says the reductions do not
            // apply, so execCalac passes true.
            comment = "敵軍団に毒属性の開幕ダメージ。種族「毒・死・器」は効果がない。障壁、結界、吸収、反射で効果が軽減されない";
            this.count = SkillBase.MAXCOUNT;
            this.dominion = -1;
            this.index = -1;
        }
        /// <summary>
        /// キャスト
        /// </summary>
        public override List<string> execCalac()
        {
            if (this.execActive)
            {
                this.GetBattleCalcObj();
                // The flag is true and the three races 毒, 死 and 器 follow, as in A005, but on the
                // 軍団 call.
                this.btlCalc.SkillExecEndDawnSuper(this.divFrom, this.index, this.timing, this.unitFrom, this.id, this.name, this.power, true, "毒", "死", "器");
            }

            return null;
        }
    }

    [Serializable,SkillClassSetup]
    public class Skill_A013 : SkillBase
    {
        public override void setInfo()
        {
            this.id = "A013";
            this.type = SkillBase.SkillType.Passive2;
            this.mode = SkillBase.SkillMode.Skill;
            this.name = "超神術砲";
            this.power = 0;
            this.hierarchy = this.Hierarchy;
            this.timing = SkillBase.SkillTiming.開幕;
            comment = "敵軍団に光属性の開幕ダメージ。障壁、結界、吸収、反射で効果が軽減される";
            this.count = SkillBase.MAXCOUNT;
            this.dominion = -1;
            this.index = -1;
        }
        /// <summary>
        /// キャスト
        /// </summary>
        public override List<string> execCalac()
        {
            if (this.execActive)
            {
                this.GetBattleCalcObj();
                // No race strings, like A006, because the description names no immune race.
                this.btlCalc.SkillExecEndDawnSuper(this.divFrom, this.index, this.timing, this.unitFrom, this.id, this.name, this.power, false);
            }

            return null;
        }
    }

    [Serializable,SkillClassSetup]
    public class Skill_A014 : SkillBase
    {
        public override void setInfo()
        {
            this.id = "A014";
            this.type = SkillBase.SkillType.Passive2;
            this.mode = SkillBase.SkillMode.Skill;
            this.name = "超魔術砲";
            this.power = 0;
            this.hierarchy = this.Hierarchy;
            this.timing = SkillBase.SkillTiming.開幕;
            comment = "敵軍団に闇属性の開幕ダメージ。障壁、結界、吸収、反射で効果が軽減される";
            this.count = SkillBase.MAXCOUNT;
            this.dominion = -1;
            this.index = -1;
        }
        /// <summary>
        /// キャスト
        /// </summary>
        public override List<string> execCalac()
        {
            if (this.execActive)
            {
                this.GetBattleCalcObj();
                // Same arguments as A013. Only id, name and the element in the description
                // separate the two.
                this.btlCalc.SkillExecEndDawnSuper(this.divFrom, this.index, this.timing, this.unitFrom, this.id, this.name, this.power, false);
            }

            return null;
        }
    }
    #endregion


    #region 酸属性攻撃スキル
    /// <summary>
    /// A015 and A016 form the acid pair. Their flag is true and the two races 海 and 蟲 are passed.
    /// The halving by 削減治療 in their descriptions is not carried by any argument here.
    /// </summary>
    [Serializable,SkillClassSetup]
    public class Skill_A015 : SkillBase
    {
        public override void setInfo()
        {
            this.id = "A015";
            this.type = SkillBase.SkillType.Passive2;
            this.mode = SkillBase.SkillMode.Skill;
            this.name = "強酸砲弾";
            this.power = 0;
            this.hierarchy = this.Hierarchy;
            this.timing = SkillBase.SkillTiming.開幕;
            comment = "敵師団に酸属性の開幕ダメージ。種族「海・蟲」は効果がない。障壁、結界、吸収、反射で効果が軽減されない。削減治療でダメージ半減";
            this.count = SkillBase.MAXCOUNT;
            this.dominion = -1;
            this.index = -1;
        }
        /// <summary>
        /// キャスト
        /// </summary>
        public override List<string> execCalac()
        {
            if (this.execActive)
            {
                this.GetBattleCalcObj();
                // The Team call with two race strings, the only two-race case in this file.
                this.btlCalc.SkillExecEndDawnTeam(this.divFrom, this.index, this.timing, this.unitFrom, this.id, this.name, this.power, true, "海", "蟲");
            }

            return null;
        }
    }

    [Serializable,SkillClassSetup]
    public class Skill_A016 : SkillBase
    {
        public override void setInfo()
        {
            this.id = "A016";
            this.type = SkillBase.SkillType.Passive2;
            this.mode = SkillBase.SkillMode.Skill;
            this.name = "超強酸砲";
            this.power = 0;
            this.hierarchy = this.Hierarchy;
            this.timing = SkillBase.SkillTiming.開幕;
            comment = "敵軍団に酸属性の開幕ダメージ。種族「海・蟲」は効果がない。障壁、結界、吸収、反射で効果が軽減されない。削減治療でダメージ半減";
            this.count = SkillBase.MAXCOUNT;
            this.dominion = -1;
            this.index = -1;
        }
        /// <summary>
        /// キャスト
        /// </summary>
        public override List<string> execCalac()
        {
            if (this.execActive)
            {
                this.GetBattleCalcObj();
                // Same arguments as A015, sent to the Super method to match the 敵軍団 target in the
                // description.
                this.btlCalc.SkillExecEndDawnSuper(this.divFrom, this.index, this.timing, this.unitFrom, this.id, this.name, this.power, true, "海", "蟲");
            }

            return null;
        }
    }
    #endregion
}


namespace SkillConfig
{

    #region 追加継続ダメージスキル
    /// <summary>
    /// B001 to B005 mirror A001 to A005. They use timing 継続 and SkillExecEndDawnRadiation, the call
    /// used where the description targets 敵目標. There is no B counterpart for the light, dark or
    /// acid skills.
    /// </summary>
    [Serializable,SkillClassSetup]
    public class Skill_B001 : SkillBase
    {
        public override void setInfo()
        {
            this.id = "B001";
            this.type = SkillBase.SkillType.Passive2;
            this.mode = SkillBase.SkillMode.Skill;
            this.name = "火炎放射";
            this.power = 0;
            this.hierarchy = this.Hierarchy;
            // Apart from id, name and description, this timing is the only setInfo difference from
            // A001.
            this.timing = SkillBase.SkillTiming.継続;
            comment = "敵目標に火属性の継続ダメージ。種族「炎」は効果がない。障壁、結界、吸収、反射で効果が軽減される";
            this.count = SkillBase.MAXCOUNT;
            this.dominion = -1;
            this.index = -1;
        }

        /// <summary>
        /// キャスト
        /// </summary>
        public override List<string> execCalac()
        {
            if (this.execActive)
            {
                this.GetBattleCalcObj();
                // The Radiation call takes the same argument order as the Team and Super calls.
                // The race 炎 is passed as in A001.
                this.btlCalc.SkillExecEndDawnRadiation(this.divFrom, this.index, this.timing, this.unitFrom, this.id, this.name, this.power, false, "炎");
            }

            return null;
        }
    }

    [Serializable,SkillClassSetup]
    public class Skill_B002 : SkillBase
    {
        public override void setInfo()
        {
            this.id = "B002";
            this.type = SkillBase.SkillType.Passive2;
            this.mode = SkillBase.SkillMode.Skill;
            this.name = "水流放射";
            this.power = 0;
            this.hierarchy = this.Hierarchy;
            this.timing = SkillBase.SkillTiming.継続;
            comment = "敵目標に水属性の継続ダメージ。種族「海」は効果がない。障壁、結界、吸収、反射で効果が軽減される";
            this.count = SkillBase.MAXCOUNT;
            this.dominion = -1;
            this.index = -1;
        }

        /// <summary>
        /// キャスト
        /// </summary>
        public override List<string> execCalac()
        {
            if (this.execActive)
            {
                this.GetBattleCalcObj();
                // 海 is the single race string, matching B002's description.
                this.btlCalc.SkillExecEndDawnRadiation(this.divFrom, this.index, this.timing, this.unitFrom, this.id, this.name, this.power, false, "海");
            }

            return null;
        }
    }

    [Serializable,SkillClassSetup]
    public class Skill_B003 : SkillBase
    {
        public override void setInfo()
        {
            this.id = "B003";
            this.type = SkillBase.SkillType.Passive2;
            this.mode = SkillBase.SkillMode.Skill;
            this.name = "氷撃放射";
            this.power = 0;
            this.hierarchy = this.Hierarchy;
            this.timing = SkillBase.SkillTiming.継続;
            comment = "敵目標に氷属性の継続ダメージ。種族「氷」は効果がない。障壁、結界、吸収、反射で効果が軽減される";
            this.count = SkillBase.MAXCOUNT;
            this.dominion = -1;
            this.index = -1;
        }

        /// <summary>
        /// キャスト
        /// </summary>
        public override List<string> execCalac()
        {
            if (this.execActive)
            {
                this.GetBattleCalcObj();
                // 氷 is passed with the flag false, as for the A versions of this element.
                this.btlCalc.SkillExecEndDawnRadiation(this.divFrom, this.index, this.timing, this.unitFrom, this.id, this.name, this.power, false, "氷");
            }

            return null;
        }
    }

    [Serializable,SkillClassSetup]
    public class Skill_B004 : SkillBase
    {
        public override void setInfo()
        {
            this.id = "B004";
            this.type = SkillBase.SkillType.Passive2;
            this.mode = SkillBase.SkillMode.Skill;
            this.name = "雷撃放射";
            this.power = 0;
            this.hierarchy = this.Hierarchy;
            this.timing = SkillBase.SkillTiming.継続;
            comment = "敵目標に雷属性の継続ダメージ。種族「雷」は効果がない。障壁、結界、吸収、反射で効果が軽減される";
            this.count = SkillBase.MAXCOUNT;
            this.dominion = -1;
            this.index = -1;
        }

        /// <summary>
        /// キャスト
        /// </summary>
        public override List<string> execCalac()
        {
            if (this.execActive)
            {
                this.GetBattleCalcObj();
                // 雷 is passed as the immune race, matching the description.
                this.btlCalc.SkillExecEndDawnRadiation(this.divFrom, this.index, this.timing, this.unitFrom, this.id, this.name, this.power, false, "雷");
            }

            return null;
        }
    }

    [Serializable,SkillClassSetup]
    public class Skill_B005 : SkillBase
    {
        public override void setInfo()
        {
            this.id = "B005";
            this.type = SkillBase.SkillType.Passive2;
            this.mode = SkillBase.SkillMode.Skill;
            this.name = "毒気放射";
            this.power = 0;
            this.hierarchy = this.Hierarchy;
            this.timing = SkillBase.SkillTiming.継続;
            // As with A005 and A012, the reductions are said not to apply, so execCalac sends
            // true.
            comment = "敵目標に毒属性の継続ダメージ。種族「毒・死・器」は効果がない。障壁、結界、吸収、反射で効果が軽減されない";
            this.count = SkillBase.MAXCOUNT;
            this.dominion = -1;
            this.index = -1;
        }

        /// <summary>
        /// キャスト
        /// </summary>
        public override List<string> execCalac()
        {
            if (this.execActive)
            {
                this.GetBattleCalcObj();
                // The flag is true with the three races 毒, 死 and 器, the last Radiation variant in
                // this file.
                this.btlCalc.SkillExecEndDawnRadiation(this.divFrom, this.index, this.timing, this.unitFrom, this.id, this.name, this.power, true, "毒", "死", "器");
            }

            // Returns null like every other execCalac here.
            return null;
        }
    }
    #endregion
}
