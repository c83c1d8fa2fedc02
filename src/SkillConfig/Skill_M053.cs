/*
 * When execActive is set and the owner's CHECK_H108 is false, adds power and value into the
 * owner's CalcM053 entry in 加算 (add) mode; btlCalc is never fetched since nothing here reads it.
 * Returns null.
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
	public class Skill_M053: SkillBase
	{
		public override void setInfo()
		{
			id = "M053";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "加速進化";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.オール;
			comment = "１ラウンド毎にスキル値％分、与ダメージと能力値が上昇する。敵師団の回帰治癒の再生効果を無効化。";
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
					DataSetDef.SetList2Val(unitFrom.work.CalcM053, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
				}
			}
			return null;
		}
	}
}
