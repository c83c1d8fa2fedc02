/*
 * When execActive is set and the owner's CHECK_H108 is false, records power and value in CalcM054,
 * then calls SkillExecM1 and SkillExecL1 twice on the owner's division, and SkillExecN1 on one
 * divTo entry at half power. Returns null.
 */
using System;
using System.Collections.Generic;

namespace SkillConfig
{
	/// <summary>
	/// [SkillClassSetup] [Serializable]
	/// Skill_M054	英雄覇気	師団活性＋師団指揮＋師団支配の効果
	/// </summary>
	[SkillClassSetup]
	[Serializable]
	public class Skill_M054: SkillBase
	{
		public override void setInfo()
		{
			id = "M054";
			type = SkillType.InitPassive;
			mode = SkillMode.Skill;
			name = "英雄覇気";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.オール;
			comment = "師団活性＋師団指揮＋師団支配の効果";
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		public override List<string> execCalac()
		{
			if (execActive)
			{
				if (!unitFrom.work.CHECK_H108)
				{
					DataSetDef.SetList2Val(unitFrom.work.CalcM054, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
					// GetBattleCalcObj has to run before any btlCalc call below.
					GetBattleCalcObj();
					btlCalc.SkillExecM1(divFrom, unitFrom, DataSetDef.NULL, power, value);
					btlCalc.SkillExecL1(divFrom, unitFrom, DataSetDef.NULL, power, value);
					btlCalc.SkillExecL1(divFrom, unitFrom, DataSetDef.NULL, power, value);
					int opp = btlCalc.GetDivisionLocation(unitFrom.DIVISION);
					// The SkillExecN1 step is skipped when GetDivisionLocation returns NONINDEX or
					// less, which also keeps divTo from being indexed with it.
					if (opp > DataSetDef.NONINDEX)
					{
						// Integer division rounds down: power 15 passes 7.
						btlCalc.SkillExecN1(divTo[opp], unitFrom, DataSetDef.NULL, power / 2, value);
					}
				}
			}
			return null;
		}
	}
}
