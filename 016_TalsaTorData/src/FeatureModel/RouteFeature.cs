    using PrideLix.Utility;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Linq;
    using System.Xml.Serialization;
    using TalsaTor.Data.GeometryModel;
    using TalsaTor.Data.StyleModel;
    using TalsaTor.Geographic;
    using TalsaTor.Geographic.Interfaces;
    using TalsaTor.Interfaces;
    using Math = System.Math;

    namespace TalsaTor.Data.FeatureModel;

    [Serializable]
    [GeneratedCode("System.Xml", "4.8.4084.0")]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Data/Feature")]
    [XmlRoot(Namespace = "http://PrideLix.ca/TalsaTor/Data/Feature", IsNullable = true)]
    public class RouteFeature : FeatureGroup, ICloneable, IHasStyle
    {
        public RouteFeature() => Geometry = new LineString();

        
        /// <summary>
        /// clones a route with the same name.
        /// </summary>
        /// <remarks>
        /// New name must be assigned.
        /// </remarks>
        public RouteFeature(RouteFeature route) : this(route.Name) => AddRange(route.Waypoints);

        public RouteFeature(string name) : base(name) => Geometry = new LineString();

        public RouteFeature(LineString lineString) => LineString = lineString;

        [ReadOnly(true), XmlIgnore]
        IStyle IHasStyle.Style
        {
            get => Style;
            set => Style = value as Style;
        }

        #region properties
        [Category("Information"), Description("Length of the route"), ReadOnly(true)]
        public Distance Length => LineString.Length;

        [Category("Information"), Description("Duration of the route"), ReadOnly(true)]
        public TimeSpan? Duration => (EndTime - StartTime);

        [Category("Information"), Description("Average Speed in m/s"), ReadOnly(true)]
        public Speed AverageSpeed => new Speed((double)Length / Duration.GetValueOrDefault().TotalSeconds);

        [XmlIgnore]
        public LineString LineString
        {
            get => Geometry as LineString;
            set => Geometry = value;
        }

        /// <summary>
        /// List of waypoints.
        /// </summary>
        [ReadOnly(true)]
        public System.Collections.Generic.IReadOnlyList<WaypointFeature> Waypoints
        {
            get
            {
                lock (Collection)
                    return Collection.OfType<WaypointFeature>().ToList();
            }
        }

        [Category("Information"), Description("First point in route"), ReadOnly(true)]
        public WaypointFeature First => Waypoints.FirstOrDefault();

        [Category("Information"), Description("Last point in route"), ReadOnly(true)]
        public WaypointFeature Last => Waypoints.LastOrDefault();

        [Category("Information"), Description("Start time for this track"), ReadOnly(true)]
        public DateTime? StartTime => First?.Created;

        [Category("Information"), Description("Start time for this track"), ReadOnly(true)]
        public DateTime? EndTime => Last?.Created;

        [ReadOnly(true)]
        public override System.Collections.Generic.IReadOnlyList<IPointD> Points => LineString.Vertices.Cast<IPointD>().ToList();
        #endregion

        public RouteFeature Clone() => new(this);


        object ICloneable.Clone() => Clone();

        public override bool Hit(Extents extents)
        {
            return base.Hit(extents) || LineString.Hit(extents);
        }

        public override bool Hit(IPointD point, double threshold)
        {
            return base.Hit(point, threshold) || LineString.Hit(point, threshold);
        }

        #region Feature override
        public override void Add(Feature feature)
        {
            if (feature == null || !(feature is WaypointFeature wpt))
                return;
            Add(wpt);
        }
        /// <summary>
        /// Only chance to set SRS for vertices list.
        /// </summary>
        /// <remarks>
        /// Assigns SRS to vertex collection. 
        /// </remarks>
        public RouteFeature Add(WaypointFeature wpt)
        {
            if(wpt == null)
                return this;
                
            LineString.Vertices.Add(wpt.Point);
            if(LineString.SRS.IsNullOrEmpty())
                LineString.SRS = wpt.SRS;

            base.Add(wpt);
            return this;
        }
        public RouteFeature AddRange(System.Collections.Generic.IEnumerable<WaypointFeature> features)
        {
            if (features == null || features.Count() == 0)
                return this;

            LineString.SRS = features.First().SRS;
            LineString.Vertices.AddRange(features.Select(x => x.Point));
            base.AddRange(features);
            return this;
        }
        public override void Clear()
        {
            LineString.Vertices.Clear();
            base.Clear();
            Extents.Clear();
        }
        #endregion
    }

    public class LineStats
    {
        [XmlIgnore]
        public string Name { get; private set; }

        [XmlIgnore]
        public string Description { get; private set; }

        [XmlIgnore]
        public Distance Length { get; private set; }

        [XmlIgnore]
        public DateTime? StartTime { get; private set; }

        [XmlIgnore]
        public DateTime? EndTime { get; private set; }

        [XmlIgnore]
        public TimeSpan? Duration { get; private set; }

        [XmlIgnore]
        public Speed AverageSpeed { get; private set; }

        [XmlIgnore]
        public Distance StartElevation { get; private set; }

        [XmlIgnore]
        public Distance EndElevation { get; private set; }

        [XmlIgnore]
        public Distance ElevationRange { get; private set; }

        [XmlIgnore]
        public Distance TotalElevationGain { get; private set; }

        [XmlIgnore]
        public Distance TotalElevationLoss { get; private set; }

        [XmlIgnore]
        public Speed MaxSpeed { get; private set; }

        [XmlIgnore]
        public Speed MinSpeed { get; private set; }


        public static LineStats FromLine(RouteFeature feature)
        {
            if (feature == null)
                return null;

            var stats = new LineStats();

            try
            {
                stats.Name = feature.Name;
                stats.Description = feature.Description;
                stats.Length = feature.Length;
                stats.StartTime = feature.StartTime;
                stats.EndTime = feature.EndTime;
                stats.Duration = feature.Duration;
                stats.AverageSpeed = feature.AverageSpeed;
                stats.StartElevation = feature.First == null ? 0 : feature.First.Location.Z;
                stats.EndElevation = feature.Last == null ? 0 : feature.Last.Location.Z;
                stats.ElevationRange = Math.Abs((float)(stats.EndElevation - stats.StartElevation));
                stats.TotalElevationGain = ElevationGain(feature);
                stats.TotalElevationLoss = ElevationLoss(feature);
                
                stats.MaxSpeed = CalcMaxSpeed(feature);
                stats.MinSpeed = CalcMinSpeed(feature, stats.MaxSpeed);
            }
            catch(Exception ex)
            {
                System.Diagnostics.Trace.TraceError("Error:\r\n{0}", ex);
            }

            return stats;
        }

        public static LineStats FromLine(TrackFeature feature)
        {
            var stats = new LineStats()
            {
                Name = feature.Name,
                Description = feature?.Description
            };

            try
            {
                var first = feature.First;
                var firstwpt = first.First;
                var last = feature.Last;
                var lastwpt = last.Last;

                if(firstwpt != null)
                {
                    stats.StartElevation = firstwpt.Location.Z;
                    stats.StartTime = firstwpt.Created;
                }
                if(lastwpt != null)
                {
                    stats.EndElevation = lastwpt.Location.Z;
                    stats.EndTime = lastwpt.Created;
                }
                if(firstwpt != null && lastwpt != null)
                {
                    stats.ElevationRange = Math.Abs((float)(stats.EndElevation - stats.StartElevation));
                    stats.Duration = (stats.EndTime - stats.StartTime);
                }

                bool firstRoute = true;
                foreach (RouteFeature route in feature.Routes)
                {
                    var rstats = FromLine(route);
                    stats.TotalElevationGain += rstats.TotalElevationGain;
                    stats.TotalElevationLoss += rstats.TotalElevationLoss;
                    stats.Length += rstats.Length;
                    stats.MaxSpeed = Math.Max((float)stats.MaxSpeed, (float)rstats.MaxSpeed);
                    if (firstRoute)
                        stats.MinSpeed = rstats.MinSpeed;
                    else
                        stats.MinSpeed = Math.Min((float)stats.MinSpeed, (float)rstats.MinSpeed);
                    firstRoute = false;
                    stats.AverageSpeed += rstats.AverageSpeed;
                }
                // average out the avg speed (it's pointless, but who cares)
                stats.AverageSpeed = (float)stats.AverageSpeed / feature.Routes.Count();
            }
            catch
            {
            }
            return stats;
        }

        private static double CalcMinSpeed(RouteFeature feature, double p)
        {
            Feature lastPoint = null;
            double slowest = p;

            foreach (WaypointFeature wpt in feature.Waypoints)
            {
                if (lastPoint == null)
                {
                    lastPoint = wpt;
                    continue;
                }

                TimeSpan? span = (wpt.Created - lastPoint.Created);
                if (span != null)
                {
                    double speed = (lastPoint.Location.Distance(wpt.Location) / span.Value.TotalSeconds);
                    slowest = Math.Min(speed, slowest);
                }
                lastPoint = wpt;
            }
            return slowest;
        }

        private static double CalcMaxSpeed(RouteFeature feature)
        {
            Feature lastPoint = null;
            double fastest = 0;
            foreach (WaypointFeature wpt in feature.Waypoints)
            {
                if (lastPoint == null)
                {
                    lastPoint = wpt;
                    continue;
                }

                TimeSpan? span = (wpt.Created - lastPoint.Created);
                if (span != null)
                {
                    double speed = (lastPoint.Location.Distance(wpt.Location) / span.Value.TotalSeconds);
                    fastest = Math.Max(speed, fastest);
                }
                lastPoint = wpt;
            }
            return fastest;
        }

        private static double ElevationGain(RouteFeature feature)
        {
            // method is flawed since it uses every sample. This makes it incorrect and it 
            // should use some other method than this (like a moving average or some fourier transform)
            Feature lastPoint = null;
            double gain = 0d;
            foreach (WaypointFeature wpt in feature.Waypoints)
            {
                if (lastPoint == null)
                {
                    lastPoint = wpt;
                    continue;
                }

                if (wpt.Location.Z > lastPoint.Location.Z)
                    gain += wpt.Location.Z - lastPoint.Location.Z;


                lastPoint = wpt;
            }
            return gain;
        }

        private static double ElevationLoss(RouteFeature feature)
        {
            // method is flawed since it uses every sample. This makes it incorrect and it 
            // should use some other method than this (like a moving average or some fourier transform)
            Feature lastPoint = null;
            double loss = 0d;
            foreach (WaypointFeature wpt in feature.Waypoints)
            {
                if (lastPoint == null)
                {
                    lastPoint = wpt;
                    continue;
                }

                if (wpt.Location.Z < lastPoint.Location.Z)
                    loss += lastPoint.Location.Z - wpt.Location.Z;

                lastPoint = wpt;
            }
            return loss;
        }
    }
