/*
 * Extension methods that pick styles from a style manager: a track style found by name and colour,
 * else a recoloured copy of the default track style, else a newly built one; and a waypoint style
 * found by a normalised name.
 */
using PrideLix.Utility;

using System;
using System.Linq;

using TalsaTor.Data.StyleModel;
using TalsaTor.Interfaces;

namespace TalsaTor.Data
{
	public static class Utility
	{
		public static IStyle GetTrackStyle(this IStyleManager manager, string name, ColourType color)
		{
			// Key joins name and colour name with a dot, so "Track" with a colour named "Red"
			// gives "Track.Red".
			var style = (Style)manager.FindStyle<StyleModel.Style>(name + "." + color.Name);
			if (!style.IsNullOrEmpty()) return style.ToReference();

			style = (Style)manager.FindStyle<StyleModel.Style>("Default.TrackFeature");
			if (style.IsNullOrEmpty()) return CreateTrackStyle(color);

			IStyle result = manager.Resolve(style);
			result = ((ICloneable)result).Clone() as StyleModel.Style;

			var group = ((ICloneable)result).Clone() as StyleGroup;
			if (group == null) return CreateTrackStyle(color);
			group.Name = ColourType.ToName(color);

			var substyle = group.Collection.OfType<LineStyle>().FirstOrDefault();
			if (substyle == null) return CreateTrackStyle(color);

			// Writes all four channels into the group's first line style, so the default's line
			// takes the requested colour.
			substyle.Colour.R = color.R;
			substyle.Colour.G = color.G;
			substyle.Colour.B = color.B;
			substyle.Colour.A = color.A;
			return group;
		}

		public static IStyle GetWaypointStyle(this IStyleManager manager, string name)
		{
			if (name.IsNullOrEmpty()) return null;
			// Commas become underscores and spaces are dropped, so "Flag, Blue" becomes
			// "Flag_Blue".
			name = name.Replace(',', '_').Replace(" ", "");
			var style = name.IsNullOrEmpty() ? null : (Style)manager.FindStyle<Style>("Features.WaypointFeature.Garmin." + name);
			if (!style.IsNullOrEmpty()) return style.ToReference();
			return null;
		}

		private static IStyle CreateTrackStyle(ColourType color)
		=> new StyleGroup().AddStyle(new PointStyle(new ColourType(Colours.Gray, 128), 2.0f)).AddStyle(new LineStyle(color, 2.0f) { Cap = LineCapType.Triangle });
	}
}
