/*
 * Applies regression healing to the holder unless some opposing division blocks it. The opposing
 * list is chosen by dominion. Any division in it that reports CheckUnit() above 0, is ENABLE, and
 * reports CheckM053() above 0 cancels the heal. Otherwise a holder whose DEATH flag is false
 * receives RegressionHealing with power, and the method returns null.
 */
using DataSet;
using System;
using System.Collections.Generic;
using static GlobalDefineCombat;
using static GlobalMethodGame;
using static SkillConfig.SkillBase;
using static SkillDefinition;

namespace SkillConfig
{
    [Serializable]
    [SkillClassSetup()]
    public class Skill_F009 : SkillBase
    {

        // スキルデータ再設定
        public override void setInfo()
        {
            // 基本情報
            id = "F009";
            type = SkillType.Passive0;
            mode = SkillMode.Skill;
            name = "回帰治癒";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.無し;
            comment = "被ダメージをスキル値％分軽減する。ターンエンドダメージ集計開始時にＨＰがスキル値％未満かつ１以上の場合、スキル値％までの回復値を得る。この回復効果は敵師団に加速進化がある場合、無効化される。このスキルはスキル値が最大のものだけが適用される";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        override public List<string> execCalac()
        {
            if (execActive)
            {
                CDebug.Logx(CDEnum.SKILL, "**************************************** Skill_F009.execCalac()");
                GetBattleCalcObj();
                // Dominion 0 checks BTL_Enemy; any other value checks BTL_Player.
                List<DivisionData> taDivs = (dominion == 0) ? btlCalc.BTL_Enemy : btlCalc.BTL_Player;
                // Starts true, so an empty opposing list leaves healing allowed.
                bool enemysokou = true;
                foreach (DivisionData d in taDivs)
                {
                    // All three tests must hold for one division; with two opposing divisions
                    // where only the second passes, the loop stops on the second and the heal is
                    // skipped.
                    if (d.CheckUnit() > 0 && d.ENABLE == true && d.CheckM053() > 0)//敵師団に１Ｌ以上の勇者がいて、敵師団の勇者が加速持ち
                    {
                        enemysokou = false;
                        // The first blocking division decides the result, so later divisions are
                        // not examined.
                        break;
                    }
                }
                // A dead holder is never healed here, even when no division blocks it.
                if (enemysokou == true && !unitFrom.DEATH)
                {
                    btlCalc.RegressionHealing(unitFrom, unitFrom, power, name);
                }
            }
            return null;
        }

    }

}
