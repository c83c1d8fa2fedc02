/*
 * Marks the holder itself, not its division, in the unit's CalcG006 work list with
 * MAX_BATTLESKILLWORK_G twice, in 加算 mode. It then logs the first slot.
 */
using DataSet;
using System;
using System.Collections.Generic;
using UnityEngine;
using static GlobalDefineCombat;
using static GlobalMethodGame;
using static SkillConfig.SkillBase;
using static SkillDefinition;

namespace SkillConfig
{
	[Serializable]
	[SkillClassSetup()]
	public class Skill_G006 : SkillBase
	{

		// スキルデータ再設定
		public override void setInfo()
		{
			// 基本情報
			id = "G006";
			type = SkillType.Passive3;
			mode = SkillMode.Skill;
			name = "異常耐性";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.計算;
			comment = "スキル所持者への状態異常付与を全て無効化";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}

		override public List<string> execCalac()
		{
			if (execActive)
			{
                // Unlike the other G skills, CHECK_NoSeal is not required; an enabled division and
                // a live holder with a valid index suffice.
                if (this.divFrom != null && this.divFrom.ENABLE && this.unitFrom != null && this.unitFrom.index > DataSetDef.NONINDEX &&
                    !unitFrom.DEATH)
                {
                    // Writing to unitFrom.work means only this unit's list changes; other units in
                    // the division are unaffected.
                    DataSetDef.SetList2Val(this.unitFrom.work.CalcG006, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { DataSetDef.MAX_BATTLESKILLWORK_G, DataSetDef.MAX_BATTLESKILLWORK_G });
                    // Logs CalcG006[0] right after the write, showing the value the call left in
                    // the first slot.
                    CDebug.Logx(CDEnum.SKILL, unitFrom.unique + ".CalcG006[0]=" + unitFrom.work.CalcG006[0]);
                }
            }
			return null;
		}

	}

}
