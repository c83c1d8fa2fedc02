/*
 * When execActive is set and the owner's CHECK_H108 is false, adds power scaled by
 * divFrom.CheckDeath() together with value into the owner's CalcM051 entry in 加算 (add) mode;
 * returns null.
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
	public class Skill_M051 : SkillBase
	{
		public override void setInfo()
		{
			id = "M051";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "報復の牙";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.オール;
			comment = "自軍ユニットが倒されるたびに、スキル保有者の全能力値がスキル性能値％分、増加する。";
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
					// Example: power 5 with CheckDeath() returning 2 stores 10; a CheckDeath() of
					// 0 stores 0 for the power part.
					DataSetDef.SetList2Val(unitFrom.work.CalcM051, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] {  power * divFrom.CheckDeath(), value });
				}
			}
			return null;
		}
	}
}
