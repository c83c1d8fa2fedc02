/*
 * Seventeen passive command skills that differ only in id, name, description text and one
 * DataSetDef.STR_TRIBE index. When execActive is set, each execCalac fetches the battle
 * calculator, calls SkillExecM1 with the holder's division and unit, the chosen tribe string,
 * power and value, and returns null. The indices used are 0–6 and 8–17, each exactly once. Index 7
 * is absent here and is the one Skill_L100 passes to SkillExecL1. The index order breaks from the
 * class order at M009 and M010.
 */
using System;
using System.Collections.Generic;


namespace SkillConfig
{
    //技能発動枠の雛形 師団指揮 性別
    [Serializable]
    [SkillClassSetupAttribute]
    public class Skill_M001 : SkillBase
    {
        //レコード型という技能構造体を作るクラス。必ず全ての型で全項目を記述する
        //継承型の場合型が無くても表示される
        public override void setInfo()
        {
            // The id, name and description are the only metadata that differ from the other M
            // classes; every other field is set the same way.
            this.id = "M001";
            this.type = SkillBase.SkillType.Passive0;
            this.mode = SkillMode.Skill;
            this.name = "男性指揮";
            this.power = 0;
            this.hierarchy = Hierarchy;
            this.timing = SkillBase.SkillTiming.オール;
            // These descriptions speak of a percentage bonus, while Skill_L100's text for
            // STR_TRIBE[7] speaks of a flat skill-value bonus and calls SkillExecL1 instead of
            // SkillExecM1.
            this.comment = "種族「男」を持つ味方の各能力値をスキル値％分強化する。所持者が生存している場合のみ、本人は効果がない";
            this.count = MAXCOUNT;
            this.dominion = -1;
            this.index = -1;
        }

        public override List<string> execCalac()
        {
            if (execActive)
            {
                GetBattleCalcObj();
                // Index 0 of the tribe table; together with M002's index 1, it covers the two
                // gender entries named in the class headers.
                btlCalc.SkillExecM1(divFrom, unitFrom, DataSetDef.STR_TRIBE[0], power, value);
            }
            return null;
        }

    }

    //技能発動枠の雛形 師団指揮 性別
    [Serializable]
    [SkillClassSetupAttribute]
    public class Skill_M002 : SkillBase
    {
        //レコード型という技能構造体を作るクラス。必ず全ての型で全項目を記述する
        //継承型の場合型が無くても表示される
        public override void setInfo()
        {
            this.id = "M002";
            this.type = SkillBase.SkillType.Passive0;
            this.mode = SkillMode.Skill;
            this.name = "女性指揮";
            this.power = 0;
            this.hierarchy = Hierarchy;
            this.timing = SkillBase.SkillTiming.オール;
            // The holder-alive and not-the-holder conditions appear only in this text, because
            // execCalac checks execActive alone.
            this.comment = "種族「女」を持つ味方の各能力値をスキル値％分強化する。所持者が生存している場合のみ、本人は効果がない";
            this.count = MAXCOUNT;
            this.dominion = -1;
            this.index = -1;
        }

        public override List<string> execCalac()
        {
            if (execActive)
            {
                GetBattleCalcObj();
                // Index 1, the second gender entry, paired with the female description.
                btlCalc.SkillExecM1(divFrom, unitFrom, DataSetDef.STR_TRIBE[1], power, value);
            }
            return null;
        }

    }

    //技能発動枠の雛形 師団指揮 種族
    [Serializable]
    [SkillClassSetupAttribute]
    public class Skill_M003 : SkillBase
    {
        //レコード型という技能構造体を作るクラス。必ず全ての型で全項目を記述する
        //継承型の場合型が無くても表示される
        public override void setInfo()
        {
            this.id = "M003";
            this.type = SkillBase.SkillType.Passive0;
            this.mode = SkillMode.Skill;
            this.name = "人間指揮";
            this.power = 0;
            this.hierarchy = Hierarchy;
            this.timing = SkillBase.SkillTiming.オール;
            this.comment = "種族「人」を持つ味方の各能力値をスキル値％分強化する。所持者が生存している場合のみ、本人は効果がない";
            this.count = MAXCOUNT;
            this.dominion = -1;
            this.index = -1;
        }

