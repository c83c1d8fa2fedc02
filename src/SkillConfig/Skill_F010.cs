/*
 * Heals every alive unit in the holder's division at continuous timing. The amount comes from the
 * SKILL_F010_POWER table, indexed by power clamped into 1..ITEM_RARE_COUNT and shifted to
 * zero-based.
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
	public class Skill_F010 : SkillBase
	{

		// スキルデータ再設定
		public override void setInfo()
		{
			// 基本情報
			id = "F010";
			type = SkillType.Passive2;
			mode = SkillMode.Skill;
			name = "グルメ魂";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.継続;
			comment = "師団全体を回復する。呪いの状態異常を受けた者には効かない。また、敵を撃破した際にスキル値と同レベルの食材を落とすようになる。複数所持していても加算されず、所持数分のドロップ判定処理を行う。";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		override public List<string> execCalac()
		{
			if (execActive)
			{
				GetBattleCalcObj();

				//挿入スキル
				int pow = (power <= 1) ? 1 : (power >= DataSetDef.ITEM_RARE_COUNT) ? DataSetDef.ITEM_RARE_COUNT : power;
				// Turns the clamped value into a table index from 0 to ITEM_RARE_COUNT - 1; power
				// 3 gives index 2, power 0 gives index 0.
				pow--;

				List<UnitData> myUs = divFrom.GetAliveUnitData();
				for (int i = 0; i < myUs.Count; i++)
				{
					// Every unit gets the same table amount; power itself is never passed to
					// SkillHeeling.
					btlCalc.SkillHeeling(unitFrom, myUs[i], ExtraConstants.SKILL_F010_POWER[pow], name);
				}
			}
			return null;
		}

	}

}
