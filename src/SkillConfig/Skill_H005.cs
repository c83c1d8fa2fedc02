/*
 * Sets slot 0 of the holder's CalcH005 work list to 1 when active. The value is assigned, not
 * added, so any number of H005 or H002 holders leaves the slot at 1.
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
	public class Skill_H005 : SkillBase
	{

		// スキルデータ再設定
		public override void setInfo()
		{
			// 基本情報
			id = "H005";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "呪の一撃";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.計算;
			comment = "攻撃した対象に呪いの効果を与える。「神・超」の種族を持つものには効かない。呪いを受けたユニットは、全パラメータが10％低下し、一切のＨＰ回復効果が機能しなくなる。リカバリも不能";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}

		override public List<string> execCalac()
		{
			if (execActive)
			{
				// Assigned regardless of power; power plays no part in this skill's effect.
				this.unitFrom.work.CalcH005[0] = 1;
			}
			return null;
		}

	}

}
