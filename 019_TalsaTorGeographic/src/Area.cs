using System;

namespace TalsaTor.Geographic
{
    /// <summary>
    /// Immutable area value whose only state is a count of square meters. Every other unit is
    /// computed from it on read, and default(Area) is zero.
    /// </summary>
    public struct Area : IEquatable<Area>, IComparable<Area>, IFormattable
    {
        /// <summary>
        /// Each factor is in squared units. Getters multiply or divide by it and the From methods
        /// do the reverse, so 2.5 km² is stored as 2,500,000 m².
        /// </summary>
        public static readonly double METERS_PER_KILOMETER = 1000000;
        /// <summary>
        /// 1000 * 10 = 10,000 cm² per m², so 0.5 m² reads back as 5,000 cm².
        /// </summary>
        public static readonly double CENTIMETERS_PER_METER = 1000 * 10;

        /// <summary>
        /// Despite the name, SquareYards multiplies by this, so 10 m² reads as 11.9599 yd², and
        /// FromYards divides by it.
        /// </summary>
        public static readonly double METERS_PER_YARD = 1.19599;
        public static readonly double FEET_PER_METER = 10.7639;
        public static readonly double INCHES_PER_METER = 1550;

        /// <summary>
        /// FromMiles(1) stores 2,589,988.110336 m², and SquareMiles divides by the same figure.
        /// </summary>
        public static readonly double METERS_PER_MILE = 2589988.110336;
        /// <summary>
        /// FromAcres divides by this, so 1 acre is stored as about 4,046.86 m².
        /// </summary>
        public static readonly double ACRES_PER_METER = 0.000247105;
        /// <summary>
        /// 1 ha is 10,000 m², so FromHectares(3) stores 30,000 m².
        /// </summary>
        public static readonly double HECTARES_PER_METER = 0.0001;

        /// <summary>
        /// Plain double, so negative, infinite and NaN areas can be stored and are never rejected.
        /// </summary>
        private readonly double m_squareMeters;

        /// <summary>
        /// Creates a new Area in square meters
        /// </summary>
        /// <param name="squareMeters">The area value in square meters</param>
        public Area(float squareMeters) => m_squareMeters = squareMeters;

        /// <summary>
        /// Creates a new Area in square meters
        /// </summary>
        /// <param name="squareMeters">The area value in square meters</param>
        public Area(double squareMeters) => m_squareMeters = squareMeters;

        /// <summary>
        /// Square kilometers
        /// </summary>
        public double SquareKilometers { get { return m_squareMeters / METERS_PER_KILOMETER; } }

        /// <summary>
        /// Square meters
        /// </summary>
        public double SquareMeters { get { return m_squareMeters; } }

        /// <summary>
        /// Square centimeters
        /// </summary>
        public double SquareCentimeters { get { return m_squareMeters * CENTIMETERS_PER_METER; } }

        /// <summary>
        /// Square yards
        /// </summary>
        public double SquareYards { get { return m_squareMeters * METERS_PER_YARD; } }

        /// <summary>
        /// Square feet
        /// </summary>
        public double SquareFeet { get { return m_squareMeters * FEET_PER_METER; } }

        /// <summary>
        /// Square miles
        /// </summary>
        public double SquareMiles { get { return m_squareMeters / METERS_PER_MILE; } }

        /// <summary>
        /// Square inches
        /// </summary>
        public double SquareInches { get { return m_squareMeters * INCHES_PER_METER; } }

        /// <summary>
        /// Acres
        /// </summary>
        public double Acres { get { return m_squareMeters * ACRES_PER_METER; } }

        /// <summary>
        /// Hectares
        /// </summary>
        public double Hectares { get { return m_squareMeters * HECTARES_PER_METER; } }

        /// <summary>
        /// Create from kilometers
        /// </summary>
        /// <param name="value">The number of kilometers</param>
        /// <returns>A new instance of the Area class</returns>
        public static Area FromKilometers(double value) => new Area(value * METERS_PER_KILOMETER);

        /// <summary>
        /// Create from meters
        /// </summary>
        /// <param name="value">The number of meters</param>
        /// <returns>A new instance of the Area class</returns>
        public static Area FromMeters(double value) => new Area(value);

        /// <summary>
        /// Create from centimeters
        /// </summary>
        /// <param name="value">The number of centimeters</param>
        /// <returns>A new instance of the Area class</returns>
        public static Area FromCentimeters(double value) => new Area(value / CENTIMETERS_PER_METER);

        /// <summary>
        /// Create from yards
        /// </summary>
        /// <param name="value">The number of yards</param>
        /// <returns>A new instance of the Area class</returns>
        public static Area FromYards(double value) => new Area(value / METERS_PER_YARD);

        /// <summary>
        /// Create from feet
        /// </summary>
        /// <param name="value">The number of feet</param>
        /// <returns>A new instance of the Area class</returns>
        public static Area FromFeet(double value) => new Area(value / FEET_PER_METER);

        /// <summary>
        /// Create from inches
        /// </summary>
        /// <param name="value">The number of inches</param>
        /// <returns>A new instance of the Area class</returns>
        public static Area FromInches(double value) => new Area(value / INCHES_PER_METER);

        /// <summary>
        /// Create from miles
        /// </summary>
        /// <param name="value">The number of miles</param>
        /// <returns>A new instance of the Area class</returns>
        public static Area FromMiles(double value) => new Area(value * METERS_PER_MILE);

