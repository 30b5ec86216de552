using System.Collections.Generic;
using System.IO;
using System.Linq;
using TalsaTor.Geographic.Interfaces;
using TalsaTor.Geographic.SpatialIndex;

namespace TalsaTor.Geographic
{
	/// <summary>
	/// A static class for identifying UTM zones for locations and retrieving their properties.
	/// </summary>
	public static class UTMZones
	{
		private static readonly ISpatialIndex<ZoneElement> s_spatialIndex = null;

		static readonly char[] s_zoneLetters = new[]{'X','W','V','U','T','S','R','Q','P','N','M','L','K','J','H','G','F','E','D','C'};

		static UTMZones()
		{
			// This runs once per application domain and inserts 20 letters × 60 zones, giving 1200
			// elements.
			s_spatialIndex = SpatialIndexFactory<ZoneElement>.Create(Extents.Geographic, "QuadTree");

			foreach (var zoneLetter in s_zoneLetters)
			{
				for (int zone = 1; zone <= 60; zone++)
					s_spatialIndex.Insert(new ZoneElement(new UTMZone(zone, zoneLetter)));
			}
		}

		/// <summary>
		/// Performs a geographic search on the grid and returns the UTMZones contained in the given extents.
		/// </summary>
		/// <returns>The selected grid entries.</returns>
		public static List<UTMZone> Query(Extents extents)
		{
			// Select everything in the extents.
			List<ZoneElement> selected = s_spatialIndex.Query(extents);

			// The result follows the order in which the index returns its matches.
			return (selected.Select(z => z.Zone).ToList());
		}

		public class ZoneElement : IHasExtents
		{
			public ZoneElement(UTMZone zone)
			{
				Zone = zone;
			}

			public UTMZone Zone { get; }

		    /// <summary>
			/// Returns this grid element's geographic extents in degree coordinates.
			/// </summary>
			public Extents Extents
			{
				// A null zone maps to empty extents instead of throwing.
				get { return (Zone == null ? Extents.Empty : Zone.GeographicExtents); }
			}
		}
	}
}
