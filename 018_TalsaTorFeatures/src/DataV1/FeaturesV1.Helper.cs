using System;
using System.Collections.Generic;
using System.Linq;
using PrideLix.Utility;
using TalsaTor.Data;
using TalsaTor.Data.FeaturesV1;
using TalsaTor.Geographic;

namespace TalsaTor.Features.DataV1
{
	/// <summary>
	/// Converts data in the original format to the new feature model
	/// </summary>
	internal static class FeaturesV1Helper
	{
		// features stuff
		public static Data.FeatureModel.FeaturesData ToNewFormat(this FeaturesData features)
		{
			return new Data.FeatureModel.FeaturesData(features.Features.ToNewFormat()).CopyMetaData(features, false);
		}

		public static Data.FeatureModel.FeatureCollection ToNewFormat(this Data.FeaturesV1.FeatureCollection collection)
		{
			var rVal = new Data.FeatureModel.FeatureCollection();
			foreach (var f in collection)
				rVal.Add(f.ToNewFeature());
			return rVal;
		}

		/// <summary>
		/// Maps each old feature type to its new model type, then copies the shared metadata, style
		/// and fields.
		/// </summary>
		public static Data.FeatureModel.Feature ToNewFeature(this Data.FeaturesV1.Feature feature)
		{
			Data.FeatureModel.Feature rVal;
			switch (feature)
			{
				case CircleFeature circle:
					rVal = circle.ToCircle();
					break;

				case PointFeature point:
					rVal = point.ToWaypoint();
					break;

				case LineFeature line:
					rVal = line.ToLine();
					break;

				case PolygonFeature polygon:
					rVal = polygon.ToPolygon();
					break;

				case ComplexLineFeature clf:
					rVal = clf.ToRoute();
					break;

				case ComplexMultilineFeature cmlf:
					rVal = cmlf.ToTrack();
					break;

				case AggregateFeature agg:
					rVal = agg.ToGroup();
					break;

				default:
					rVal = null;
					break;
			}

			// Unrecognised old types leave rVal null; HandeCommon passes null through, so such
			// features are added to the collection as null entries.
			return rVal.HandeCommon(feature);
		}

		/// <summary>
		/// Converts to <see cref="Data.FeatureModel.CircleFeature"/>
		/// </summary>
		private static Data.FeatureModel.CircleFeature ToCircle(this CircleFeature circle)
		{
			return new Data.FeatureModel.CircleFeature(circle.Location, circle.RadiusLocation);
		}

		private static Data.FeatureModel.Feature ToLine(this LineFeature line)
		{
			return new Data.FeatureModel.Feature(new Data.GeometryModel.Line(line.Coordinates.ToGeomPoints()));
		}

		private static Data.FeatureModel.Feature ToPolygon(this PolygonFeature polygon)
		{
			return new Data.FeatureModel.PolygonFeature(new Data.GeometryModel.Polygon(new Data.GeometryModel.LinearRing(polygon.Coordinates.ToGeomPoints()), null));
		}

		private static Data.FeatureModel.WaypointFeature ToWaypoint(this PointFeature point)
		{
			var wayPtF = new Data.FeatureModel.WaypointFeature()
			{
				Altitude = point.Location.Altitude,
				AltitudeSpecified = true
			};

			wayPtF.Point = new Data.GeometryModel.Point(point.Location, "")
			{
				SRS = "4326"
			};

			return wayPtF;
		}

		private static Data.FeatureModel.RouteFeature ToRoute(this ComplexLineFeature clf)
		{
			var route = new Data.FeatureModel.RouteFeature();
			// Each point goes through ToNewFeature, so it also gets its own metadata, style and
			// fields.
			route.AddRange(clf.PointFeatures.Select(x => x.ToNewFeature()).ToList());
			route.LineString = new Data.GeometryModel.LineString(clf.PointFeatures.Select(x => new Data.GeometryModel.Point(x.Point))) { SRS = "4326" };
			// Guard against an empty route, where First and Last have no element to read; Modified
			// takes the last point's creation time.
			if (route.Collection.Count > 0)
			{
				route.Created = route.First.Created;
				route.Modified = route.Last.Created;
			}
			return route;
		}

