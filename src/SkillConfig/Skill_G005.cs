/*
 * Writes MAX_BATTLESKILLWORK_G into all five division work lists, CalcG001 through CalcG005, in
 * one guarded step. So this one holder marks everything G001–G004 mark, plus CalcG005. Before the
 * guard it logs unitFrom, divFrom and unitFrom.DIVISION, each with its own null test. When divFrom
 * is null but the unit is present, it stores the unit's DIVISION into fromDiv. The guard then uses
 * divFrom, as the other G skills do.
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
	public class Skill_G005 : SkillBase
	{

		// スキルデータ再設定
		public override void setInfo()
		{
			// 基本情報
			id = "G005";
			type = SkillType.Passive3;
			mode = SkillMode.Skill;
			name = "絶対治療";
			power = 0;
			hierarchy = Hierarchy;
			timing = SkillTiming.計算;
			comment = "自軍師団への毒化・呪い・麻痺・解除・削減の異常付与を無効化";
			count = MAXCOUNT;
			dominion = -1;
			index = -1;
		}

		override public List<string> execCalac()
		{
			if (execActive)
			{
                CDebug.Logx(CDEnum.SKILL, "G005");
                // Each log line tests for null before reading unique, so logging itself cannot
                // throw on a missing unit or division.
                if (unitFrom == null) CDebug.Logx(CDEnum.SKILL, "unitFrom == null");
                else CDebug.Logx(CDEnum.SKILL, "unitFrom == " + unitFrom.unique);
                if (divFrom == null) CDebug.Logx(CDEnum.SKILL, "divFrom == null");
                else CDebug.Logx(CDEnum.SKILL, "divFrom == " + divFrom.unique);
                // The unitFrom test comes first, so DIVISION is read only on a non-null unit.
                if (unitFrom == null || unitFrom.DIVISION == null) CDebug.Logx(CDEnum.SKILL, "unitFrom.DIVISION == null");
                else CDebug.Logx(CDEnum.SKILL, "unitFrom.DIVISION == " + unitFrom.DIVISION.unique);
                // Only runs when divFrom is null and unitFrom is not; in every other case fromDiv
                // is left as it was.
                if (divFrom == null && unitFrom != null) fromDiv = unitFrom.DIVISION;
                // Same conditions as G001–G004; if any fails, none of the five lists is written.
                if (this.divFrom != null && this.divFrom.ENABLE && this.unitFrom != null && this.unitFrom.index > DataSetDef.NONINDEX &&
                    !unitFrom.DEATH && unitFrom.work.CHECK_NoSeal)
                {
                    // The five writes are identical apart from the target list, each passing
                    // MAX_BATTLESKILLWORK_G for both entries.
                    DataSetDef.SetList2Val(this.divFrom.work.CalcG001, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { DataSetDef.MAX_BATTLESKILLWORK_G, DataSetDef.MAX_BATTLESKILLWORK_G });
                    DataSetDef.SetList2Val(this.divFrom.work.CalcG002, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { DataSetDef.MAX_BATTLESKILLWORK_G, DataSetDef.MAX_BATTLESKILLWORK_G });
                    DataSetDef.SetList2Val(this.divFrom.work.CalcG003, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { DataSetDef.MAX_BATTLESKILLWORK_G, DataSetDef.MAX_BATTLESKILLWORK_G });
                    DataSetDef.SetList2Val(this.divFrom.work.CalcG004, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { DataSetDef.MAX_BATTLESKILLWORK_G, DataSetDef.MAX_BATTLESKILLWORK_G });
                    DataSetDef.SetList2Val(this.divFrom.work.CalcG005, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { DataSetDef.MAX_BATTLESKILLWORK_G, DataSetDef.MAX_BATTLESKILLWORK_G });
                }
            }
			return null;
		}

	}

}
