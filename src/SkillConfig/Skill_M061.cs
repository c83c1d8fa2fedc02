/*
 * When execActive is set, adds power and value into the owner's CalcM061 entry in 加算 (add) mode,
 * with no CHECK_H108 test and no call to GetBattleCalcObj.
 */
using System;
using System.Collections.Generic;

namespace SkillConfig
{
	/// <summary>
	/// [SkillClassSetup] [Serializable]
	/// Skill_M061	夜行生物	夜戦中は４種ステータスがスキル性能値％増加。昼戦中は４種ステータスがスキル性能値％減少
	/// </summary>
	[SkillClassSetup]
	[Serializable]
	public class Skill_M061: SkillBase
	{
		public override void setInfo()
		{
			id = "M061";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "夜行生物";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.オール;
			comment = "夜戦中は４種ステータスがスキル性能値％増加。昼戦中は４種ステータスがスキル性能値％減少";
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		public override List<string> execCalac()
		{
			if (execActive)
			{
				DataSetDef.SetList2Val(unitFrom.work.CalcM061, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
			}

			// Returns null; this skill gives no message list.
			return null;
		}
	}
}
