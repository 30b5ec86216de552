using System.Collections.Generic;
using System.Linq;
using TalsaTor.Data.FeatureModel;

namespace TalsaTor.Gpx
{
	internal static class FeaturesDataExtensions
	{
		/// <summary>
		/// The top-level features of the data that are of type T.
		/// </summary>
		public static IEnumerable<T> OfType<T>(this FeaturesData data) => data.Collection.OfType<T>();
	}
}
