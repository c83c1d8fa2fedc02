/*
 * Wraps a float with the same operator set as DOUBLE. Conversion from and to float is implicit
 * both ways. Narrowing from DOUBLE is explicit because precision can be lost.
 */
using System;

/// <summary>
/// 単精度の数値。float と相互に暗黙変換でき、DOUBLE へは暗黙に広がる。
/// </summary>
[Serializable]
public struct FLOAT : IComparable<FLOAT>, IEquatable<FLOAT>
{
    private readonly float value;

    public FLOAT(float v) { value = v; }

    public static implicit operator FLOAT(float v) { return new FLOAT(v); }
    public static implicit operator float(FLOAT v) { return v.value; }
    /// <summary>
    /// Casting rounds to the nearest float. A double 0.1 becomes about 0.10000000149, and values
    /// outside the float range become infinity.
    /// </summary>
    public static explicit operator FLOAT(DOUBLE v) { return new FLOAT((float)(double)v); }

    public static FLOAT operator -(FLOAT a) { return new FLOAT(-a.value); }
    public static FLOAT operator +(FLOAT a, FLOAT b) { return new FLOAT(a.value + b.value); }
    public static FLOAT operator -(FLOAT a, FLOAT b) { return new FLOAT(a.value - b.value); }
    public static FLOAT operator *(FLOAT a, FLOAT b) { return new FLOAT(a.value * b.value); }
    /// <summary>
    /// Division by zero follows float rules: 1/0 gives infinity and 0/0 gives NaN, with no
    /// exception.
    /// </summary>
    public static FLOAT operator /(FLOAT a, FLOAT b) { return new FLOAT(a.value / b.value); }
    public static FLOAT operator %(FLOAT a, FLOAT b) { return new FLOAT(a.value % b.value); }

    /// <summary>
    /// As with DOUBLE, NaN is unequal under == but equal under Equals.
    /// </summary>
    public static bool operator ==(FLOAT a, FLOAT b) { return a.value == b.value; }
    public static bool operator !=(FLOAT a, FLOAT b) { return a.value != b.value; }
    public static bool operator <(FLOAT a, FLOAT b) { return a.value < b.value; }
    public static bool operator >(FLOAT a, FLOAT b) { return a.value > b.value; }
    public static bool operator <=(FLOAT a, FLOAT b) { return a.value <= b.value; }
    public static bool operator >=(FLOAT a, FLOAT b) { return a.value >= b.value; }

    public int CompareTo(FLOAT other) { return value.CompareTo(other.value); }
    public bool Equals(FLOAT other) { return value.Equals(other.value); }
    public override bool Equals(object obj) { return obj is FLOAT f && Equals(f); }
    public override int GetHashCode() { return value.GetHashCode(); }
    public override string ToString() { return value.ToString(); }
}
