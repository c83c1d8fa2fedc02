/*
 * Defines sixteen passive skills. Each one fills the same SkillBase metadata in setInfo and, in
 * execCalac, hands the holder's division, unit, power and value to one battle-calculator method.
 * When execActive is false nothing happens; otherwise GetBattleCalcObj runs first and btlCalc is
 * used after it. The classes differ only in id, name, description text and that call: L030 uses
 * SkillExecL1 with DataSetDef.NULL, L031–L034 use SkillExecL2 with selectors 0–3, L040–L045 use
 * SkillExecL3 with 0–5, L046–L049 use SkillExecL4 with 0–3, and L050 uses SkillExecL5 with no
 * selector. Every execCalac returns null.
 */
using System;
using System.Collections.Generic;


namespace SkillConfig
{
    //技能発動枠の雛形 ステータス値活性 +[n%]
    [Serializable]
    [SkillClassSetupAttribute]
    public class Skill_L030 : SkillBase
    {
        //レコード型という技能構造体を作るクラス。必ず全ての型で全項目を記述する
        //継承型の場合型が無くても表示される
        public override void setInfo()
        {
            // Every class in these files sets a different id string, so the id, not the class name
            // or its position, tells the skills apart.
            this.id = "L030";
            // Passive0 is shared by all sixteen classes here; in the whole document only
            // Skill_L101 uses a different type, LegionPassive0.
            this.type = SkillBase.SkillType.Passive0;
            this.mode = SkillMode.Skill;
            this.name = "師団活性";
            // power starts at 0 and execCalac passes it unchanged to the calculator, so unless
            // something reassigns it before execCalac runs, the calculator receives 0.
            this.power = 0;
            // Copies the inherited Hierarchy value rather than a literal, so the skill takes
            // whatever the base class holds when setInfo runs.
            this.hierarchy = Hierarchy;
            this.timing = SkillBase.SkillTiming.オール;
            // The holder-alive rule and the not-the-holder rule exist only in this text; execCalac
            // checks nothing but execActive, so any such rule can only take effect inside
            // SkillExecL1.
            this.comment = "味方の４種ステータスを性能値の数値分強化する。（所持者が生存している場合のみ、本人は効果がない）";
            // count takes the inherited MAXCOUNT instead of a fixed number, and so does every
            // other class in these files.
            this.count = MAXCOUNT;
            // dominion and index both start at -1 in every class of these files.
            this.dominion = -1;
            this.index = -1;
        }

        /// <summary>
        /// Looks up the calculator on each call instead of keeping it. The holder's division and
        /// unit go to SkillExecL1 with DataSetDef.NULL in the third slot, where Skill_L100 passes a
        /// tribe string.
        /// </summary>
        public override List<string> execCalac()
        {
            // 技能発動が取り下げられていたら何もしない
            if (execActive)
            {
                // Runs before any use of btlCalc, here and in every other execCalac in these
                // files.
                GetBattleCalcObj();                
                //SkillExecL1で技能のIndexを指定の一次計算処理を実行
                btlCalc.SkillExecL1(divFrom, unitFrom, DataSetDef.NULL, power, value);
            }
            // null comes back whether or not the skill ran, so the return value cannot tell the
            // caller which case happened.
            return null;
        }

    }


    //技能発動枠の雛形 攻撃布陣 攻撃値[n%]
    [Serializable]
    [SkillClassSetupAttribute]
    public class Skill_L031 : SkillBase
    {
        //レコード型という技能構造体を作るクラス。必ず全ての型で全項目を記述する
        //継承型の場合型が無くても表示される
        public override void setInfo()
        {
            this.id = "L031";
            this.type = SkillBase.SkillType.Passive0;
            this.mode = SkillMode.Skill;
            this.name = "攻撃布陣";
            this.power = 0;
            this.hierarchy = Hierarchy;
            this.timing = SkillBase.SkillTiming.オール;
            // The holder-alive and four-or-more-living-units conditions appear only in this text;
            // execCalac checks execActive alone, so they can take effect only inside SkillExecL2.
            this.comment = "スキル値分、攻撃値にボーナス（スキル所持者が生存している場合のみで、自師団ユニットが４体以上生存している時のみ）";
            this.count = MAXCOUNT;
            this.dominion = -1;
            this.index = -1;
        }

