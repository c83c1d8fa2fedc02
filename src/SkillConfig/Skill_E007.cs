/*
 * Records an opening-timing passive effect in the holder's CalcE007 work list and registers its id
 * in PanelEnv, like E006. The poison check here reads the ailment flags of unitTo[0], not of the
 * holder. So unitTo must hold at least one unit whenever execActive is set and the call reaches
 * that test. CHECK_H106_2 on the holder also blocks it, and null is returned on every path.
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
    public class Skill_E007 : SkillBase
    {

        // スキルデータ再設定
        public override void setInfo()
        {
            // 基本情報
            id = "E007";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "砲撃反射";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.開幕;
            comment = "自分への毒以外の継続ダメージスキルの威力を性能値％軽減し、軽減したダメージを敵軍ターゲットへのダメージとして扱う。対術障壁や対術結界の計算を行う前に処理される";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        /// <summary>
        /// 戦闘計算：開幕スキル計算
        /// </summary>
        override public List<string> execCalac()
        {
            //===== 実行条件チェック =====
            if (!execActive) return null;
            // ターゲットが毒状態なら機能しない
            if (unitTo[0].skills.skills.GetAilment()[(int)SkillAilmentFlag.毒] == 1 || unitFrom.work.CHECK_H106_2) return null;

            // The pair is again power first and value second in 加算 mode, but it lands in CalcE007,
            // a separate list from CalcE006 and CalcE008.
            DataSetDef.SetList2Val(unitFrom.work.CalcE007, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { this.power, this.value });
            // Adds the id to PanelEnv only when it is absent, so repeated calls leave one entry.
            if (unitFrom.work.PanelEnv.FindIndex(a => a == this.id) == -1) unitFrom.work.PanelEnv.Add(id);
            return null;

        }

    }

}
