/*
 * When execActive is set and divFrom.CheckAlive() is three or less, adds power and value to
 * CalcM050 of each non-null unit in the owner's division whose CHECK_H108 is false. The returned
 * list is created empty and nothing is added to it.
 */
using System;
using System.Collections.Generic;

namespace SkillConfig
{
	/// <summary>
	/// [SkillClassSetup] [Serializable]
	/// </summary>
	[SkillClassSetup]
	[Serializable]
	public class Skill_M050 : SkillBase
	{
		public override void setInfo()
		{
			id = "M050";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "背水の陣";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.オール;
			comment = "自軍ユニット合計が残り３体以下の場合、自軍ユニット全員の全ステータスがスキル性能値分増加する。蘇生などで４体以上になった場合、解除される。";
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		public override List<string> execCalac()
		{
			List<string> pop = new List<string>();

			if (execActive)
			{
				int num = divFrom.CheckAlive();

				// Example: a CheckAlive() result of 4 skips the loop entirely; a result of 3 or
				// less writes the pair for each unit that passes the check below.
				if (num <= 3)
				{
					foreach (DataSet.UnitData unit in divFrom.unit)
					{
						if (unit != null && !unit.work.CHECK_H108)
							DataSetDef.SetList2Val(unit.work.CalcM050, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
					}
				}
			}

			return pop;
		}
	}
}
