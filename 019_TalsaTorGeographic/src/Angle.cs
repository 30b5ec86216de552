/*
 * Holds an angle as degrees in an immutable struct. Radians are computed on each read by scaling
 * with Constants.DEG_TO_RAD, and FromRadians scales the other way.
 */
using System;

namespace TalsaTor.Geographic
{
    /// <summary>
    /// An angle, kept in degrees. It converts to and from double in degrees implicitly.
    /// </summary>
    [Serializable]
    public struct Angle
    {
        public static readonly Angle ZERO = FromDegrees(0);
        public static readonly Angle NEG90 = FromDegrees(-90);
        public static readonly Angle POS90 = FromDegrees(90);
        public static readonly Angle NEG180 = FromDegrees(-180);
        public static readonly Angle POS180 = FromDegrees(180);

        private Angle(double degrees) => Degrees = degrees;

        /// <summary>
        /// A copy constructor; because Angle is a struct, plain assignment copies it too.
        /// </summary>
        public Angle(Angle angle) => Degrees = angle.Degrees;

        public double Degrees { get; }

        public double Radians => Degrees * Constants.DEG_TO_RAD;

        public static Angle FromDegrees(double degrees) => new Angle(degrees);

        public static Angle FromRadians(double radians) => new Angle(radians * Constants.RAD_TO_DEG);

        /// <summary>
        /// A plain mean with no wrap-around: 170 and -170 average to 0, not 180.
        /// </summary>
        public static Angle Average(Angle a, Angle b) => new Angle((a.Degrees + b.Degrees) / 2);

        public static implicit operator double(Angle angle) => angle.Degrees;
        /// <summary>
        /// No range is kept, so an implicit 400 stays 400 degrees.
        /// </summary>
        public static implicit operator Angle(double degrees) => new Angle(degrees);

        public override string ToString() => $"{Degrees}°";
    }
}