        public override List<string> execCalac()
        {
            if (execActive)
            {
                GetBattleCalcObj();
                // Index 2, the first of the tribe entries used by the race-command skills.
                btlCalc.SkillExecM1(divFrom, unitFrom, DataSetDef.STR_TRIBE[2], power, value);
            }
            return null;
        }

    }

    //技能発動枠の雛形 師団指揮 種族
    [Serializable]
    [SkillClassSetupAttribute]
    public class Skill_M004 : SkillBase
    {
        //レコード型という技能構造体を作るクラス。必ず全ての型で全項目を記述する
        //継承型の場合型が無くても表示される
        public override void setInfo()
        {
            this.id = "M004";
            this.type = SkillBase.SkillType.Passive0;
            this.mode = SkillMode.Skill;
            this.name = "魔族指揮";
            this.power = 0;
            this.hierarchy = Hierarchy;
            this.timing = SkillBase.SkillTiming.オール;
            this.comment = "種族「魔」を持つ味方の各能力値をスキル値％分強化する。所持者が生存している場合のみ、本人は効果がない";
            this.count = MAXCOUNT;
            this.dominion = -1;
            this.index = -1;
        }

        public override List<string> execCalac()
        {
            if (execActive)
            {
                GetBattleCalcObj();
                // Index 3, paired with the demon description.
                btlCalc.SkillExecM1(divFrom, unitFrom, DataSetDef.STR_TRIBE[3], power, value);
            }
            return null;
        }

    }

    //技能発動枠の雛形 師団指揮 種族
    [Serializable]
    [SkillClassSetupAttribute]
    public class Skill_M005 : SkillBase
    {
        //レコード型という技能構造体を作るクラス。必ず全ての型で全項目を記述する
        //継承型の場合型が無くても表示される
        public override void setInfo()
        {
            this.id = "M005";
            this.type = SkillBase.SkillType.Passive0;
            this.mode = SkillMode.Skill;
            this.name = "神族指揮";
            this.power = 0;
            this.hierarchy = Hierarchy;
            this.timing = SkillBase.SkillTiming.オール;
            this.comment = "種族「神」を持つ味方の各能力値をスキル値％分強化する。所持者が生存している場合のみ、本人は効果がない";
            this.count = MAXCOUNT;
            this.dominion = -1;
            this.index = -1;
        }

        public override List<string> execCalac()
        {
            if (execActive)
            {
                GetBattleCalcObj();
                // Index 4, paired with the divine description.
                btlCalc.SkillExecM1(divFrom, unitFrom, DataSetDef.STR_TRIBE[4], power, value);
            }
            return null;
        }

    }

    //技能発動枠の雛形 師団指揮 種族
    [Serializable]
    [SkillClassSetupAttribute]
    public class Skill_M006 : SkillBase
    {
        //レコード型という技能構造体を作るクラス。必ず全ての型で全項目を記述する
        //継承型の場合型が無くても表示される
        public override void setInfo()
        {
            this.id = "M006";
            this.type = SkillBase.SkillType.Passive0;
            this.mode = SkillMode.Skill;
            this.name = "獣族指揮";
            this.power = 0;
            this.hierarchy = Hierarchy;
            this.timing = SkillBase.SkillTiming.オール;
            this.comment = "種族「獣」を持つ味方の各能力値をスキル値％分強化する。所持者が生存している場合のみ、本人は効果がない";
            this.count = MAXCOUNT;
            this.dominion = -1;
            this.index = -1;
        }

        public override List<string> execCalac()
        {
            if (execActive)
            {
                GetBattleCalcObj();
                // Index 5, paired with the beast description.
                btlCalc.SkillExecM1(divFrom, unitFrom, DataSetDef.STR_TRIBE[5], power, value);
            }
            return null;
        }

    }

