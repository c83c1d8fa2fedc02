/*
 * When execActive is set, adds the same power and value pair to two entries, the owner unit's
 * CalcM049 and its division's CalcM049, both through DataSetDef.SetList2Val in 加算 (add) mode;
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
	public class Skill_M049: SkillBase
	{
		public override void setInfo()
		{
			id = "M049";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "竜歌共鳴";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.オール;
			comment = "竜歌覚醒の効果を内包しつつ、師団内にいる竜歌覚醒所持者の活性枠を戦術スキルを使用しなくても自動で発動させる効果。";
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		public override List<string> execCalac()
		{
			if (execActive)
			{
				GetBattleCalcObj();
				DataSetDef.SetList2Val(unitFrom.work.CalcM049, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
				// The division-level write happens on every active call, alongside the unit-level
				// one above, not instead of it.
				DataSetDef.SetList2Val(divFrom.work.CalcM049, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
			}
			return null;
		}
	}
}
