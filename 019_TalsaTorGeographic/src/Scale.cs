/*
 * Holds a map scale as the denominator of 1:Value, along with two shared tables of common scales,
 * rounding for display, value-based equality, and operators that mix a Scale with plain numbers.
 * Each table starts with a zero entry, which ToString renders as an empty string and IsValid
 * rejects. Every operator reads Value from its Scale operand, so a null Scale throws.
 */
using System;
using System.Xml.Serialization;

namespace TalsaTor.Geographic
{
  /// <summary>
  /// Represents the distance between coordinates 1:Value.
  /// </summary>
  public class Scale
  {
    #region standard scales

    /// <summary>
    /// After the zero entry the scales run from coarsest to finest, and StandardScales hands out
    /// this same array, so every caller sees the same instances.
    /// </summary>
    static readonly Scale[] s_scales = new[]
    {
      new Scale(0),  // default
      new Scale(250000),
      new Scale(100000),
      new Scale(50000),
      new Scale(20000),
      new Scale(10000),
      new Scale(5000),
      new Scale(2000)
    };
    public static Scale[] StandardScales
    { get { return s_scales; } }

    static readonly Scale[] s_high_scales = new[]
    {
      new Scale(0),  // default
      new Scale(10000000),
      new Scale(5000000),
      new Scale(3000000),
      new Scale(2000000),     // scale 1:2,000,000
      new Scale(1000000),    // scale 1:1,000,000
      new Scale(500000),    // scale 1:500,000
      new Scale(250000),
      new Scale(100000),
      new Scale(50000),
      new Scale(20000),
      new Scale(10000),
      new Scale(5000)
    };
    public static Scale[] HighScales
    { get { return s_high_scales; } }

    #endregion

    public Scale()
    { }

    public Scale(double d)
    { Value = d; }

    public Scale(float f)
    { Value = f; }

    public double Value { get; set; }

    public Scale ForDisplay(int digits = 100)
    {
      // Values below twice digits are copied unchanged; others round to the nearest multiple of
      // digits, e.g. 12345 with the default 100 gives 123.45, rounded to 123, so 12300.
      return Value < (digits * 2) ? new Scale(Value) : new Scale(Math.Round(Value / digits) * digits);
    }

    /// <summary>
    /// N0 uses the current culture's group separator, so 250000 may print as 1:250,000.
    /// </summary>
    public override string ToString()
    { return Value == 0 ? "" : string.Format("1:{0:N0}", Value); }

    public override bool Equals(object obj)
    {
      Scale that = obj as Scale;
      // The cast to object makes the null test a reference comparison instead of one of the
      // operator overloads below.
      return (object)that != null && Value == that.Value;
    }

    public override int GetHashCode()
    { return Value.GetHashCode(); }

    /// <summary>
    /// Returns true of the scale is a valid scale, i.e. the value is greater than 0.
    /// </summary>
    /// <returns></returns>
    public bool IsValid()
    { return Value > 0; }
    #region conversion operators

    public static explicit operator double(Scale scale)
    { return scale.Value; }

    public static explicit operator Scale(double d)
    { return new Scale(d); }

    public static explicit operator float(Scale scale)
    { return (float)scale.Value; }

    public static explicit operator Scale(float f)
    { return new Scale(f); }

    #endregion

    #region comparison operators

    public static bool operator <(float t1, Scale t2)
    { return t1 < t2.Value; }

    public static bool operator <(Scale t1, float t2)
    { return t1.Value < t2; }

    public static bool operator >(float t1, Scale t2)
    { return t1 > t2.Value; }

    public static bool operator >(Scale t1, float t2)
    { return t1.Value > t2; }

    /// <summary>
    /// Equality is only defined against int or float, so == between two Scale instances still
    /// compares references, not Value.
    /// </summary>
    public static bool operator ==(float t1, Scale t2)
    { return t1 == t2.Value; }
    public static bool operator ==(Scale t1, int t2)
    { return t1.Value == t2; }

    public static bool operator !=(Scale t1, int t2)
    { return (t1.Value == t2) == false; }
    public static bool operator !=(float t1, Scale t2)
    { return (t1 == t2.Value) == false; }



    /// <summary>
    /// Returns a new Scale, e.g. 250000 % 100000 gives a Scale of 50000.
    /// </summary>
    public static Scale operator %(Scale t1, float t2)
    { return new Scale(t1.Value % t2); }

    public static Scale operator -(Scale t1, Scale t2)
    { return new Scale(t1.Value - t2.Value); }


    public static Scale operator /(Scale t1, int t2)
    { return new Scale(t1.Value / (double)t2); }

    public static Scale operator *(Scale t1, int t2)
    { return new Scale(t1.Value * t2); }

    #endregion
  }
}