    //技能発動枠の雛形 師団指揮 種族
    [Serializable]
    [SkillClassSetupAttribute]
    public class Skill_M007 : SkillBase
    {
        //レコード型という技能構造体を作るクラス。必ず全ての型で全項目を記述する
        //継承型の場合型が無くても表示される
        public override void setInfo()
        {
            this.id = "M007";
            this.type = SkillBase.SkillType.Passive0;
            this.mode = SkillMode.Skill;
            this.name = "樹霊指揮";
            this.power = 0;
            this.hierarchy = Hierarchy;
            this.timing = SkillBase.SkillTiming.オール;
            this.comment = "種族「樹」を持つ味方の各能力値をスキル値％分強化する。所持者が生存している場合のみ、本人は効果がない";
            this.count = MAXCOUNT;
            this.dominion = -1;
            this.index = -1;
        }

        public override List<string> execCalac()
        {
            if (execActive)
            {
                GetBattleCalcObj();
                // Index 6, the last index before the gap at 7.
                btlCalc.SkillExecM1(divFrom, unitFrom, DataSetDef.STR_TRIBE[6], power, value);
            }
            return null;
        }

    }

    //技能発動枠の雛形 師団指揮 種族
    [Serializable]
    [SkillClassSetupAttribute]
    public class Skill_M008 : SkillBase
    {
        //レコード型という技能構造体を作るクラス。必ず全ての型で全項目を記述する
        //継承型の場合型が無くても表示される
        public override void setInfo()
        {
            this.id = "M008";
            this.type = SkillBase.SkillType.Passive0;
            this.mode = SkillMode.Skill;
            this.name = "海洋指揮";
            this.power = 0;
            this.hierarchy = Hierarchy;
            this.timing = SkillBase.SkillTiming.オール;
            this.comment = "種族「海」を持つ味方の各能力値をスキル値％分強化する。所持者が生存している場合のみ、本人は効果がない";
            this.count = MAXCOUNT;
            this.dominion = -1;
            this.index = -1;
        }

        public override List<string> execCalac()
        {
            if (execActive)
            {
                GetBattleCalcObj();
                // Index 8 rather than 7, because index 7 goes to Skill_L100's land filter.
                btlCalc.SkillExecM1(divFrom, unitFrom, DataSetDef.STR_TRIBE[8], power, value);
            }
            return null;
        }

    }

    //技能発動枠の雛形 師団指揮 種族
    [Serializable]
    [SkillClassSetupAttribute]
    public class Skill_M009 : SkillBase
    {
        //レコード型という技能構造体を作るクラス。必ず全ての型で全項目を記述する
        //継承型の場合型が無くても表示される
        public override void setInfo()
        {
            this.id = "M009";
            this.type = SkillBase.SkillType.Passive0;
            this.mode = SkillMode.Skill;
            this.name = "竜族指揮";
            this.power = 0;
            this.hierarchy = Hierarchy;
            this.timing = SkillBase.SkillTiming.オール;
            this.comment = "種族「竜」を持つ味方の各能力値をスキル値％分強化する。所持者が生存している場合のみ、本人は効果がない";
            this.count = MAXCOUNT;
            this.dominion = -1;
            this.index = -1;
        }

        public override List<string> execCalac()
        {
            if (execActive)
            {
                GetBattleCalcObj();
                // Index 10 while the next class uses 9, so match skills to tribes by this number,
                // not by class order.
                btlCalc.SkillExecM1(divFrom, unitFrom, DataSetDef.STR_TRIBE[10], power, value);
            }
            return null;
        }

    }

    //技能発動枠の雛形 師団指揮 種族
    [Serializable]
    [SkillClassSetupAttribute]
    public class Skill_M010 : SkillBase
    {
        //レコード型という技能構造体を作るクラス。必ず全ての型で全項目を記述する
        //継承型の場合型が無くても表示される
        public override void setInfo()
        {
            this.id = "M010";
            this.type = SkillBase.SkillType.Passive0;
            this.mode = SkillMode.Skill;
            this.name = "器兵指揮";
            this.power = 0;
            this.hierarchy = Hierarchy;
            this.timing = SkillBase.SkillTiming.オール;
            this.comment = "種族「器」を持つ味方の各能力値をスキル値％分強化する。所持者が生存している場合のみ、本人は効果がない";
            this.count = MAXCOUNT;
            this.dominion = -1;
            this.index = -1;
        }