        public override List<string> execCalac()
        {
            if (execActive)
            {
                GetBattleCalcObj();
                // Selector 0. L032, L033 and L034 pass 1, 2 and 3 to the same method, following
                // the attack, defense, speed and intelligence order named in their descriptions.
                btlCalc.SkillExecL2(divFrom, unitFrom, 0 , power, value);
            }
            return null;
        }

    }

    
    //技能発動枠の雛形 防御布陣 防御値[n%]
    [Serializable]
    [SkillClassSetupAttribute]
    public class Skill_L032 : SkillBase
    {
        //レコード型という技能構造体を作るクラス。必ず全ての型で全項目を記述する
        //継承型の場合型が無くても表示される
        public override void setInfo()
        {
            this.id = "L032";
            this.type = SkillBase.SkillType.Passive0;
            this.mode = SkillMode.Skill;
            this.name = "防御布陣";
            this.power = 0;
            this.hierarchy = Hierarchy;
            this.timing = SkillBase.SkillTiming.オール;
            // The text adds a covering effect that stays active below four units. Even so,
            // execCalac makes the same single SkillExecL2 call as the other formation skills and
            // differs only in its selector.
            this.comment = "スキル値分、防御値にボーナス（スキル所持者が生存している場合のみで、自師団ユニットが４体以上生存している時のみ）追加で条件により敵師団からの攻撃目標ユニットを庇う効果がある。追加効果は４体以下でも効果継続。範囲攻撃による巻き込みや開幕継続ダメージには効果が無い。";
            this.count = MAXCOUNT;
            this.dominion = -1;
            this.index = -1;
        }

        public override List<string> execCalac()
        {
            if (execActive)
            {
                GetBattleCalcObj();
                // Selector 1, the defense entry in the 0–3 order shared by L031–L034.
                btlCalc.SkillExecL2(divFrom, unitFrom, 1, power, value);
            }
            return null;
        }

    }

    //技能発動枠の雛形 速度布陣 速度値[n%]
    [Serializable]
    [SkillClassSetupAttribute]
    public class Skill_L033 : SkillBase
    {
        //レコード型という技能構造体を作るクラス。必ず全ての型で全項目を記述する
        //継承型の場合型が無くても表示される
        public override void setInfo()
        {
            this.id = "L033";
            this.type = SkillBase.SkillType.Passive0;
            this.mode = SkillMode.Skill;
            this.name = "速度布陣";
            this.power = 0;
            this.hierarchy = Hierarchy;
            this.timing = SkillBase.SkillTiming.オール;
            this.comment = "スキル値分、速度値にボーナス（スキル所持者が生存している場合のみで、自師団ユニットが４体以上生存している時のみ）";
            this.count = MAXCOUNT;
            this.dominion = -1;
            this.index = -1;
        }

        public override List<string> execCalac()
        {
            if (execActive)
            {
                GetBattleCalcObj();
                // Selector 2, the speed entry in the 0–3 order shared by L031–L034.
                btlCalc.SkillExecL2(divFrom, unitFrom, 2, power, value);
            }
            return null;
        }

    }

    //技能発動枠の雛形 知力布陣 知力値[n%]
    [Serializable]
    [SkillClassSetupAttribute]
    public class Skill_L034 : SkillBase
    {
        //レコード型という技能構造体を作るクラス。必ず全ての型で全項目を記述する
        //継承型の場合型が無くても表示される
        public override void setInfo()
        {
            this.id = "L034";
            this.type = SkillBase.SkillType.Passive0;
            this.mode = SkillMode.Skill;
            this.name = "知力布陣";
            this.power = 0;
            this.hierarchy = Hierarchy;
            this.timing = SkillBase.SkillTiming.オール;
            this.comment = "スキル値分、知力値にボーナス（スキル所持者が生存している場合のみで、自師団ユニットが４体以上生存している時のみ）";
            this.count = MAXCOUNT;
            this.dominion = -1;
            this.index = -1;
        }

        public override List<string> execCalac()
        {
            if (execActive)
            {
                GetBattleCalcObj();
                // Selector 3, the last of the four formation selectors, paired with intelligence
                // in the description.
                btlCalc.SkillExecL2(divFrom, unitFrom, 3, power, value);
            }
            return null;
        }

    }

