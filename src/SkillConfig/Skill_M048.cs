/*
 * When execActive is set and the owner's CHECK_H108 is false, adds power and value into the
 * owner's CalcM048 work entry in 加算 (add) mode; returns null.
 */
using System;
using System.Collections.Generic;

namespace SkillConfig
{
	[SkillClassSetup] [Serializable]
	public class Skill_M048: SkillBase
	{
		public override void setInfo()
		{
			id = "M048";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "狂戦士化";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.オール;
			comment = "戦術スキルが使えなくなる代わりに、攻撃・防御・速度がスキル値％増加し、知力が１になる。魅了攻撃・解除攻撃を無効化する。";
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		public override List<string> execCalac()
		{
			if (execActive)
			{
				// With CHECK_H108 true, this call neither fetches btlCalc nor writes CalcM048.
				if (!unitFrom.work.CHECK_H108)
				{
					GetBattleCalcObj();
					DataSetDef.SetList2Val(unitFrom.work.CalcM048, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
				}
			}

			return null;
		}
	}
}
