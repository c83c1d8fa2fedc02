using System;
using System.Runtime.Serialization;

namespace DataSet
{
    /// <summary>
    /// 基本能力値（攻撃・防御・速度・知力・体力）。
    /// ユニット表の基本ステータス列（POW, DEF, SPD, WIS, HP の順）、スキルによる増減値、連携強度などに使う。
    /// </summary>
    [DataContract]
    public class AbilityBase
    {
        /// <summary> 攻撃 </summary>
        [DataMember] public int pow;
        /// <summary> 防御 </summary>
        [DataMember] public int def;
        /// <summary> 速度 </summary>
        [DataMember] public int spd;
        /// <summary> 知力 </summary>
        [DataMember] public int wis;
        /// <summary> 体力 </summary>
        [DataMember] public int hp;

        public AbilityBase()
        {
            Init();
        }

        public AbilityBase(AbilityBase dat)
        {
            Set(dat);
        }

        public AbilityBase(int pow, int def, int spd, int wis, int hp)
        {
            this.pow = pow;
            this.def = def;
            this.spd = spd;
            this.wis = wis;
            this.hp = hp;
        }

        /// <summary>
        /// 全ての値を０に戻す
        /// </summary>
        public void Init()
        {
            pow = def = spd = wis = hp = 0;
        }

        public void Set(AbilityBase dat)
        {
            pow = dat.pow;
            def = dat.def;
            spd = dat.spd;
            wis = dat.wis;
            hp = dat.hp;
        }
    }
}
