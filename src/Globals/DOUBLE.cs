/*
 * Wraps a double in a struct so battle math has its own type while still mixing freely with plain
 * doubles. Implicit conversions run both ways with double and also widen from FLOAT by way of
 * float. Every arithmetic and comparison operator applies the double operator to the wrapped
 * values.
 */
using System;

/// <summary>
/// 倍精度の数値（戦闘計算用）。double と相互に暗黙変換でき、.Sqrt で平方根を返す。
/// </summary>
[Serializable]
public struct DOUBLE : IComparable<DOUBLE>, IEquatable<DOUBLE>
{
    /// <summary>
    /// default(DOUBLE) wraps 0.
    /// </summary>
    private readonly double value;

    public DOUBLE(double v) { value = v; }

    /// <summary>平方根</summary>
    public DOUBLE Sqrt { get { return new DOUBLE(Math.Sqrt(value)); } }

    public static implicit operator DOUBLE(double v) { return new DOUBLE(v); }
    public static implicit operator double(DOUBLE v) { return v.value; }
    /// <summary>
    /// A FLOAT converts without loss, because every float value is exactly representable as a
    /// double.
    /// </summary>
    public static implicit operator DOUBLE(FLOAT v) { return new DOUBLE((float)v); }

    public static DOUBLE operator -(DOUBLE a) { return new DOUBLE(-a.value); }
    public static DOUBLE operator +(DOUBLE a, DOUBLE b) { return new DOUBLE(a.value + b.value); }
    public static DOUBLE operator -(DOUBLE a, DOUBLE b) { return new DOUBLE(a.value - b.value); }
    public static DOUBLE operator *(DOUBLE a, DOUBLE b) { return new DOUBLE(a.value * b.value); }
    public static DOUBLE operator /(DOUBLE a, DOUBLE b) { return new DOUBLE(a.value / b.value); }
    public static DOUBLE operator %(DOUBLE a, DOUBLE b) { return new DOUBLE(a.value % b.value); }

    /// <summary>
    /// == follows double rules, so NaN == NaN is false. Equals uses double.Equals, which treats NaN
    /// as equal to itself, so hash lookups and == can disagree on NaN.
    /// </summary>
    public static bool operator ==(DOUBLE a, DOUBLE b) { return a.value == b.value; }
    public static bool operator !=(DOUBLE a, DOUBLE b) { return a.value != b.value; }
    public static bool operator <(DOUBLE a, DOUBLE b) { return a.value < b.value; }
    public static bool operator >(DOUBLE a, DOUBLE b) { return a.value > b.value; }
    public static bool operator <=(DOUBLE a, DOUBLE b) { return a.value <= b.value; }
    public static bool operator >=(DOUBLE a, DOUBLE b) { return a.value >= b.value; }

    public int CompareTo(DOUBLE other) { return value.CompareTo(other.value); }
    public bool Equals(DOUBLE other) { return value.Equals(other.value); }
    public override bool Equals(object obj) { return obj is DOUBLE d && Equals(d); }
    public override int GetHashCode() { return value.GetHashCode(); }
    public override string ToString() { return value.ToString(); }
}
