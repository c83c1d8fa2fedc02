/*
 * Every call returns a new empty list, whether execActive is set or not. The active branch
 * contains no statements, so execCalac reports the same result either way and changes no battle
 * state.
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
    public class Skill_H001 : SkillBase
    {

        // スキルデータ再設定
        public override void setInfo()
        {
            // 基本情報
            id = "H001";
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

        override public List<string> execCalac()
        {
            // Unlike the other skills, which return null, this one always hands back a non-null
            // list with zero entries.
            List<string> result = new List<string>();
            // Nothing runs inside this branch, so execActive has no observable effect here.
            if (execActive)
            {
            }
            // Callers can iterate the result without a null check; it holds zero items.
            return result;
        }

    }

}
