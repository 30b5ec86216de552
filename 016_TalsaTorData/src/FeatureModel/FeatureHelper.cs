using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using PrideLix.Utility;
using TalsaTor.Common;
using TalsaTor.Common.Properties;
using TalsaTor.Data.GeometryModel;
using TalsaTor.Data.StyleModel;
using TalsaTor.Geographic;
using TalsaTor.Geographic.Interfaces;
using TalsaTor.Interfaces;
namespace TalsaTor.Data.FeatureModel
{
	/// <summary>
	/// Provides static helper methods for the <see cref="IFeature">Feature</see> derived classes.
	/// </summary>
	public static class FeatureHelper{
		/// <summary>
		/// Cache shared by every caller and keyed by type name, so the first icon stored for a name
		/// is the one used for the life of the process.
		/// </summary>
		static readonly Dictionary<string, Icon> s_featureIcons = new Dictionary<string, Icon>();

		/// <summary>
		/// Gets the Image that represents the feature in a large or small control size.
		/// </summary>
		/// <param name="feature">The feature to get an image for.</param>
		/// <param name="size">The size of the image to generate.</param>
		/// <returns>An image of the type of feature suitable for smaller use rathe than the <see cref="IFeature.Image">Feature.Image</see> property, which is a large format type.</returns>
		public static Image GetImage(this IFeature feature, int size)
		{
			if (feature == null) return null;
			// Features without a Type string fall back to the full CLR type name, so unnamed
			// features of one class share a cache entry.
			var type = (feature.Type.IsNullOrEmpty()) ? feature.GetType().ToString() : feature.Type;
			
			if (s_featureIcons.ContainsKey(type)) 
				return s_featureIcons[type].ToImage(size);
			
			// The icon is found once per type name and then cached, so a later RegisterIcon for
			// that same name is ignored by the string overload.
			var i = GetIconInternal(feature);
			s_featureIcons.Add(type, i);
			return i.ToImage(size);
		}

		/// <summary>
		/// Gets the Icon that represents the Feature type.
		/// </summary>
		/// <param name="feature"></param>
		/// <returns></returns>
		private static Icon GetIconInternal(this IFeature feature){
			// Cases are tested in order, so a subclass must be listed before any base class it
			// shares; an unmatched type gets the generic icon.
			switch (feature) {
				case RouteFeature routeFeature: return Resources.FeatureRoute;
				case TrackFeature trackFeature: return Resources.FeatureTrack;
				case PointFeature pointFeature: return Resources.FeaturePoint;
				case LineFeature lineFeature: return Resources.FeatureLine;
				case PolygonFeature polygonFeature: return Resources.FeaturePolygon;
				case CircleFeature circleFeature: return Resources.FeatureCircle;
				case FeatureGroup featureGroup: return Resources.Features;
				case WaypointFeature waypointFeature: return Resources.FeatureWaypoint;
				default: return Resources.FeatureGeneric;
			}
		}

		/// <summary>
		/// Associates an icon with the appropriate Feature type to be used by the Image extension member.
		/// </summary>
		/// <param name="feature">The feature instance to base the association on.</param>
		/// <param name="icon">The icon to associate.</param>
		public static void RegisterIcon(IFeature feature, Icon icon)
		{
			// Dictionary.Add throws when the type name is already cached or registered, unlike the
			// string overload, which skips duplicates.
			s_featureIcons.Add(feature.Type, icon);
		}

		/// <summary>
		/// Registers an icon for a given type of feature. This lets you control what thumbnail icons are available for your tree nodes in the user interface.
		/// </summary>
		/// <param name="type"></param>
		/// <param name="icon"></param>
		public static void RegisterIcon(string type, Icon icon){
			if (!s_featureIcons.ContainsKey(type))
				s_featureIcons.Add(type,icon);
		}

		/// <summary>
		/// Gets the FeatureType representing the given Feature.
		/// </summary>
		/// <param name="feature"></param>
		/// <returns></returns>
		public static FeatureType GetFetureType(this IFeature feature)
		{
			if (feature == null)
				return FeatureType.None;

			// Circles are checked first so that a circle is never reported as a line, polygon or
			// point by the shape tests that follow.
			if (feature is CircleFeature)
				return FeatureType.Circle;

			if (feature.IsLine())
				return FeatureType.Line;
			
			if (feature.IsPolygon())
				return FeatureType.Polygon;
			
			if (feature.IsPoint())
				return FeatureType.Point;
			
			if (feature.IsGroup())
				return FeatureType.Group;
			
			return FeatureType.Unknown;
		}
		
		
		/// <summary>
		/// Gets a collection of IPointD objects that represent the meaningful locationsi in the feature to which a shape can be attached.
		/// </summary>
		/// <param name="feature"></param>
		/// <returns></returns>
		public static IEnumerable<IPointD> GetHandles(this IFeature feature)
		{
			if (feature == null) return null;
			// Points is enumerated twice here; count and the list must describe the same sequence.
			int count = feature.Points.Count();
			var handles = new List<IPointD>(count);
			var featurePoints = feature.Points.ToList();
			if (feature is CircleFeature)
			{
				// Circle handles are its own points, not midpoints.
				handles.AddRange(featurePoints.Select(x => new PointDType(x)));
			}
			else
			{
				// One handle per edge midpoint, with Z always 0; for points (2,4) and (6,8) the
				// handle is (4,6,0). With fewer than two points no midpoints are produced.
				for (int i = 0; i < count - 1; i++)
					handles.Add(new PointDType((featurePoints[i].X +
					                            featurePoints[i + 1].X) / 2,
					                           (featurePoints[i].Y + featurePoints[i + 1].Y) / 2,
					                           0));
				// Shapes other than lines are treated as closed, so the edge from the last point
				// back to the first also gets a midpoint; a single point yields a handle at
				// itself, and an empty shape yields none.
				if (!(feature is LineFeature) && featurePoints.Count > 0)
					handles.Add(new PointDType((featurePoints.Last().X + featurePoints.First().X) / 2,
					                           (featurePoints.Last().Y + featurePoints.First().Y) / 2,
					                           0));
			}
			return handles;
		}
		