    //技能発動枠の雛形 火属活性 
    [Serializable]
    [SkillClassSetupAttribute]
    public class Skill_L040 : SkillBase
    {
        //レコード型という技能構造体を作るクラス。必ず全ての型で全項目を記述する
        //継承型の場合型が無くても表示される
        public override void setInfo()
        {
            this.id = "L040";
            this.type = SkillBase.SkillType.Passive0;
            this.mode = SkillMode.Skill;
            this.name = "火属活性";
            this.power = 0;
            this.hierarchy = Hierarchy;
            this.timing = SkillBase.SkillTiming.オール;
            // L040–L045 differ only in the element named in this text and the selector passed to
            // SkillExecL3. The holder-alive and not-the-holder rules are again absent from
            // execCalac.
            this.comment = "加護「火」を持つ味方の各能力値をスキル値分強化する。（所持者が生存している場合のみ、本人は効果がない）";
            this.count = MAXCOUNT;
            this.dominion = -1;
            this.index = -1;
        }

        public override List<string> execCalac()
        {

            // 技能発動が取り下げられていたら何もしない
            if (execActive)
            {                 
                GetBattleCalcObj();
                // Selector 0 goes with fire. L041–L045 pass 1 to 5 for water, wind, earth, light
                // and dark in that order, so renumbering any of them changes which description it
                // matches.
                btlCalc.SkillExecL3(divFrom, unitFrom, 0, power, value);
                
            }
            return null;
        }

    }

    //技能発動枠の雛形 水属活性 
    [Serializable]
    [SkillClassSetupAttribute]
    public class Skill_L041 : SkillBase
    {
        //レコード型という技能構造体を作るクラス。必ず全ての型で全項目を記述する
        //継承型の場合型が無くても表示される
        public override void setInfo()
        {
            this.id = "L041";
            this.type = SkillBase.SkillType.Passive0;
            this.mode = SkillMode.Skill;
            this.name = "水属活性";
            this.power = 0;
            this.hierarchy = Hierarchy;
            this.timing = SkillBase.SkillTiming.オール;
            this.comment = "加護「水」を持つ味方の各能力値をスキル値分強化する。（所持者が生存している場合のみ、本人は効果がない）";
            this.count = MAXCOUNT;
            this.dominion = -1;
            this.index = -1;
        }

        public override List<string> execCalac()
        {
            if (execActive)
            {
                GetBattleCalcObj();
                // Selector 1, the water entry in the 0–5 element order.
                btlCalc.SkillExecL3(divFrom, unitFrom, 1, power, value);
            }
            return null;
        }

    }

    //技能発動枠の雛形 風属活性 
    [Serializable]
    [SkillClassSetupAttribute]
    public class Skill_L042 : SkillBase
    {
        //レコード型という技能構造体を作るクラス。必ず全ての型で全項目を記述する
        //継承型の場合型が無くても表示される
        public override void setInfo()
        {
            this.id = "L042";
            this.type = SkillBase.SkillType.Passive0;
            this.mode = SkillMode.Skill;
            this.name = "風属活性";
            this.power = 0;
            this.hierarchy = Hierarchy;
            this.timing = SkillBase.SkillTiming.オール;
            this.comment = "加護「風」を持つ味方の各能力値をスキル値分強化する。（所持者が生存している場合のみ、本人は効果がない）";
            this.count = MAXCOUNT;
            this.dominion = -1;
            this.index = -1;
        }

        public override List<string> execCalac()
        {

            // 技能発動が取り下げられていたら何もしない
            if (execActive)
            {
                GetBattleCalcObj();
                // Selector 2, the wind entry in the 0–5 element order.
                btlCalc.SkillExecL3(divFrom, unitFrom, 2, power, value);
            }
            return null;
        }

    }


    //技能発動枠の雛形 土属活性 
    [Serializable]
    [SkillClassSetupAttribute]
    public class Skill_L043 : SkillBase
    {
        //レコード型という技能構造体を作るクラス。必ず全ての型で全項目を記述する
        //継承型の場合型が無くても表示される
        public override void setInfo()
        {
            this.id = "L043";
            this.type = SkillBase.SkillType.Passive0;
            this.mode = SkillMode.Skill;
            this.name = "土属活性";
            this.power = 0;
            this.hierarchy = Hierarchy;
            this.timing = SkillBase.SkillTiming.オール;
            this.comment = "加護「土」を持つ味方の各能力値をスキル値分強化する。（所持者が生存している場合のみ、本人は効果がない）";
            this.count = MAXCOUNT;
            this.dominion = -1;
            this.index = -1;
        }

