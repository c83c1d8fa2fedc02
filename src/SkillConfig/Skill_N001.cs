using System;
using System.Collections.Generic;

namespace SkillConfig
{
	/// <summary>
	/// [SkillClassSetup] [Serializable]
	/// </summary>
	[SkillClassSetup]
	[Serializable]
	public class Skill_N001 : SkillBase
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
			id = "N001";
			type = SkillType.Passive0;
			mode = SkillMode.Skill;
			name = "男性弱体";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.オール;
			comment = "種族属性「男」を持つ敵の各能力値をスキル値分弱体する。（所持者が生存している限り）";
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
			// Returns a new empty list rather than null, even when execActive is false.
			List<string> pop = new List<string>();

			if (execActive)
			{
				GetBattleCalcObj();
				int opp = btlCalc.GetDivisionLocation(unitFrom.DIVISION);
				// Values at or below NONINDEX skip the call, so divTo is never indexed with them.
				if (opp > DataSetDef.NONINDEX)
				{
					// Entry 0 of DataSetDef.STR_TRIBE picks the tribe to weaken. N002 differs only
					// in using entry 1.
					btlCalc.SkillExecN1(divTo[opp], unitFrom, DataSetDef.STR_TRIBE[0], power, value);
				}
			}
			return pop;
		}
	}
}