        public override List<string> execCalac()
        {
            if (execActive)
            {
                GetBattleCalcObj();
                // Index 9, the entry the previous class skips over.
                btlCalc.SkillExecM1(divFrom, unitFrom, DataSetDef.STR_TRIBE[9], power, value);
            }
            return null;
        }

    }

    //技能発動枠の雛形 師団指揮 種族
    [Serializable]
    [SkillClassSetupAttribute]
    public class Skill_M011 : SkillBase
    {
        //レコード型という技能構造体を作るクラス。必ず全ての型で全項目を記述する
        //継承型の場合型が無くても表示される
        public override void setInfo()
        {
            this.id = "M011";
            this.type = SkillBase.SkillType.Passive0;
            this.mode = SkillMode.Skill;
            this.name = "死者指揮";
            this.power = 0;
            this.hierarchy = Hierarchy;
            this.timing = SkillBase.SkillTiming.オール;
            this.comment = "種族「死」を持つ味方の各能力値をスキル値％分強化する。所持者が生存している場合のみ、本人は効果がない";
            this.count = MAXCOUNT;
            this.dominion = -1;
            this.index = -1;
        }

        public override List<string> execCalac()
        {
            if (execActive)
            {
                GetBattleCalcObj();
                // Index 11; from here on each class uses the next index in class order.
                btlCalc.SkillExecM1(divFrom, unitFrom, DataSetDef.STR_TRIBE[11], power, value);
            }
            return null;
        }

    }

    //技能発動枠の雛形 師団指揮 種族
    [Serializable]
    [SkillClassSetupAttribute]
    public class Skill_M012 : SkillBase
    {
        //レコード型という技能構造体を作るクラス。必ず全ての型で全項目を記述する
        //継承型の場合型が無くても表示される
        public override void setInfo()
        {
            this.id = "M012";
            this.type = SkillBase.SkillType.Passive0;
            this.mode = SkillMode.Skill;
            this.name = "蟲族指揮";
            this.power = 0;
            this.hierarchy = Hierarchy;
            this.timing = SkillBase.SkillTiming.オール;
            this.comment = "種族「蟲」を持つ味方の各能力値をスキル値％分強化する。所持者が生存している場合のみ、本人は効果がない";
            this.count = MAXCOUNT;
            this.dominion = -1;
            this.index = -1;
        }

        public override List<string> execCalac()
        {
            if (execActive)
            {
                GetBattleCalcObj();
                // Index 12, paired with the insect description.
                btlCalc.SkillExecM1(divFrom, unitFrom, DataSetDef.STR_TRIBE[12], power, value);
            }
            return null;
        }

    }

    //技能発動枠の雛形 師団指揮 種族
    [Serializable]
    [SkillClassSetupAttribute]
    public class Skill_M013 : SkillBase
    {
        //レコード型という技能構造体を作るクラス。必ず全ての型で全項目を記述する
        //継承型の場合型が無くても表示される
        public override void setInfo()
        {
            this.id = "M013";
            this.type = SkillBase.SkillType.Passive0;
            this.mode = SkillMode.Skill;
            this.name = "炎霊指揮";
            this.power = 0;
            this.hierarchy = Hierarchy;
            this.timing = SkillBase.SkillTiming.オール;
            this.comment = "種族「炎」を持つ味方の各能力値をスキル値％分強化する。所持者が生存している場合のみ、本人は効果がない";
            this.count = MAXCOUNT;
            this.dominion = -1;
            this.index = -1;
        }

        public override List<string> execCalac()
        {
            if (execActive)
            {
                GetBattleCalcObj();
                // Index 13, paired with the flame description.
                btlCalc.SkillExecM1(divFrom, unitFrom, DataSetDef.STR_TRIBE[13], power, value);
            }
            return null;
        }

    }

    //技能発動枠の雛形 師団指揮 種族
    [Serializable]
    [SkillClassSetupAttribute]
    public class Skill_M014 : SkillBase
    {
        //レコード型という技能構造体を作るクラス。必ず全ての型で全項目を記述する
        //継承型の場合型が無くても表示される
        public override void setInfo()
        {
            this.id = "M014";
            this.type = SkillBase.SkillType.Passive0;
            this.mode = SkillMode.Skill;
            this.name = "雷霊指揮";
            this.power = 0;
            this.hierarchy = Hierarchy;
            this.timing = SkillBase.SkillTiming.オール;
            this.comment = "種族「雷」を持つ味方の各能力値をスキル値％分強化する。所持者が生存している場合のみ、本人は効果がない";
            this.count = MAXCOUNT;
            this.dominion = -1;
            this.index = -1;
        }