		private static Data.FeatureModel.TrackFeature ToTrack(this ComplexMultilineFeature cmlf)
		{
			var trak = new Data.FeatureModel.TrackFeature();
			trak.AddRange(cmlf.Lines.Select(x => x.ToNewFeature()).ToList());
			// The first line's creation time is used only when the old track had no date of its
			// own.
			if (trak.Collection.Count > 0 && cmlf.Created == MetaDataHelper.NullDate)
				trak.Created = trak.First.Created;
			return trak;
		}

		private static Data.FeatureModel.FeatureGroup ToGroup(this AggregateFeature agg)
		{
			var group = new Data.FeatureModel.FeatureGroup();
			group.AddRange(agg.Features.ToNewFormat());
			return group;
		}

		/// <summary>
		/// Converts from a coordinate to a geometry point with SRS "4326"
		/// </summary>
		private static Data.GeometryModel.Point ToPoint(this Coordinate coordinate) => new Data.GeometryModel.Point(coordinate.X, coordinate.Y, coordinate.Z, "4326");

		private static Data.GeometryModel.PointCollection ToGeomPoints(this CoordinateCollection coordinates)
			=> new Data.GeometryModel.PointCollection(coordinates.Select(x => x.ToPoint()));

		public static Data.FeatureModel.Feature HandeCommon(this Data.FeatureModel.Feature feature, Data.FeaturesV1.Feature old)
		{
			if (feature == null) return feature;
			// Metadata is copied before the fields are assigned, so the helper fields removed
			// below are no longer needed.
			feature.CopyMetaData(old, false);

			feature.Type = old.Type;
			feature.Text = old.Text;
			feature.Comment = old.Comment;
			if (old.Style != null)
			{
				// Only a style reference with a non-empty Ref is carried over; any other old style
				// is dropped.
				if (old.Style is Data.FeaturesV1.StyleRef sref && sref.Ref.IsNullOrEmpty() == false)
				{
					// Replacement order matters: the longer ".Tracks" prefix must go first, or the
					// shorter one would leave a stray ".Tracks" behind; "TalsaTor." is stripped
					// last. Example: "s.TalsaTor.GPS.Garmin.Tracks" becomes
					// "sFeatures.TrackFeature.Garmin".
					var newref = sref.Ref.Replace(".TalsaTor.GPS.Garmin.Tracks", "Features.TrackFeature.Garmin").Replace(".TalsaTor.GPS.Garmin", "Features.TrackFeature.Garmin").Replace("TalsaTor.", "");
					feature.Style = new Data.StyleModel.StyleRef(sref.Name, newref);
				}
			}
			feature.Fields = old.Fields;
			//remove the meta data fields that were created for the old version
			RemoveMetaData(feature.Fields);
			return feature;
		}

		/// <summary>
		/// Removes all the fields that are created by the old helper to carry the data
		/// </summary>
		/// <param name="fields">NULLable reference to the fields that will be edited</param>
		/// <returns>The field list that was passed in</returns>
		public static Data.FieldCollection RemoveMetaData(this Data.FieldCollection fields)
		{
			//remove the meta data fields that were created for the old version
			fields?.Remove("Created");
			fields?.Remove("CreatedSpecified");
			fields?.Remove("CreatedBy");
			fields?.Remove("Modified");
			fields?.Remove("ModifiedSpecified");
			fields?.Remove("ModifiedBy");
			fields?.Remove("DateTime");
			fields?.Remove("Description");
			fields?.Remove("Source");
			fields?.Remove("Version");
			fields?.Remove("IsReadOnly");
			fields?.Remove("ReadOnly");
			fields?.Remove("Type");
			fields?.Remove("Text");
			fields?.Remove("Comment");

			return fields;
		}
	}
}