		/// <summary>
		/// Adds an arbitrary data field to this feature. This can be used to temporarily associate UI representation to the feature, such as a form field representing the data.
		/// </summary>
		/// <param name="feature"></param>
		/// <param name="name"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		public static IFeature AddField(this IFeature feature, string name, object value)
		{
			feature.Fields.AddField(name, value);
			return feature;
		}

		/// <summary>
		/// Adds an arbitrary data field to this feature. This can be used to temporarily associate UI representation to the feature, such as a form field representing the data.
		/// </summary>
		/// <param name="feature"></param>
		/// <param name="name"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		public static Feature AddField(this Feature feature, string name, object value)
		{
			feature.Fields.AddField(name, value);
			return feature;
		}
		
		/// <summary>
		/// Offsets the feature's geometry by the specified amount.
		/// </summary>
		/// <param name="feature">The feature to perform the Move on.</param>
		/// <param name="x">The x distance to move.</param>
		/// <param name="y">The y distance to move.</param>
		public static void Offset(this IFeature feature, double x, double y)
		{
			if (feature == null || feature.Geometry == null)
				return;

			// The target location is the current location plus the offset, with Z set to 0 and the
			// feature's own SRS kept.
			feature?.Geometry?.Move(new Coordinate(feature.Location.X + x, feature.Location.Y + y, 0, feature.SRS));
		}

		/// <summary>
		/// Offsets the feature's geometry by the specified amount. The offset must be in the same SRS as the feature.
		/// </summary>
		/// <param name="feature">The feature to perform the Move on.</param>
		/// <param name="offset">The geospatial data representing the x and y distance to move.</param>
		public static void Offset(this IFeature feature, IPointD offset)
		{
			// The offset is applied only when it carries an SRS equal to the feature's; an IPointD
			// without ISpatialRef compares as null and is ignored unless the feature's SRS is also
			// null.
			if (offset == null || (offset as ISpatialRef)?.SRS != feature.SRS)
				return;

			feature?.Geometry?.Move(new Coordinate(feature.Location.X + offset.X, 
			                                       feature.Location.Y + offset.Y, 
			                                       0 ,
			                                       feature.SRS));
		}

		public static bool IsDefault(this IFeature feature) => ((IHasState) feature).State == ItemState.Default;
		
		/// <summary>
		/// Gets the style name override for this feature, or the resolved feature type name when no style is set.
		/// </summary>
		/// <param name="feature"></param>
		/// <param name="featureType"></param>
		/// <returns></returns>
		public static string GetStyleName(this IFeature feature, string featureType = "")
		{
			// A non-empty style that is not a StyleRef yields an empty name rather than falling
			// through to the type name.
			if (!feature.Style.IsNullOrEmpty())
				return feature.Style is StyleRef ? (feature.Style as StyleRef).Ref : string.Empty;
			
			return featureType.IsNullOrEmpty() ? feature.ResolveType() : featureType;
		}

		/// <summary>
		/// Resolves the actual base feature type and gets the name.
		/// </summary>
		/// <param name="feature"></param>
		/// <returns></returns>
		public static string ResolveType(this IFeature feature)
		{
			if (feature == null) return string.Empty;
			// With no StyleRef, the namespace prefix is stripped, so a type from this namespace
			// gives a short name such as PointFeature while types elsewhere keep their full name.
			return feature.StyleRef.IsNullOrEmpty() ? feature.GetType().ToString().Replace("TalsaTor.Data.FeatureModel.","") 
				: feature.StyleRef;
		}

		/// <summary>
		/// Gets a clone of the Feature as a more derived type, if the cloned object implements ICloneable, or returns null if it is not possible to clone.
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="feature"></param>
		/// <returns></returns>
		public static T Clone<T>(this IFeature feature) where T : class, IFeature
		{
			// A feature that does not implement ICloneable makes the cast throw, and a clone of
			// another type yields null.
			return ((ICloneable)feature).Clone() as T;
		}

		/// <summary>
		/// Gets a value that identifies if a feature is supposed to be hidden.
		/// </summary>
		/// <param name="feature"></param>
		/// <returns></returns>
		public static bool IsHidden(this IFeature feature)
		{
			if (!(feature is Feature f)) return false;
			// Hidden counts only when HiddenSpecified is also set.
			return f.Hidden && f.HiddenSpecified;
		}

		/// <summary>
		/// Gets a value that identifies if a feature is supposed to be read-only.
		/// </summary>
		/// <param name="feature"></param>
		/// <returns></returns>
		public static bool IsReadOnly(this IFeature feature)
		{
			if (!(feature is Feature f)) return false;
			return f.ReadOnly && f.ReadOnly;
		}
	}
}