        public override List<string> execCalac()
        {

            // 技能発動が取り下げられていたら何もしない
            if (execActive)
            {
                GetBattleCalcObj();
                // Selector 3, the earth entry in the 0–5 element order.
                btlCalc.SkillExecL3(divFrom, unitFrom, 3, power, value);
            }
            return null;
        }

    }

    //技能発動枠の雛形 光属活性 
    [Serializable]
    [SkillClassSetupAttribute]
    public class Skill_L044 : SkillBase
    {
        //レコード型という技能構造体を作るクラス。必ず全ての型で全項目を記述する
        //継承型の場合型が無くても表示される
        public override void setInfo()
        {
            this.id = "L044";
            this.type = SkillBase.SkillType.Passive0;
            this.mode = SkillMode.Skill;
            this.name = "光属活性";
            this.power = 0;
            this.hierarchy = Hierarchy;
            this.timing = SkillBase.SkillTiming.オール;
            this.comment = "加護「光」を持つ味方の各能力値をスキル値分強化する。（所持者が生存している場合のみ、本人は効果がない）";
            this.count = MAXCOUNT;
            this.dominion = -1;
            this.index = -1;
        }

        public override List<string> execCalac()
        {
            // 技能発動が取り下げられていたら何もしない
            if (execActive)
            {
                GetBattleCalcObj();
                // Selector 4, the light entry in the 0–5 element order.
                btlCalc.SkillExecL3(divFrom, unitFrom, 4, power, value);
            }
            return null;
        }

    }

    //技能発動枠の雛形 闇属活性 
    [Serializable]
    [SkillClassSetupAttribute]
    public class Skill_L045 : SkillBase
    {
        //レコード型という技能構造体を作るクラス。必ず全ての型で全項目を記述する
        //継承型の場合型が無くても表示される
        public override void setInfo()
        {
            this.id = "L045";
            this.type = SkillBase.SkillType.Passive0;
            this.mode = SkillMode.Skill;
            this.name = "闇属活性";
            this.power = 0;
            this.hierarchy = Hierarchy;
            this.timing = SkillBase.SkillTiming.オール;
            this.comment = "加護「闇」を持つ味方の各能力値をスキル値分強化する。（所持者が生存している場合のみ、本人は効果がない）";
            this.count = MAXCOUNT;
            this.dominion = -1;
            this.index = -1;
        }

        public override List<string> execCalac()
        {
            // 技能発動が取り下げられていたら何もしない
            if (execActive)
            {
                GetBattleCalcObj();
                // Selector 5, the last element selector, matched to dark in the description.
                btlCalc.SkillExecL3(divFrom, unitFrom, 5, power, value);
            }
            return null;
        }

    }

    //技能発動枠の雛形 攻勢転化
    [Serializable]
    [SkillClassSetupAttribute]
    public class Skill_L046 : SkillBase
    {
        //レコード型という技能構造体を作るクラス。必ず全ての型で全項目を記述する
        //継承型の場合型が無くても表示される
        public override void setInfo()
        {
            this.id = "L046";
            this.type = SkillBase.SkillType.Passive0;
            this.mode = SkillMode.Skill;
            this.name = "攻勢転化";
            this.power = 0;
            this.hierarchy = Hierarchy;
            this.timing = SkillBase.SkillTiming.オール;
            // L046–L049 describe a percentage of the holder's own stat added to the whole
            // division. They call SkillExecL4, not SkillExecL2, although both use a 0–3 selector.
            this.comment = "師団全員に自己の攻撃値をスキル値％分、攻撃に上乗せする。（所持者が生存している場合のみ）";
            this.count = MAXCOUNT;
            this.dominion = -1;
            this.index = -1;
        }

        public override List<string> execCalac()
        {
            if (execActive)
            {
                GetBattleCalcObj();
                // Selector 0 pairs with attack, as in SkillExecL2, so each of the two methods uses
                // the same 0–3 stat order.
                btlCalc.SkillExecL4(divFrom, unitFrom, 0, power, value);
            }
            return null;
        }

    }