        /// <summary>
        /// Create from acres
        /// </summary>
        /// <param name="value">The number of acres</param>
        /// <returns>A new instance of the Area class</returns>
        public static Area FromAcres(double value) => new Area(value / ACRES_PER_METER);

        /// <summary>
        /// Create from hectares
        /// </summary>
        /// <param name="value">The number of hectares</param>
        /// <returns>A new instance of the Area class</returns>
        public static Area FromHectares(double value) => new Area(value / HECTARES_PER_METER);

        /// <summary>
        /// Double arithmetic: a sum past double.MaxValue becomes infinity instead of throwing.
        /// </summary>
        public static Area operator +(Area a, Area b) => new Area(a.m_squareMeters + b.m_squareMeters);
        public static Area operator -(Area a, Area b) => new Area(a.m_squareMeters - b.m_squareMeters);
        /// <summary>
        /// Negation and subtraction can produce negative areas, which every unit property passes
        /// through with the sign kept.
        /// </summary>
        public static Area operator -(Area a) => new Area(-a.m_squareMeters);

        /// <summary>
        /// Ordering goes through double.CompareTo, which ranks NaN below every other value.
        /// </summary>
        public static bool operator <(Area a1, Area a2) => a1.CompareTo(a2) < 0;
        public static bool operator >(Area a1, Area a2) => a1.CompareTo(a2) > 0;
        /// <summary>
        /// Each struct argument is boxed separately, so ReferenceEquals is false here and the
        /// result comes from comparing SquareMeters with ==. Under that comparison NaN never equals
        /// NaN.
        /// </summary>
        public static bool operator ==(Area left, Area right) => !ReferenceEquals(left, right) ? left.SquareMeters == right.SquareMeters : true;
        public static bool operator !=(Area left, Area right) => !(left == right);

        /// <summary>
        /// Narrowing to float drops precision silently, even though the conversion is implicit.
        /// </summary>
        public static implicit operator float(Area distance) => (float)distance.SquareMeters;
        public static implicit operator double(Area distance) => distance.SquareMeters;
        /// <summary>
        /// A bare number converts as square meters, whatever unit the caller meant.
        /// </summary>
        public static implicit operator Area(double value) => new Area(value);
        public static implicit operator Area(float value) => new Area(value);

        /// <summary>
        /// Overridden. It checks if two instance are equals or not.
        /// </summary>
        /// <param name="obj">The object which we compare with current instance.</param>
        /// <returns>True if equals, false otherwise.</returns>
        public override bool Equals(object obj) =>
            obj is null ? false :
            ReferenceEquals(this, obj) ? true :
            obj.GetType() != typeof(Area) ? false :
            Equals((Area)obj);

        /// <summary>
        /// Checkes if two instances are equals or not.
        /// </summary>
        /// <param name="other">The other instance with which we compare with current instance.</param>
        /// <returns>True if both instances have same values, false otherwise.</returns>
        public bool Equals(Area other) => m_squareMeters == other.m_squareMeters;

        /// <summary>
        /// It makes possible to compare two instances.
        /// </summary>
        /// <param name="other">The instance with which we compare with current instance.</param>
        /// <returns>if current instance is smaller then returns less then 0, if it's bigger then returns bigger than 0, otherwise returns 0.</returns>
        public int CompareTo(Area other) => m_squareMeters.CompareTo(other.m_squareMeters);

        /// <summary>
        /// Overridden. It returns the hash code of the current instance which is calculated by the properties of this instance.
        /// </summary>
        /// <returns>Current hash code.</returns>
        public override int GetHashCode() => m_squareMeters.GetHashCode();

        /// <summary>
        /// Overridden. It converts the current instance into string.
        /// </summary>
        /// <returns>Formatted string according current instance.</returns>
        public override string ToString() => $"{SquareMeters:F2}m²";

        /// <summary>
        /// It converts the current instance into formatted string by using passed parameter. If no parameter is passed,
        /// The string is formatted with the default unit.
        /// </summary>
        /// <param name="format">The format that will be used while converting the current instance into string.</param>
        /// <param name="formatProvider">The format provider.</param>
        /// <returns>Formatted string according current instance and passed parameter.</returns>
        public string ToString(string format, IFormatProvider formatProvider)
        {
            // A null or empty format gives square meters. Unlike the parameterless ToString, this
            // form puts a space before the unit.
            if (string.IsNullOrEmpty(format)) return $"{SquareMeters:F2} m²";

            // Keys match in any case, so "KM" and "km" give the same result. Note that "f" means
            // feet, "y" yards and "a" acres.
            switch (format.ToLower())
            {
                case "m": return $"{SquareMeters:F2} m²";
                case "km": return $"{SquareKilometers:F2} km²";
                case "cm": return $"{SquareCentimeters:F2} cm²";
                case "ha": return $"{Hectares:F2} ha²";

                case "f": return $"{SquareFeet:F2} ft²";
                case "y": return $"{SquareYards:F2} y²";
                case "mi": return $"{SquareMiles:F2} mi²";
                case "in": return $"{SquareInches:F2} in²";

                case "a": return $"{Acres:F2} ac";
            }

            // Any key not listed above falls back to square meters instead of throwing.
            return $"{SquareMeters:F2} m²";
        }
    }
}
