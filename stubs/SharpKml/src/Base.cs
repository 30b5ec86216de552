// Stand-in for the SharpKml library: the base value types TalsaTor calls.
namespace SharpKml.Base
{
	/// <summary>
	/// A KML colour, stored as aabbggrr.
	/// </summary>
	public struct Color32
	{
		public Color32(uint abgr)
		{
			Alpha = (byte)(abgr >> 24);
			Blue = (byte)(abgr >> 16);
			Green = (byte)(abgr >> 8);
			Red = (byte)abgr;
		}

		public byte Alpha { get; }
		public byte Blue { get; }
		public byte Green { get; }
		public byte Red { get; }

		public uint Abgr => (uint)Alpha << 24 | (uint)Blue << 16 | (uint)Green << 8 | Red;
	}

	/// <summary>
	/// A geographic position; KML writes it longitude first.
	/// </summary>
	public class Vector
	{
		public Vector() { }

		public Vector(double latitude, double longitude)
		{
			Latitude = latitude;
			Longitude = longitude;
		}

		public double Latitude { get; set; }
		public double Longitude { get; set; }
		public double? Altitude { get; set; }
	}
}
