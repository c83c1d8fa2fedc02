/*
 * When execActive is set, adds the fixed pair 1 and 0 into the owner's CalcM063 entry in 加算 (add)
 * mode; returns null.
 */
using System;
using System.Collections.Generic;

namespace SkillConfig
{
	/// <summary>
	/// [SkillClassSetup] [Serializable]
	/// Skill_M063	日中適応	種族｢夜｣がある場合で、地形効果補正を昼戦時のマイナス効果を受けない。昼戦中における【夜行生物】のステータス減少効果を無効。
	/// </summary>
	[SkillClassSetup]
	[Serializable]
	public class Skill_M063: SkillBase
	{
		public override void setInfo()
		{
			id = "M063";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "日中適応";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.オール;
			comment = "種族｢夜｣がある場合で、地形効果補正を昼戦時のマイナス効果を受けない。昼戦中における【夜行生物】のステータス減少効果を無効。";
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		public override List<string> execCalac()
		{
			if (execActive)
			{
				// The constants sit where other skills pass power and value, so this skill's power
				// and value never reach CalcM063.
				DataSetDef.SetList2Val(unitFrom.work.CalcM063, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { 1, 0 });
			}

			return null;
		}
	}
}
