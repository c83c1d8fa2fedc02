/*
 * When execActive is set, adds the fixed pair 1 and 0 into the owner's CalcM062 entry in 加算 (add)
 * mode; returns null.
 */
using System;
using System.Collections.Generic;

namespace SkillConfig
{
	/// <summary>
	/// [SkillClassSetup] [Serializable]
	/// Skill_M062	夜戦適応	種族｢夜｣がない場合で、地形効果補正を含む夜戦時のマイナス効果を受けない。夜戦中における【太陽信仰】のステータス減少効果を無効。
	/// </summary>
	[SkillClassSetup]
	[Serializable]
	public class Skill_M062: SkillBase
	{
		public override void setInfo()
		{
			id = "M062";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "夜戦適応";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.オール;
			comment = "種族｢夜｣がない場合で、地形効果補正を含む夜戦時のマイナス効果を受けない。夜戦中における【太陽信仰】のステータス減少効果を無効。";
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		public override List<string> execCalac()
		{
			if (execActive)
			{
				// The constants sit where other skills pass power and value, so this skill's power
				// and value never reach CalcM062.
				DataSetDef.SetList2Val(unitFrom.work.CalcM062, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { 1, 0 });
			}

			return null;
		}
	}
}
