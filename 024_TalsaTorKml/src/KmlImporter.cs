/*
 * Reads a KML or KMZ document held by the KmlConverter base and turns it into the application's
 * feature model, either as a flat list of features (ToFeatures) or as a layer tree (ToLayer). Both
 * paths walk the KML element tree and dispatch each element by type: placemarks and bare
 * geometries become waypoint, route, polygon or plain features; folders and documents become
 * groups; tracks become route or track features; ground overlays become raster features. Network
 * links are downloaded to a temp file and imported by a nested importer one level deeper. After
 * each conversion, AddCommon copies name, description, time, id, extended data and a style
 * resolved from inline styles or a '#id' style URL. A static folder stack, shared by every
 * instance including nested ones, holds the container that Convert2 adds into.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using PrideLix.Utility;
using SharpKml.Base;
using SharpKml.Dom;
using SharpKml.Engine;
using TalsaTor.Common;
using TalsaTor.Data;
using TalsaTor.Data.FeatureModel;
using TalsaTor.Data.GeometryModel;
using TalsaTor.Data.StyleModel;
using TalsaTor.Features;
using TalsaTor.Geographic;
using TalsaTor.Interfaces;
using Feature = TalsaTor.Data.FeatureModel.Feature;
using Geometry = TalsaTor.Data.GeometryModel.Geometry;
using LineStyle = TalsaTor.Data.StyleModel.LineStyle;
using LabelStyle = TalsaTor.Data.StyleModel.LabelStyle;
using Point = SharpKml.Dom.Point;
using LineString = SharpKml.Dom.LineString;
using LinearRing = SharpKml.Dom.LinearRing;
using Polygon = SharpKml.Dom.Polygon;
using Style = SharpKml.Dom.Style;
using Icon = SharpKml.Dom.Icon;
using GX = SharpKml.Dom.GX;

namespace TalsaTor.Kml
{ 
	public class KmlImporter : KmlConverter
	{
	    /// <summary>
	    /// Icon group names matched against icon URLs in GetStyleFromLibrary; each name is
	    /// lower-cased before the test and also forms the last part of the library group path.
	    /// </summary>
	    readonly string[] s_groups = {"Shapes", "Paddle", "Pushpin", "kml-icons", "Pal2", "Pal3", "Pal4", "Pal5", "MapFiles" };

		/// <summary>
		/// The constructors differ only in whether the KML comes from a path or a parsed file, and
		/// whether a progress handler or a style manager goes to the base.
		/// </summary>
		public KmlImporter(string path, IHandleProgress progress = null) : base(path, progress) {}
		public KmlImporter(KmlFile file, IHandleProgress progress = null) : base(file, progress) { }
		public KmlImporter(KmlFile file, IStyleManager styleManager) : base(file, styleManager) { }

		/// <summary>
		/// Builds a flat list: a kml root holding a Document yields one feature per child, a kml
		/// root holding anything else yields one feature, and a root that is not a kml element is
		/// flattened and every element in it is converted. Null results from Convert are added as
		/// they are.
		/// </summary>
		public IEnumerable<Feature> ToFeatures()
		{
			var features = new List<Feature>();

			var kml = KmlFile.Root as SharpKml.Dom.Kml;

			if (kml != null)
			{
				var document = kml.Feature as Document;

				if (document != null)
				{
					foreach (var f in document.Features)
					{
						features.Add(Convert(f));
                        // Cancellation returns the features converted so far instead of throwing.
                        if (IsCancelled) return features;
					}
				}
				else
				{
					features.Add( Convert(kml.Feature) ); 
				}
			}
			else 
			{
				// Flatten walks the root and every element under it, so nested elements are also
				// converted one by one here.
				foreach (var element in KmlFile.Root.Flatten())
				{
					features.Add(Convert(element));
                    if (IsCancelled) return features;
				}
			}

			return features;
		}

		/// <summary>
		/// Dispatches one KML element to the matching converter and then applies the common
		/// metadata and style. Types not listed, and Model, give null.
		/// </summary>
		Feature Convert(Element element)
		{
            // Progress is stepped before the null check, so a null element still counts as one
            // step.
            Increment(1);

			if (element == null)
				return null;

			Feature feature = null;

		    switch (element)
		    {
		        case Placemark placeMark:
		            feature = ToFeature(placeMark);
		            break;

		        case NetworkLink link:
		            feature = FromNetworkLink(link);
		            break;

		        case GroundOverlay groundOverlay:
		            feature = ToRasterFeature(groundOverlay);
		            break;

		        case Folder folder:
		            feature = ToFolderFeature(folder);
		            break;

		        case Document document:
		            feature = ToFolderFeature(document);
		            break;

		        case Model model:
		            break;

		        case Point point:
		            feature = ToPointFeature(point);
		            break;

		        case LineString lineString:
		            feature = ToLineFeature(lineString);
		            break;

		        case LinearRing linearRing:
		            feature = ToPolygonFeature(linearRing);
		            break;

		        case Polygon polygon:
		            feature = ToPolygonFeature(polygon);
		            break;

		        case MultipleGeometry multipleGeometry:
		            feature = ToGroupFeature(multipleGeometry);
		            break;

		        case GX.Track track:
		            feature = ToRouteFeature(track);
		            break;

		        case GX.MultipleTrack multipleTrack:
		            feature = ToTrackFeature(multipleTrack);
		            break;
		    }
			// AddCommon returns null without touching anything when either argument is null, so
			// bare geometries (which are not KML features) get no name, id or style here.
			AddCommon(feature, element as SharpKml.Dom.Feature);

			return feature;
		}

		/// <summary>
		/// Downloads the linked file to a temp path and imports it with a new importer whose link
		/// depth is one higher, so CanFetch stops the chain after MaxLinkDepth levels. An empty
		/// result gives null, otherwise all linked features are wrapped in one group.
		/// </summary>
		private Feature FromNetworkLink(NetworkLink link)
		{
			if (!CanFetch(link.Link.Href)) return null;
			using (var webClient = new WebClient())
			{
				string uri = link.Link.Href.ToString();
				string tempPath = FileHelper.GetTempFileName("Kml", "kml");
				webClient.DownloadFile(uri, tempPath);

				// Passing HandleProgress lets the nested import report into the same progress
				// handler.
				var converter = new KmlImporter(tempPath, HandleProgress) { m_linkDepth = m_linkDepth + 1 };

				var features = converter.ToFeatures();

				if (features == null || features.Count() == 0) return null;

				return new FeatureGroup(features);
			}
		}

		public Image GetImage(Icon icon)
		{
			return GetImage(icon.Href);
		}

		/// <summary>
		/// Tries the URI text as a file path first, then as an entry name in the KMZ package. Only
		/// images found in the package pass the size check below, since a path hit returns at once.
		/// </summary>
		public Image GetImage(Uri uri)
		{
			// get the image from a filepath
			string value = uri.ToString();
			Image image = ImageHelper.LoadImage(uri.ToString());

			// if we have a path lets just return it
			if (image != null) return image;

            // otherwise it may be in the package so lets extract it
		    if (m_kmzFile != null && m_kmzFile.Files.Contains(value))
		        image = ImageHelper.FromBytes(m_kmzFile.ReadFile(value));

            // Anything wider or taller than 64 pixels is scaled with a limit of 64, for example a
            // 128x32 package image.
            if (image != null && (image.Width > 64 || image.Height > 64))
					image = image.Resize(64);

			return image;
		}

		/// <summary>
		/// KML coordinates are stored longitude first, so longitude becomes x and latitude y,
		/// tagged with the reference code 4326.
		/// </summary>
		private Data.GeometryModel.Point ToPoint (Vector vector)
		{
			return new Data.GeometryModel.Point(vector.Longitude, vector.Latitude, "4326");
		}

		private PointCollection ToPoints(SharpKml.Dom.CoordinateCollection collection)
		{
			return new PointCollection(collection.Select(x => ToPoint(x)));
		}

        /// <summary>
        /// Copies KML feature data onto a converted feature and returns it, or null if either side
        /// is null. Only features that implement IMetaData get name, description, author and
        /// creation time.
        /// </summary>
        private IFeature AddCommon(IFeature feature, SharpKml.Dom.Feature fea)
        {
            if (feature == null || fea == null) return null;

            if (feature is IMetaData metaData)
            {
                metaData.Name = fea.Name;
                metaData.Description = fea.Description?.Text;

                // With no TimeStamp the null-date marker is stored, and CreatedSpecified is false
                // only for that marker.
                metaData.Created = GetTime(fea) ?? MetaDataHelper.NullDate; ;
                metaData.CreatedSpecified = metaData.Created != MetaDataHelper.NullDate;

                metaData.CreatedBy = fea.AtomAuthor?.Name;
            }

            // The KML id is kept as a field so it can be traced back after import.
            feature.Fields.Set("KmlId", fea.Id);
            feature.Style = ResolveStyle(fea);

            // Polygons and lines drop styles flagged ICON; these are the icon styles cloned in
            // GetStyleFromLibrary, which only fit points.
            if (feature.IsPolygon() || feature.IsLine())
                (feature.Style as StyleGroup)?.Collection.RemoveAll(x => x.FlagList.Contains("ICON"));

            // attach custom Data
            if (fea.ExtendedData != null)
            {
                // Each ExtendedData entry becomes a field with its name and value.
                foreach (var data in fea.ExtendedData.Data)
                    feature.Fields.AddField(data.Name, data.Value);
            }

            return feature;
        }

        /// <summary>
        /// Only a TimeStamp gives a time; a TimeSpan or no time gives null.
        /// </summary>
        private DateTime? GetTime(SharpKml.Dom.Feature fea)
        {
            return fea.Time is Timestamp ? (fea.Time as Timestamp).When : null;
        }

        /// <summary>
        /// Builds a layer tree: if the root, or the feature inside a kml root, is a folder,
        /// document or network link, that becomes the layer. Otherwise every element of the
        /// flattened root is converted into one new unnamed layer.
        /// </summary>
        public ILayer ToLayer()
        {
            var layer = ToLayer(KmlFile.Root) as FeaturesLayer;

            if (layer != null) return layer;

            layer = new FeaturesLayer();

            try
            {
                // The layer must be on the folder stack before Convert2 runs, since Convert2 adds
                // each result to the top of the stack.
                s_folderStack.Push(layer);
                Convert2(KmlFile.Root.Flatten());

                if (IsCancelled) return layer;
            }
            catch
            {
                throw;
            }
            finally
            {
                // Popping in finally keeps the shared stack balanced even when conversion throws
                // or is cancelled.
                s_folderStack.Pop();
            }
            return layer;
        }

        /// <summary>
        /// Makes a layer named after the folder and fills it with converted children; the same push
        /// and pop order as ToLayer holds.
        /// </summary>
        private ILayer ToLayer(Folder folder)
        {
            var layer = new FeaturesLayer(folder.Name);

            try
            {
                s_folderStack.Push(layer);
                Convert2(folder.Features);
                if (IsCancelled) return layer;
            }
            catch
            {
                throw;
            }
            finally
            {
                s_folderStack.Pop();
            }

            return layer;
        }

        /// <summary>
        /// Same as the folder overload, but for a Document's children.
        /// </summary>
        private ILayer ToLayer(Document document)
        {
            var layer = new FeaturesLayer(document.Name);

            try
            {
                s_folderStack.Push(layer);
                Convert2(document.Features);
                if (IsCancelled) return layer;
            }
            catch
            {
                throw;
            }
            finally
            {
                s_folderStack.Pop();
            }

            return layer;
        }

        /// <summary>
        /// Converts each element into the container on top of the folder stack, stopping early on
        /// cancel. Callers must push a container first: Peek on an empty stack throws.
        /// </summary>
        public void Convert2(IEnumerable<Element> elements)
        {
            foreach (var ele in elements)
            {
                Convert2(ele);
                if (IsCancelled) return;
            }
        }

        /// <summary>
        /// Picks the layer builder for container elements; a kml root is unwrapped to its single
        /// feature and retried. Any other element gives null, which makes ToLayer() fall back to
        /// flattening.
        /// </summary>
        private ILayer ToLayer(Element element)
        {
            switch (element)
            {
                case NetworkLink link:
                    return FromNetworkLink2(link);

                case Folder folder:
                    return ToLayer(folder);

                case Document document:
                    return ToLayer(document);

                case SharpKml.Dom.Kml kml:
                    return ToLayer(kml.Feature);

                default:
                    return null;
            }
        }

        /// <summary>
        /// Same type dispatch as Convert but without the progress step; Convert2 steps progress and
        /// checks null before calling it. Subfolders go through ToFolderFeature, so inside a layer
        /// they become feature groups rather than layers.
        /// </summary>
        private IFeature ToFeature(Element element)
        {
            Feature feature = null;

            switch (element)
            {
                case Placemark placeMark:
                    feature = ToFeature(placeMark);
                    break;

                case NetworkLink link:
                    feature = FromNetworkLink(link);
                    break;

                case GroundOverlay groundOverlay:
                    feature = ToRasterFeature(groundOverlay);
                    break;

                case Folder folder:
                    feature = ToFolderFeature(folder);
                    break;

                case Document document:
                    feature = ToFolderFeature(document);
                    break;

                case Model model:
                    break;

                case Point point:
                    feature = ToPointFeature(point);
                    break;

                case LineString lineString:
                    feature = ToLineFeature(lineString);
                    break;

                case LinearRing linearRing:
                    feature = ToPolygonFeature(linearRing);
                    break;

                case Polygon polygon:
                    feature = ToPolygonFeature(polygon);
                    break;

                case MultipleGeometry multipleGeometry:
                    feature = ToGroupFeature(multipleGeometry);
                    break;

                case GX.Track track:
                    feature = ToRouteFeature(track);
                    break;

                case GX.MultipleTrack multipleTrack:
                    feature = ToTrackFeature(multipleTrack);
                    break;
            }
            AddCommon(feature, element as SharpKml.Dom.Feature);

            return feature;
        }

        /// <summary>
        /// Converts one element and adds a non-null result to the top container of the folder
        /// stack.
        /// </summary>
        private void Convert2(Element element)
        {
            Increment(1);

            if (element == null) return;

            IFeature feature = ToFeature(element);

            if (feature != null)
                s_folderStack.Peek()?.Add(feature);
        }

        /// <summary>
        /// Layer form of FromNetworkLink: the downloaded file is imported with ToLayer at one link
        /// depth deeper, so the linked content arrives as its own layer or null.
        /// </summary>
        private ILayer FromNetworkLink2(NetworkLink link)
        {
            if (!CanFetch(link.Link.Href)) return null;
            using (var webClient = new WebClient())
            {
                string uri = link.Link.Href.ToString();
                string tempPath = FileHelper.GetTempFileName("Kml", "kml");

                webClient.DownloadFile(uri, tempPath);

                var converter = new KmlImporter(tempPath, HandleProgress) { m_linkDepth = m_linkDepth + 1 };
                return converter.ToLayer();
            }
        }

        /// <summary>
        /// Missing bounds become 0, so an overlay with no LatLonBox gets a zero-size extent at the
        /// origin. The image goes through GetImage, so large images from a KMZ package are scaled.
        /// </summary>
        private Feature ToRasterFeature (GroundOverlay overlay)
        {
            return new RasterFeature(
                GetImage(overlay.Icon), 
                Extents.FromLTRB(overlay.Bounds.West ?? 0, overlay.Bounds.North ?? 0f, overlay.Bounds.East ?? 0, overlay.Bounds.South ?? 0, "4326"));
        }

        /// <summary>
        /// A MultiGeometry with one member unwraps to that member's geometry in ToGeometries,
        /// otherwise it stays a geometry collection.
        /// </summary>
        private Feature ToGroupFeature(MultipleGeometry multiGeometry)
        {
            return new Feature(ToGeometries(multiGeometry.Geometry));
        }

        /// <summary>
        /// Converts a folder's children into a named group. Missing dates are taken from the
        /// children: Created from the first child's Created, Modified from the last child's
        /// Modified, and if that is still the null date, the last child's Created.
        /// </summary>
        private Feature ToFolderFeature(Folder folder)
        {
            var feature = new FeatureGroup(folder.Name);

            try
            {
                // The group is pushed for the duration of the child conversion and popped in
                // finally.
                s_folderStack.Push(feature);

                foreach (var f in folder.Features)
                {
                    feature.Add(Convert(f));
                    if (IsCancelled) return feature;
                }

                feature.Folder = true;

                if (feature.Created == MetaDataHelper.NullDate)
                    feature.Created = feature.Collection.Select(x => x.Created).FirstOrDefault();

                if (feature.Modified == MetaDataHelper.NullDate)
                    feature.Modified = feature.Collection.Select(x => x.Modified).LastOrDefault();

                if (feature.Modified == MetaDataHelper.NullDate)
                    feature.Modified = feature.Collection.Select(x => x.Created).LastOrDefault();
            }
            catch
            {
                throw;
            }
            finally
            {
                s_folderStack.Pop();
            }

            return feature;
        }

        /// <summary>
        /// Unlike the Folder overload, a Document's group is not pushed on the folder stack and
        /// gets no dates from its children.
        /// </summary>
        private Feature ToFolderFeature(Document document)
        {
            var feature = new FeatureGroup(document.Name);

            foreach (var f in document.Features)
            {
                feature.Add(Convert(f));
                if (IsCancelled) return feature;
            }

            feature.Folder = true;

            return feature;
        }

        /// <summary>
        /// Each gx:Track becomes a route through ToRouteFeature, and the routes together form one
        /// track feature.
        /// </summary>
        private Feature ToTrackFeature(GX.MultipleTrack multiTrack)
        {
            return new TrackFeature(multiTrack.Tracks.Select(x => ToRouteFeature(x) as RouteFeature));
        }

		/// <summary>
		/// A bare LinearRing is closed into a polygon with that ring as its only boundary.
		/// </summary>
		private Feature ToPolygonFeature(LinearRing ring)
		{
			return new Feature(new Data.GeometryModel.Polygon(new Data.GeometryModel.LinearRing(ToPoints(ring.Coordinates))));
		}

		/// <summary>
		/// Only the outer boundary ring is read; inner boundaries are not carried into the polygon.
		/// </summary>
		private Feature ToPolygonFeature(Polygon poly)
		{
            return new Feature(new Data.GeometryModel.Polygon(new Data.GeometryModel.LinearRing(ToPoints(poly.OuterBoundary.LinearRing.Coordinates))));
		}

		private Feature ToLineFeature(LineString line)
		{
			return new RouteFeature(new Data.GeometryModel.LineString(ToPoints(line.Coordinates)));
		}

		/// <summary>
		/// The converted geometry type picks the feature class: point to waypoint, line to route,
		/// polygon to polygon feature, and anything else, including a collection or null from a
		/// Model, to a plain Feature.
		/// </summary>
		private Feature ToFeature(Placemark placeMark)
		{
            // regular point or shape
		    var geo = ToGeometry(placeMark.Geometry);

            Feature feature;

            switch (geo)
            {
                case Data.GeometryModel.Point point:
                    // Altitude is read from the KML Point itself, since the converted point holds
                    // only longitude and latitude; AltitudeSpecified records whether one was
                    // present, so a missing altitude stays apart from a real 0.
                    var altitude = (placeMark?.Geometry as Point)?.Coordinate?.Altitude;
                    feature = new WaypointFeature(point)
                    {
                        Altitude = altitude ?? 0,
                        AltitudeSpecified = altitude.HasValue
                    };
                    break;

                case Data.GeometryModel.LineString line:
                    feature = new RouteFeature(line);
                    break;

                case Data.GeometryModel.Polygon polygon:
                    feature = new PolygonFeature(polygon);
                    break;

                default:
                    feature = new Feature(geo);
                    break;
            }

            return feature;
		}

        /// <summary>
        /// A bare Point carries no altitude and no metadata, unlike a point inside a placemark.
        /// </summary>
        private Feature ToPointFeature(Point point)
        {
            var feature = new WaypointFeature(ToPoint(point.Coordinate));
            return feature;
        }

        /// <summary>
        /// A track becomes a line through all its coordinates plus one child point feature per
        /// coordinate, so a track of 50 samples gives a route with 50 point children.
        /// </summary>
        private Feature ToRouteFeature(GX.Track track)
        {
            var feature = new RouteFeature(new Data.GeometryModel.LineString(track.Coordinates.Select(x => ToPoint(x))));

            feature.AddField("KmlId", track.Id);
            feature.AddRange(track.Coordinates.Select(x => new Feature(ToPoint(x))));

            return feature;
        }

        /// <summary>
        /// Maps a KML geometry to the model geometry; Model and unknown types give null. Rings and
        /// polygons both become polygons, and tracks become lines or a collection of lines.
        /// </summary>
        Data.GeometryModel.Geometry ToGeometry(SharpKml.Dom.Geometry geometry)
        {
            switch (geometry)
            {
                case Model model:
                    return null;

                case Point point:
                    return ToPoint(point.Coordinate);

                case LineString line:
                    return new Data.GeometryModel.LineString(ToPoints(line.Coordinates));

                case LinearRing ring:
                    return new Data.GeometryModel.Polygon(new Data.GeometryModel.LinearRing(ToPoints(ring.Coordinates)));

                case Polygon poly:
                    return new Data.GeometryModel.Polygon(new Data.GeometryModel.LinearRing(ToPoints(poly.OuterBoundary.LinearRing.Coordinates)));

                case MultipleGeometry multiGeometry:
                    return ToGeometries(multiGeometry.Geometry);

                case GX.Track track:
                    return new Data.GeometryModel.LineString(track.Coordinates.Select(x => ToPoint(x)));

                case GX.MultipleTrack track:
                    return ToTrack(track);
            }

            return null;
        }

        Data.GeometryModel.Geometry ToTrack(GX.MultipleTrack track)
        {
            return
                new Geometries(track.Tracks.Select(
                    x => new Data.GeometryModel.LineString(x.Coordinates.Select(y => ToPoint(y)))));
        }

        /// <summary>
        /// Converts each member, including null results from Model members, and unwraps a
        /// single-member result: a MultiGeometry holding one Point returns that Point, so its
        /// placemark becomes a waypoint.
        /// </summary>
        private Data.GeometryModel.Geometry ToGeometries(IReadOnlyCollection<SharpKml.Dom.Geometry> geometries)
        {
            var output = new Geometries();

            foreach (var geo in geometries)
                output.Add(ToGeometry(geo));

            return output.Count == 1 ? output.Collection.First() : output;
        }

		/// <summary>
		/// Inline styles win over the style URL, except on a Document, which always uses its URL.
		/// Each inline selector is cast to Style; other selector types and styles with no usable
		/// parts become null and are removed from the group.
		/// </summary>
		private Data.StyleModel.Style ResolveStyle(SharpKml.Dom.Feature kmlFeature)
		{
		    if (kmlFeature.Styles.Count() == 0 || kmlFeature is Document)
		    {
                var url = kmlFeature.StyleUrl?.ToString();

                if (StringHelper.IsNullOrEmpty(url)) return null;

                var style = Resolve(url);

                if (style == null) return null;

                return Convert(style);
            }

            var styleGroup = new StyleGroup();

            foreach (var x in kmlFeature.Styles)
                styleGroup.Add(Convert(x as Style));

            styleGroup.Collection.RemoveAll(x => x == null);
            return styleGroup;
        }

		/// <summary>
		/// Builds a style group from the parts of a KML Style, or null when none of the parts added
		/// anything.
		/// </summary>
		private StyleGroup Convert(Style style)
		{
			if (style == null) return null;

			var styleGroup = new StyleGroup();

			if (!KmlHelper.IsNullOrEmpty(style.Polygon))
			{
				// An outline only when Outline is explicitly true, drawn 2 wide in the polygon
				// colour.
				if (style.Polygon.Outline.HasValue && style.Polygon.Outline.Value)
					styleGroup.Add(new LineStyle {Name = style.Id, Colour = style.Polygon.Color.ToColour(), Width = 2});

				// An explicit Fill value decides; with Fill unset, a fill is added only if the
				// polygon has a colour.
				if (style.Polygon.Fill ?? style.Polygon.Color.HasValue)
					styleGroup.Add(new SolidFillStyle {Name = style.Id, Colour = style.Polygon.Color.ToColour()});
			}
			
			// Line width defaults to 1 when the KML gives none.
			if (style.Line != null)
			    styleGroup.Add(new LineStyle {Name = style.Id, Colour = style.Line.Color.ToColour(), Width = (float) (style.Line.Width ?? 1)});

			if (style.Icon != null)
				styleGroup.Add(ToPointStyle(style.Icon));

			// Label size is the default font size times the KML scale, and the label sits
			// bottom-centre with an offset of 5.
			if (!KmlHelper.IsNullOrEmpty(style.Label))
				styleGroup.Add(new LabelStyle { Font = new FontType {Colour = style.Label.Color.ToColour(), Size = (float) (FontType.DefaultSize * KmlHelper.GetScale(style.Label))}, Offset = new OffsetType(ContentAlignmentType.BottomCenter, 0, 5)});

		    return styleGroup.Collection.Count == 0 ? null : styleGroup;
		}

		/// <summary>
		/// Resolves only local references of the form '#id'; any other URL, including remote style
		/// files, gives null. The '#' is stripped before the lookup, and a StyleMap is followed to
		/// its normal style.
		/// </summary>
		private Style Resolve(string val)
		{
			if (StringHelper.IsNullOrEmpty(val) || val.StartsWith("#") == false) return null;

			if (val.StartsWith("#")) val = val.Remove(0, 1);

			var selector = KmlFile.FindStyle(val);
			if (selector == null) return null;

		    switch (selector)
		    {
                case StyleMapCollection map:
                    return ResolveStyleCollection(map);

                case Style style:
                    return style;
			}

			return null;
		}

		/// <summary>
		/// Takes the StyleUrl of the Normal pair and resolves it again, so a map pointing to
		/// another map is followed; with no Normal pair the URL is null and the result is null.
		/// </summary>
		private Style ResolveStyleCollection(StyleMapCollection map)
		{
			// first we find the 'StyleState' that is 'Normal'
			var val = map.FirstOrDefault(x => x.State == StyleState.Normal)?.StyleUrl.ToString();
			
			// now find the style
			return Resolve(val);
		}

		/// <summary>
		/// An icon link leads to an image or library style; without one a plain point style is
		/// built. Size is twice the scale, with scale defaulting to 2, so no scale gives 4 and a
		/// scale of 1.5 gives 3.
		/// </summary>
		private IStyle ToPointStyle(IconStyle style)
		{
			// check if there is an image
			if (style.Icon != null) return ToStyle(style.Icon);

		    var result = new PointStyle
		    {
		        Name = style.Id,
		        Colour = style.Color.ToColour(),
		        Size = (float) style.Scale.GetValueOrDefault(2)*2,
		        SizeSpecified = true,
		        LineColour = Data.Colours.LightGray
		    };

		    return result;
		}

		/// <summary>
		/// Tries three sources in order: a library style for absolute URLs, then an image from disk
		/// or the KMZ package, then a plain point style that keeps the href in its tag list.
		/// </summary>
		private IStyle ToStyle(IconStyle.IconLink icon)
		{
            if (icon.Href.IsAbsoluteUri)
            {
                IStyle inbuilt = GetStyleFromLibrary(icon.Href);

                if (inbuilt != null) return inbuilt;
            }

            // try load the image file
            Image image = GetImage(icon.Href);

			if (image != null)
			{
				var point = new IconPointStyle {Name = icon.TargetId, Icon = new ImageType(image, false, true)
				{
					Uri = icon.Href.ToString(),
					Name = Path.GetFileName(icon.Href.ToString())
				}};

			    return point;
			}

			var icon2 = new PointStyle {Name = icon.TargetId};

		    var point2 = icon2;
			point2.TagList.Add(icon.Href.ToString());

			return point2;
		}

		/// <summary>
		/// Matches an icon URL to a library group by the first group name found, lower-cased, in
		/// the URL; for example a URL containing 'paddle' picks the Paddle group. Within the group,
		/// the first icon style whose URI contains the part of the URL between the last '/' and the
		/// last '.' is cloned.
		/// </summary>
		IStyle GetStyleFromLibrary(Uri uri)
		{
			if (StyleLibrary == null) return null;

			var url = uri.ToString();

			// find group
			var name = s_groups.FirstOrDefault(x => url.Contains(x.ToLower()));

			if (StringHelper.IsNullOrEmpty(name)) return null;

			var group = StyleLibrary.FindGroup("Features.PointFeature.Google." + name);

			if (group == null) return null;

			// find relevant style from urlpart
			var filePart = StringHelper.SubString(url, url.LastIndexOf('/') + 1, url.LastIndexOf('.'));
			var style = group.Collection.OfType<IconPointStyle>().FirstOrDefault(x => x.Icon.Uri.Contains(filePart));
			if (style == null) return null;

			// clone it
			style = style.Clone<IconPointStyle>();
			// The clone's label reference is cleared and it is flagged ICON, which lets AddCommon
			// remove it from lines and polygons.
			style.LabelRef = null;
			style.FlagList.Add("ICON");

			return style;
		}

        // A network link is fetched only over http or https, and only so many links deep, so that a
        // link back to its own file ends.
        private bool CanFetch(Uri uri) => m_linkDepth < MaxLinkDepth && uri.IsAbsoluteUri && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);

        /// <summary>
        /// Import depth starts at 0 for the top file; a file fetched at depth 9 is imported at 10
        /// and fetches no further links.
        /// </summary>
        private const int MaxLinkDepth = 10;
        private int m_linkDepth;

	    private static readonly Stack<IFeatureContainer> s_layerStack = new Stack<IFeatureContainer>();
        /// <summary>
        /// Static, so every importer, nested network-link importers included, pushes onto and reads
        /// from this one stack.
        /// </summary>
        private static readonly Stack<IFeatureContainer> s_folderStack = new Stack<IFeatureContainer>();
    }
}
