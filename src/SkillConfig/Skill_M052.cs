/*
 * When execActive is set and the owner's CHECK_H108 is false, sums CheckDeath() over one side's
 * divisions, caps the sum, and adds power times it plus value into CalcM052; returns null.
 */
using System;
using System.Collections.Generic;

namespace SkillConfig
{
	/// <summary>
	/// [SkillClassSetup] [Serializable]
	/// Skill_M052	狂奔の牙	敵軍ユニットが倒されるたびに、スキル保有者の全能力値がスキル性能値％分、増加する。
	/// </summary>
	[SkillClassSetup]
	[Serializable]
	public class Skill_M052 : SkillBase
	{
		public override void setInfo()
		{
			id = "M052";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "狂奔の牙";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.オール;
			comment = "敵軍ユニットが倒されるたびに、スキル保有者の全能力値がスキル性能値％分、増加する。";
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		public override List<string> execCalac()
		{
			if (execActive)
			{
				GetBattleCalcObj();

				if (!unitFrom.work.CHECK_H108)
				{
					int cnt = 0;
					// An owner whose dominion is 0 reads btlCalc.BTL_Enemy; any other dominion
					// value reads btlCalc.BTL_Player.
					List<DataSet.DivisionData> targetDiv = unitFrom.dominion == 0 ?
						btlCalc.BTL_Enemy : btlCalc.BTL_Player;
					for (int i = 0; i < targetDiv.Count; i++)
					{
						if (targetDiv[i] != null)
						{
							// Null division slots are skipped, so they add nothing to the count.
							cnt += targetDiv[i].CheckDeath();
						}
					}
					// The cap bounds the multiplier: if MAX_BATTLESKILLWORK_M052 were 5 and the
					// sum 7, power 4 would store 20.
					if (cnt > DataSetDef.MAX_BATTLESKILLWORK_M052)
						cnt = DataSetDef.MAX_BATTLESKILLWORK_M052;
					DataSetDef.SetList2Val(unitFrom.work.CalcM052, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power * cnt, value });	
				}
			}
			return null;
		}
	}
}
