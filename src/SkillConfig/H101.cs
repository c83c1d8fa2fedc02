/*
 * Declares a passive skill with all-round timing whose execCalac writes no state. The execActive
 * branch is empty, and the method only hands back a new empty list.
 */
using System.Collections.Generic;

namespace SkillConfig
{
    [System.Serializable]
    [SkillClassSetup()]
    public class Skill_H101 : SkillBase
    {
        public override void setInfo()
        {
            id = "H101";
            type = SkillType.Passive2;
            mode = SkillMode.Skill;
            name = "愚者の嘘";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.オール;
            comment = "レギオンを含む敵軍ユニット全てのパッシブスキル効果を基礎部分(スキルリストの0番)からスキル性能値の数だけスキル効果を消滅させる。同軍他ユニットのスキル値は加算されずに、軍団内で一番大きな値を持つ効果が発揮される。両軍が同時に所持している場合は差分で効果が現れ、所持しているユニットが死亡すると効果がなくなる。";
            count = MAXCOUNT;
            dominion = -1;
            index = -1;
        }

        public override List<string> execCalac()
        {
            if (execActive)
            {
            }
            // Most skills here return null, but this one returns a fresh empty list on every call.
            // Callers therefore get a non-null result whether or not execActive is set.
            return new List<string>();
        }
    }
}
