/*
 * Adds the holder's power to slot 0 of its CalcH003 work list each time it runs while active.
 * Holders of this skill, and H002, accumulate into the same slot.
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
	public class Skill_H003 : SkillBase
	{

		// スキルデータ再設定
		public override void setInfo()
		{
			// 基本情報
			id = "H003";
			type = SkillType.Passive2;
			mode = SkillMode.Skill;
			name = "毒化攻撃";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.計算;
			comment = "攻撃した敵にスキル性能値の数だけ毒性値を与える。累計毒性値の最大は５０まで。継続効果時に現在ＨＰが毒性値％減少する。「死・毒・超」の種族を持つものには効かない。";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}

		override public List<string> execCalac()
		{
			if (execActive)
			{
				// With power 3 and a slot at 2, the slot becomes 5; power 0 leaves it unchanged.
				unitFrom.work.CalcH003[0] += this.power;
			}
			return null;
		}

	}

}
