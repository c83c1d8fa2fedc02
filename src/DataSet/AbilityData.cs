/*
 * Holds four stat values and changes them in place. Set copies them, and the Add overloads sum
 * them per stat. The multiply, divide and halve methods apply integer arithmetic to every stat, or
 * only to def in DivDef. No bounds are kept except the floor of 1 that Limit1All sets.
 */
using System;
using System.Runtime.Serialization;

namespace DataSet
{
    /// <summary>
    /// 計算後の能力値（攻撃・防御・速度・知力）とその演算。
    /// UnitData.status / statusBase、BattleSkillWork.permanentStatus、リーダー方針ボーナスに使う。
    /// </summary>
    [DataContract]
    public class AbilityData
    {
        /// <summary> 攻撃 </summary>
        [DataMember] public int pow;
        /// <summary> 防御 </summary>
        [DataMember] public int def;
        /// <summary> 速度 </summary>
        [DataMember] public int spd;
        /// <summary> 知力 </summary>
        [DataMember] public int wis;

        public AbilityData()
        {
        }

        public AbilityData(AbilityData dat)
        {
            Set(dat);
        }

        public AbilityData(int pow, int def, int spd, int wis)
        {
            Set(pow, def, spd, wis);
        }

        public void Set(AbilityData dat)
        {
            Set(dat.pow, dat.def, dat.spd, dat.wis);
        }

        public void Set(int pow, int def, int spd, int wis)
        {
            this.pow = pow;
            this.def = def;
            this.spd = spd;
            this.wis = wis;
        }

        /// <summary> 全ての値に加算 </summary>
        public void Add(int val)
        {
            // Add(5) on 10/20/30/40 gives 15/25/35/45.
            Add(val, val, val, val);
        }

        public void Add(int pow, int def, int spd, int wis)
        {
            this.pow += pow;
            this.def += def;
            this.spd += spd;
            this.wis += wis;
        }

        public void Add(AbilityData dat)
        {
            Add(dat.pow, dat.def, dat.spd, dat.wis);
        }

        /// <summary> 増減値（体力以外）を加算 </summary>
        public void Add(AbilityBase dat)
        {
            Add(dat.pow, dat.def, dat.spd, dat.wis);
        }

        public void AddPow(int val) { pow += val; }
        public void AddDef(int val) { def += val; }
        public void AddSpd(int val) { spd += val; }
        public void AddWis(int val) { wis += val; }

        /// <summary> 全ての値に倍率を掛ける </summary>
        public void Mul(DOUBLE mul)
        {
            // Each product is converted back to int, so the fractional part is lost; EncMag goes
            // through here as well.
            pow = (int)(pow * mul);
            def = (int)(def * mul);
            spd = (int)(spd * mul);
            wis = (int)(wis * mul);
        }

        /// <summary> 全ての値に百分率を掛ける（100で等倍） </summary>
        public void MulPer(int per)
        {
            // The multiplication comes before the division: pow 55 at per 150 gives 8250 / 100 =
            // 82, and the int division truncates toward zero, so -55 gives -82.
            pow = pow * per / 100;
            def = def * per / 100;
            spd = spd * per / 100;
            wis = wis * per / 100;
        }

        /// <summary> 防御を割る（昼夜補正：不得手な時間帯は２） </summary>
        public void DivDef(int div)
        {
            // This is an int division, so def 7 with div 2 becomes 3, and div 0 throws
            // DivideByZeroException.
            def = def / div;
        }

        /// <summary> 全ての値を半減（忠誠値０のペナルティ） </summary>
        public void HalfAll()
        {
            // Odd values lose the remainder: 7 becomes 3 and 1 becomes 0.
            pow /= 2;
            def /= 2;
            spd /= 2;
            wis /= 2;
        }

        /// <summary> エンカウント用倍率を掛ける </summary>
        public void EncMag(DOUBLE mag)
        {
            Mul(mag);
        }

        /// <summary> 全ての値の下限を１にする </summary>
        public void Limit1All()
        {
            // A stat at 0 or below, for example after HalfAll turns 1 into 0, is raised to 1;
            // higher values are left unchanged.
            pow = Math.Max(1, pow);
            def = Math.Max(1, def);
            spd = Math.Max(1, spd);
            wis = Math.Max(1, wis);
        }
    }
}