        public override List<string> execCalac()
        {
            if (execActive)
            {
                GetBattleCalcObj();
                // Index 14, paired with the thunder description.
                btlCalc.SkillExecM1(divFrom, unitFrom, DataSetDef.STR_TRIBE[14], power, value);
            }
            return null;
        }

    }

    //技能発動枠の雛形 師団指揮 種族
    [Serializable]
    [SkillClassSetupAttribute]
    public class Skill_M015 : SkillBase
    {
        //レコード型という技能構造体を作るクラス。必ず全ての型で全項目を記述する
        //継承型の場合型が無くても表示される
        public override void setInfo()
        {
            this.id = "M015";
            this.type = SkillBase.SkillType.Passive0;
            this.mode = SkillMode.Skill;
            this.name = "氷霊指揮";
            this.power = 0;
            this.hierarchy = Hierarchy;
            this.timing = SkillBase.SkillTiming.オール;
            this.comment = "種族「氷」を持つ味方の各能力値をスキル値％分強化する。所持者が生存している場合のみ、本人は効果がない";
            this.count = MAXCOUNT;
            this.dominion = -1;
            this.index = -1;
        }

        public override List<string> execCalac()
        {
            if (execActive)
            {
                GetBattleCalcObj();
                // Index 15, paired with the ice description.
                btlCalc.SkillExecM1(divFrom, unitFrom, DataSetDef.STR_TRIBE[15], power, value);
            }
            return null;
        }

    }

    //技能発動枠の雛形 師団指揮 種族
    [Serializable]
    [SkillClassSetupAttribute]
    public class Skill_M016 : SkillBase
    {
        //レコード型という技能構造体を作るクラス。必ず全ての型で全項目を記述する
        //継承型の場合型が無くても表示される
        public override void setInfo()
        {
            this.id = "M016";
            this.type = SkillBase.SkillType.Passive0;
            this.mode = SkillMode.Skill;
            this.name = "毒性指揮";
            this.power = 0;
            this.hierarchy = Hierarchy;
            this.timing = SkillBase.SkillTiming.オール;
            this.comment = "種族「毒」を持つ味方の各能力値をスキル値％分強化する。所持者が生存している場合のみ、本人は効果がない";
            this.count = MAXCOUNT;
            this.dominion = -1;
            this.index = -1;
        }

        public override List<string> execCalac()
        {
            if (execActive)
            {
                GetBattleCalcObj();
                // Index 16, paired with the poison description.
                btlCalc.SkillExecM1(divFrom, unitFrom, DataSetDef.STR_TRIBE[16], power, value);
            }
            return null;
        }

    }

    //技能発動枠の雛形 師団指揮 種族
    [Serializable]
    [SkillClassSetupAttribute]
    public class Skill_M017 : SkillBase
    {
        //レコード型という技能構造体を作るクラス。必ず全ての型で全項目を記述する
        //継承型の場合型が無くても表示される
        public override void setInfo()
        {
            this.id = "M017";
            this.type = SkillBase.SkillType.Passive0;
            this.mode = SkillMode.Skill;
            this.name = "飛行指揮";
            this.power = 0;
            this.hierarchy = Hierarchy;
            this.timing = SkillBase.SkillTiming.オール;
            this.comment = "種族「飛」を持つ味方の各能力値をスキル値％分強化する。所持者が生存している場合のみ、本人は効果がない";
            this.count = MAXCOUNT;
            this.dominion = -1;
            this.index = -1;
        }

        public override List<string> execCalac()
        {
            if (execActive)
            {
                GetBattleCalcObj();
                // Index 17, the highest tribe index used in the document.
                btlCalc.SkillExecM1(divFrom, unitFrom, DataSetDef.STR_TRIBE[17], power, value);
            }
            return null;
        }

    }

}
