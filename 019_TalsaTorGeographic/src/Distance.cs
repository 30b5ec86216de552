using System;

namespace TalsaTor.Geographic
{
    /// <summary>
    /// A length in metres. It converts to and from double (metres) implicitly, so sums and
    /// comparisons work as on numbers.
    /// </summary>
    [Serializable]
    public struct Distance
    {
        /// <summary>
        /// Metres in one inch.
        /// </summary>
        public const double METERS_PER_INCH = 0.0254;

        private readonly double m_meters;

        public Distance(double meters) => m_meters = meters;

        public static implicit operator double(Distance distance) => distance.m_meters;
        public static implicit operator Distance(double meters) => new Distance(meters);

        public override string ToString() => $"{m_meters:F2} m";
    }

    /// <summary>
    /// A speed in metres per second, converting to and from double like <see cref="Distance"/>.
    /// </summary>
    [Serializable]
    public struct Speed
    {
        private readonly double m_metersPerSecond;

        public Speed(double metersPerSecond) => m_metersPerSecond = metersPerSecond;

        public static implicit operator double(Speed speed) => speed.m_metersPerSecond;
        public static implicit operator Speed(double metersPerSecond) => new Speed(metersPerSecond);

        public override string ToString() => $"{m_metersPerSecond:F2} m/s";
    }
}
