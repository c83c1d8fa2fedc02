/*
 * Defines a passive skill that, under the same guards as the other guarded skills here, adds
 * {power, value} into CalcH106 and then settles its own count once from two flags on the unit's
 * work data. setInfo seeds count with 999 as the unsettled marker.
 */
using System.Collections.Generic;

namespace SkillConfig
{
    [System.Serializable]
    [SkillClassSetup()]
    public class Skill_H106 : SkillBase
    {
        public override void setInfo()
        {
            id = "H106";
            type = SkillType.Passive2;
            mode = SkillMode.Skill;
            name = "魅了攻撃";
            power = 0;
            hierarchy = Hierarchy;
            timing = SkillTiming.計算;
            comment = "対象にダメージを与えた場合、対象の敵を魅了状態にする。魅了値１で行動不能状態にし、魅了値２で味方を攻撃するようになる。ただし、攻撃側に「男または女」がついており、防御側は対になる種族属性であること。「炎・超」の種族を持つもの、スキル「勇猛果敢」を持つものには効かない。追加で魅了値1で麻痺効果、魅了値２で封印状態と同じ効果が現れる。魅了効果はラウンド終了時に自動で効果が終了する。魅了条件を満たしていない場合は、麻痺１に振り替えられる。魅了による麻痺は、麻痺無効種族や麻痺治療・絶対治療で無効化されない。";
            // The value 999 marks count as not yet settled. execCalac replaces it only on a call
            // where one of the CHECK_H106 flags is set.
            count = 999;
            dominion = -1;
            index = -1;
        }

        public override List<string> execCalac()
        {
            if ((execActive) && (divFrom != null) && (divFrom.ENABLE) &&
                 (unitFrom != null) && (unitFrom.index > DataSetDef.NONINDEX) && (!unitFrom.DEATH))
            {
                DataSetDef.SetList2Val(unitFrom.work.CalcH106, 2, 0, DataSetDef.ENUM_SETPOWVAL.加算, new int[] { power, value });
                // This runs only while count is still 999. Both checks run in order, so when both
                // flags are true the second wins and count becomes 1. When neither is true, count
                // stays 999 and the check repeats on the next call.
                if (count == 999)
                {
                    if (unitFrom.work.CHECK_H106) count = 2;
                    if (unitFrom.work.CHECK_H106_2) count = 1;
                }
            }
            return null;
        }
    }
}
