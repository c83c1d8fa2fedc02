/*
 * Marks the holder's division in CalcG003 with MAX_BATTLESKILLWORK_G for both entries, in 加算 mode.
 * It is gated exactly like G001 and G002, including the CHECK_NoSeal requirement.
 */
using DataSet;
using System;
using System.Collections.Generic;
using static GlobalDefineCombat;
using static GlobalMethodGame;
using static SkillConfig.SkillBase;
using static SkillDefinition;

namespace SkillConfig
{
	[Serializable]
	[SkillClassSetup()]
	public class Skill_G003 : SkillBase
	{

		// スキルデータ再設定
		public override void setInfo()
		{
			// 基本情報
			id = "G003";
			type = SkillType.Passive3;
			mode = SkillMode.Skill;
			name = "麻痺治療";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.計算;
			comment = "自軍師団への麻痺の異常付与を無効化する";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}

		override public List<string> execCalac()
		{
			if (execActive)
			{
                // A dead holder or one lacking CHECK_NoSeal leaves its division unmarked even
                // though the division itself is ENABLE.
                if (this.divFrom != null && this.divFrom.ENABLE && this.unitFrom != null && this.unitFrom.index > DataSetDef.NONINDEX &&
                    !unitFrom.DEATH && unitFrom.work.CHECK_NoSeal)
                    DataSetDef.SetList2Val(this.divFrom.work.CalcG003, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { DataSetDef.MAX_BATTLESKILLWORK_G, DataSetDef.MAX_BATTLESKILLWORK_G });
            }
			// Always null, so callers get no messages from this skill.
			return null;
		}

	}

}
