/*
 * When execActive is set and the owner's CHECK_H108 is false, records power and value in CalcM055,
 * sets the owner's flg_M055, and calls SkillExecL1L with the last argument false for each non-null
 * battle division on the owner's side. Returns null.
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
	public class Skill_M055 : SkillBase
	{
		public override void setInfo()
		{
			id = "M055";
			type = SkillType.InitPassive;
			mode = SkillMode.Skill;
			name = "血の起源";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.オール;
			comment = "自分の保有する種族に関係なく、全種族を保有しているかのように活性・指揮・支配のプラスの恩恵を受けることが出来る。また、スキル数値分の師団活性の効果も持つ。";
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
					DataSetDef.SetList2Val(unitFrom.work.CalcM055, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
					unitFrom.work.flg_M055 = true;
					GetBattleCalcObj();
					int i;
					// The side picks the start index in btlCalc.battleDivision: the player minimum
					// for player divisions, the enemy minimum otherwise; the loop then walks
					// BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE consecutive slots from it.
					if (divFrom.PLAYER)
					{
						i = DataSetDef.MIN_BATTLECALC_BATTLEDIVISION_PLAYER;
					}
					else
					{
						i = DataSetDef.MIN_BATTLECALC_BATTLEDIVISION_ENEMY;
					}
					for (int j = 0; j < DataSetDef.BATTLECALC_BATTLEDIVISION_COUNT_ONESIDE; j++)
					{
						if (btlCalc.battleDivision[i + j] != null)
						{
							btlCalc.SkillExecL1L(btlCalc.battleDivision[i + j], unitFrom, DataSetDef.NULL, power, value, false);
						}
					}
				}
			}
			return null;
		}
	}
}
