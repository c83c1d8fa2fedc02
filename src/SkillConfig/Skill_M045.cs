using System;
using System.Collections.Generic;

namespace SkillConfig
{
	/// <summary>
	/// [SkillClassSetup] [Serializable]
	/// </summary>
	[SkillClassSetup]
	[Serializable]
	public class Skill_M045 : SkillBase
	{
		/// <summary>
		/// スキルデータセットアップ
		/// 定義説明：
		///  type       スキルの発動タイプ
		///  mode       スキルモード (Skill が大半)
		///  name       スキル名
		///  power      威力
		///  timing     基本発動タイミング
		///  count      使用可能回数　基本１回
		///  dominion   地形適正値　 -1 : オールＯＫ
		///  index      地形適正インデックス　-1 で初期化
		/// </summary>
		public override void setInfo()
		{
			id = "M045";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "闇属指揮";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.オール;
			comment = "加護「闇」を持つ味方の各能力値をスキル値％分強化する。所持者が生存している場合のみ、本人は効果がない";
			count = SkillBase.MAXCOUNT;
			dominion = -1;
			index = -1;
		}
		/// <summary>
		/// スキルをセットして進行可能な場合の処理
		/// index 配列指標が必要な場合に指定　無い場合は NO_INDEX が入る
		/// </summary>
		public override List<string> execCalac()
		{
			if (execActive)
			{
				GetBattleCalcObj();
				// Index 5 picks the blessing for SkillExecM3. M040 to M044 pass 0 to 4, in the
				// same order as their fire, water, wind, earth and light texts.
				btlCalc.SkillExecM3(divFrom, unitFrom, 5, power, value);
			}
			return null;
		}
	}
}
