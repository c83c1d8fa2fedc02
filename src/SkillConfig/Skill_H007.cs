/*
 * Defines a passive skill that, when active, sets slot 0 of the unit's CalcH007 array to 1 during
 * calculation. It switches the slot on rather than adding power.
 */
using System.Collections.Generic;

namespace SkillConfig
{
    [System.Serializable]
    [SkillClassSetup()]
    public class Skill_H007 : SkillBase
    {
        public override void setInfo()
        {
            id = "H007";
            type = SkillType.Passive2;
            mode = SkillMode.Skill;
            name = "封印攻撃";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "対象にダメージを与えた場合、対象の持つ継続ダメージスキル、回復スキル、状態異常治癒系スキル、リカバリ、リバイブ、戦術スキルを発動不能状態にする。「超」の種族を持つもの、スキル「勇猛果敢」を持つものには効かない。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override List<string> execCalac()
        {
            if (execActive)
            {
                // Because this is an assignment, the step is idempotent: calling it twice still
                // leaves 1, and power plays no part. unitFrom must be non-null whenever execActive
                // is true.
                unitFrom.work.CalcH007[0] = 1;
            }
            return null;
        }
    }
}
