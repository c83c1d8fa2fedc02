/*
 * Adds the holder's power to slot 0 of its CalcH004 work list when active. H002 adds a fixed 2 to
 * the same slot, so both stack on one total.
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
	public class Skill_H004 : SkillBase
	{

		// スキルデータ再設定
		public override void setInfo()
		{
			// 基本情報
			id = "H004";
			type = SkillType.Passive2;
			mode = SkillMode.Skill;
			name = "麻痺攻撃";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.計算;
			comment = "攻撃した際、スキル性能値の数だけ、敵に麻痺値を与える。１回行動不能が完了した後に麻痺値は初期化される。麻痺値が２以上貯まった場合は、行動不能となり、攻撃反撃不可、設定戦術スキルの解除、庇う・前進防御・イベイドの各効果が無効化される。追加攻撃による複数回攻撃では、それぞれの効果に麻痺値がセットされる。「雷・超」の種族を持つものには効かない。";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}

		override public List<string> execCalac()
		{
			if (execActive)
			{
				// Example: H004 with power 1 and one H002 give 1 + 2 = 3 in slot 0 after both run.
				unitFrom.work.CalcH004[0] += this.power;
			}
			return null;
		}

	}

}