    //技能発動枠の雛形 守勢転化
    [Serializable]
    [SkillClassSetupAttribute]
    public class Skill_L047 : SkillBase
    {
        //レコード型という技能構造体を作るクラス。必ず全ての型で全項目を記述する
        //継承型の場合型が無くても表示される
        public override void setInfo()
        {
            this.id = "L047";
            this.type = SkillBase.SkillType.Passive0;
            this.mode = SkillMode.Skill;
            this.name = "守勢転化";
            this.power = 0;
            this.hierarchy = Hierarchy;
            this.timing = SkillBase.SkillTiming.オール;
            this.comment = "師団全員に自己の防御値をスキル値％分、防御に上乗せする。（所持者が生存している場合のみ）";
            this.count = MAXCOUNT;
            this.dominion = -1;
            this.index = -1;
        }

        public override List<string> execCalac()
        {
            if (execActive)
            {
                GetBattleCalcObj();
                // Selector 1, defense in the shared 0–3 stat order.
                btlCalc.SkillExecL4(divFrom, unitFrom, 1, power, value);
            }
            return null;
        }

    }

    //技能発動枠の雛形 速勢転化
    [Serializable]
    [SkillClassSetupAttribute]
    public class Skill_L048 : SkillBase
    {
        //レコード型という技能構造体を作るクラス。必ず全ての型で全項目を記述する
        //継承型の場合型が無くても表示される
        public override void setInfo()
        {
            this.id = "L048";
            this.type = SkillBase.SkillType.Passive0;
            this.mode = SkillMode.Skill;
            this.name = "速勢転化";
            this.power = 0;
            this.hierarchy = Hierarchy;
            this.timing = SkillBase.SkillTiming.オール;
            this.comment = "師団全員に自己の速度値をスキル値％分、速度に上乗せする。（所持者が生存している場合のみ）";
            this.count = MAXCOUNT;
            this.dominion = -1;
            this.index = -1;
        }

        public override List<string> execCalac()
        {
            if (execActive)
            {
                GetBattleCalcObj();
                // Selector 2, speed in the shared 0–3 stat order.
                btlCalc.SkillExecL4(divFrom, unitFrom, 2, power, value);
            }
            return null;
        }

    }

    //技能発動枠の雛形 知勢転化
    [Serializable]
    [SkillClassSetupAttribute]
    public class Skill_L049 : SkillBase
    {
        //レコード型という技能構造体を作るクラス。必ず全ての型で全項目を記述する
        //継承型の場合型が無くても表示される
        public override void setInfo()
        {
            this.id = "L049";
            this.type = SkillBase.SkillType.Passive0;
            this.mode = SkillMode.Skill;
            this.name = "知勢転化";
            this.power = 0;
            this.hierarchy = Hierarchy;
            this.timing = SkillBase.SkillTiming.オール;
            this.comment = "師団全員に自己の知力値をスキル値％分、知力に上乗せする。（所持者が生存している場合のみ）";
            this.count = MAXCOUNT;
            this.dominion = -1;
            this.index = -1;
        }

        public override List<string> execCalac()
        {
            if (execActive)
            {
                GetBattleCalcObj();
                // Selector 3, intelligence in the shared 0–3 stat order.
                btlCalc.SkillExecL4(divFrom, unitFrom, 3, power, value);
            }
            return null;
        }

    }

    //技能発動枠の雛形 武具研磨
    [Serializable]
    [SkillClassSetupAttribute]
    public class Skill_L050 : SkillBase
    {
        //レコード型という技能構造体を作るクラス。必ず全ての型で全項目を記述する
        //継承型の場合型が無くても表示される
        public override void setInfo()
        {
            this.id = "L050";
            this.type = SkillBase.SkillType.Passive0;
            this.mode = SkillMode.Skill;
            this.name = "武具研磨";
            this.power = 0;
            this.hierarchy = Hierarchy;
            this.timing = SkillBase.SkillTiming.オール;
            // The text says the bonus adds up within the division up to 200% and that negative
            // equipment modifiers drop by the same percentage. execCalac applies no cap or sign
            // handling itself.
            this.comment = "師団メンバー全ての装備品のパラメータ補正に、％ボーナス。（師団内加算で、上限200％）ただし、補正マイナスのものは％分下がる。";
            this.count = MAXCOUNT;
            this.dominion = -1;
            this.index = -1;
        }

        public override List<string> execCalac()
        {
            if (execActive)
            {
                GetBattleCalcObj();
                // Unlike every other call in this file, no selector or filter is passed; the only
                // arguments are division, unit, power and value.
                btlCalc.SkillExecL5(divFrom, unitFrom, power, value);
            }
            return null;
        }

    }
}
