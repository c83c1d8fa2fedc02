/*
 * When execActive is set, adds the skill's power and value as a pair into the owner's CalcM046
 * work entry through DataSetDef.SetList2Val in 加算 (add) mode, then returns null with no message
 * list.
 */
using System;
using System.Collections.Generic;

namespace SkillConfig
{
	[SkillClassSetup]
	[Serializable]
	public class Skill_M046 : SkillBase
	{
		public override void setInfo()
		{
			id = "M046";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "竜歌覚醒";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.オール;
			comment = "全ステータスがスキル％増加する（指揮枠）。自身の戦術スキルを使用すると、さらに全ステータスがスキル値分増加する。（活性枠）";
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		public override List<string> execCalac()
		{
			if (execActive)
			{
				GetBattleCalcObj();
				// Power goes first and value second in the array passed here.
				DataSetDef.SetList2Val(unitFrom.work.CalcM046, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
			}

			return null;
		}
	}
}
