/*
 * Maps a nullable Color32 to a SharpKml colour, using ColourType.Default when no colour is set.
 */
using SharpKml.Base;
using TalsaTor.Data;

namespace TalsaTor.Kml
{
	internal static class Extensions
	{
		public static ColourType ToColour (this Color32? color)
		{
			return color.HasValue ? new ColourType (color.Value.Red, color.Value.Green, color.Value.Blue, color.Value.Alpha) : ColourType.Default;
		}
	}
}
