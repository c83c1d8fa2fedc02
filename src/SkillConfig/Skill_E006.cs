/*
 * Records an opening-timing passive effect for its holder. When execActive is set, the holder's
 * poison ailment flag is not 1 and CHECK_H106_2 is false, execCalac writes this skill's power and
 * value into the holder's CalcE006 work list. It also adds the id to PanelEnv once. setInfo
 * supplies the id, so it must run before execCalac, and every path returns null.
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
    public class Skill_E006 : SkillBase
    {

        // スキルデータ再設定
        public override void setInfo()
        {
            // 基本情報
            id = "E006";
            type = SkillType.Passive1;
            mode = SkillMode.Skill;
            name = "砲撃結界";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.開幕;
            comment = "師団への毒以外の開幕ダメージスキルの威力を性能値％軽減する。対術障壁との累積は積算で可能。同ユニット所持加算、他ユニット所持積算";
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
            // 自身の師団が毒状態なら機能しない
            if (unitFrom.skills.skills.GetAilment()[(int)SkillAilmentFlag.毒] == 1 || unitFrom.work.CHECK_H106_2) return null;

            // Power goes first and value second in the array handed over under the 加算 mode.
            DataSetDef.SetList2Val(unitFrom.work.CalcE006, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { this.power, this.value });
            // The FindIndex test keeps PanelEnv free of duplicates: a second E006 holder on the
            // same unit finds the id already present and adds nothing.
            if (unitFrom.work.PanelEnv.FindIndex(a => a == this.id) == -1) unitFrom.work.PanelEnv.Add(id);
            return null;

        }

    }

}
