using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.CodeDom.Compiler;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Linq;
using PrideLix.Utility;
using TalsaTor.Interfaces;
using TalsaTor.Geographic;
using TalsaTor.Geographic.Interfaces;
using TalsaTor.Geometry;
using TalsaTor.Geographic.Projections;

namespace TalsaTor.Data.FeaturesV1
{
	/// <remarks/>
	[GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
	[Serializable]
	[DesignerCategoryAttribute("code")]
	[XmlTypeAttribute(Namespace = "http://PrideLix.ca/TalsaTor/Data")]
	[XmlRootAttribute(Namespace = "http://PrideLix.ca/TalsaTor/Data", IsNullable=true)]
    [XmlInclude(typeof(PolygonFeature))]
    [XmlInclude(typeof(LineFeature))]
    [XmlInclude(typeof(PointFeature))]
    [XmlInclude(typeof(CircleFeature))]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DebuggerDisplay("SimpleFeature = {Name} ({ID})")]
    public abstract class SimpleFeature : Feature
	{
        #region Instance Fields
        [NonSerialized]
        protected List<IPointD> m_handles;

        private CoordinateCollection coordinatesField;

        private CoordinateList coordinateListField;
        #endregion

        #region Constructors
        public SimpleFeature() 
        {
            this.Coordinates = new CoordinateCollection();
            this.m_extents = new Extents();
        }

        public SimpleFeature(string name) : base(name) 
        {
            this.Coordinates = new CoordinateCollection();
            this.m_extents = new Extents();
        }

        public SimpleFeature(SimpleFeature feature)
            : base(feature)
        {
            // a deep copy of the points
            this.Coordinates = feature.Coordinates != null ? 
                new CoordinateCollection(feature.Coordinates) : 
                new CoordinateCollection();
            
            this.m_extents = new Extents();
        }
        #endregion       

        #region Properties
        [XmlIgnore]
        [Browsable(false)]
        public virtual List<IPointD> Handles
        {
            get {
                if (this.m_handles == null)
                {
                    this.m_handles = new List<IPointD>(Points.Count);
                    for (int i = 0; i < Points.Count - 1; i++)
                    {
                        m_handles.Add(new Coordinate(
                            (Points[i].X + Points[i + 1].X) / 2,
                            (Points[i].Y + Points[i + 1].Y) / 2, 0, ""));
                    }

                    // closing segment, except for lines
                    if (!(this is LineFeature) && Points.Count > 0)
                    {
                        m_handles.Add(new Coordinate(
                            (Points.Last().X + Points.First().X) / 2,
                            (Points.Last().Y + Points.First().Y) / 2,
                            0, ""));
                    }
                }

                return this.m_handles; 
            }
            protected set { m_handles = value; }
        }

        [XmlIgnore]
        [Category("Information")]
        [Description("How many points describe this feature")]
        public virtual int Dimension
        {
            get { return this.Coordinates.Count; }
        }

        /// <remarks/>
        [XmlArrayItem("Point", Namespace = "http://PrideLix.ca/TalsaTor/Geographic", IsNullable=false)]
        public virtual CoordinateCollection Coordinates
        {
            get {
                return this.coordinatesField;
            }
            set {
                this.coordinatesField = value;
                this.RaisePropertyChanged("Coordinates");
            }
        }
        
        /// <remarks/>
        public CoordinateList CoordinateList
        {
            get {
                return this.coordinateListField;
            }
            set {
                this.coordinateListField = value;
                this.RaisePropertyChanged("CoordinateList");
            }
        }

        #endregion

        #region IPersistable Methods

        protected override Feature OnPostDeserialize()
        {
            base.OnPostDeserialize();

            Init();

            return this;
        }

        protected override Feature OnPreSerialize()
        {
            base.OnPreSerialize();

            if (this.CoordinateList != null && 
                (this.CoordinateList.Text == null || this.CoordinateList.Text.Length == 0))
            {
                this.CoordinateList = null;
            }

            if (Coordinates != null && Coordinates.Count == 0)
            {
                Coordinates = null;
            }
            else if (Coordinates != null) 
            {
                // convert back to simple point
                Coordinates = new CoordinateCollection(
                    Coordinates.Select(x => x is GeographicCoordinate ? new Coordinate(x) : x));
            }

            return this;
        }
        
        protected override void OnPostSerialize()
        {
            base.OnPostSerialize();
            Init();
        }
        #endregion

        #region IFeatures Members

        /// <summary>
        /// Check to see if the point lies within the extents
        /// </summary>
        /// <param name="extents"></param>
        /// <returns></returns>
        public override bool Hit(Extents extents)
        {
            if (Points.Count == 0) return false;
            
            // uses the extents first...
            if (!extents.IntersectsWith(this.Extents)) return false;
            
            // all points are in the extents, no need to go futher
            if (Points.Count == 1) return true;

            // if its not totally contained, but is part of the extents
            // ... start to look for line segment, or point collisions...
            // we are really checking to see if ANY part of the line intersects
            // and so if so, we are saving on having to get the view parts and just
            // returning true for the total selection of this feature..
            // That becomes and intense operation if there happens to be lots of points
            // for this feature.
            for (int i = 0; i < Points.Count - 1; i++)
            {
                if (BasicGeometry.LineIntersectsExtents(extents, Points[i], Points[i + 1]))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Check to see if the point is close enough to any of the lines
        /// </summary>
        /// <param name="point">test point</param>
        /// <param name="threshold">distance away</param>
        /// <returns></returns>
        public override bool Hit(IPointD point, double threshold)
        {
            // no points to check (invalid feature)
            if (Points == null || Points.Count == 0) return false;

            // This happens all the time, when you are in the middle of drawing   
            else if (Points.Count == 1) 
            {
                return Points[0].Distance(point) < threshold;
            }
               
            // check all lines in the series
            for (int i = 0; i < Points.Count - 1; i++)
            {
                if (BasicGeometry.LinePointDist(Points[i], Points[i + 1], point, true) < threshold)
                    return true;
            }

            // if we got here, no hit was detected
            return false;
        }
        
        public override Extents CalculateBounds()
        {
            var bounds = new Extents();
            Coordinates.ForEach(x => bounds.Union(x));
            return bounds;
           
        }

        public override Extents CalculateExtents()
        {
            var extents = new Extents();
            Points.ToList().ForEach(x => extents.Union(x));
            return extents;
        }

        /// <summary>
        /// Transform the points from Lat/Lon coordinates to X/Y
        /// </summary>
        /// <param name="projection">projection object (db.Projection)</param>
        public override void Project(IProjection projection) 
        {
            // skip reproject operation if done already...
            if (IsProjected) return;

            if (this.Coordinates == null || this.Coordinates.Count == 0)
                return;

            this.Points = Geographic.Projections.ProjectionHelper.Project(projection, this.Coordinates).Cast<IPointD>().ToList();
            this.m_handles = null;
            this.Extents = CalculateExtents();
            this.Bounds =  Geographic.Projections.ProjectionHelper.Unproject(projection, Extents);
            this.IsProjected = true;
        }

        #endregion

        #region IMovable Members

        /* In a layer, since there is potentially linear referencing services, I need offset ability that also
         * takes Z into account. */
        public override void Offset(double x, double y) { Coordinates.Offset(x, y, 0.0); }
        public override void Offset(double x, double y, double z)
        {
            Coordinates.ForEach(coord => coord.Offset(x, y, z));
        }  
        #endregion

        #region Event 

        protected void Coordinates_PointRemoved(object sender, CoordinateEventArgs e)
        {
           IsProjected = false;
           Extents.Clear();
           Bounds.Clear();
        }

        protected void Coordinates_PointAdded(object sender, CoordinateEventArgs e)
        {
            IsProjected = false;
            Extents.Clear();
            Bounds.Clear();
        }

        protected void Coordinates_CollectionChanged(object sender, EventArgs e)
        {
            IsProjected = false;
            Extents.Clear();
            Bounds.Clear();
        }
        #endregion

        private void Init()
        {
            if (this.CoordinateList == null)
                this.CoordinateList = new CoordinateList();

            if (this.Coordinates == null)
                this.Coordinates = new CoordinateCollection();

            HookCoordinateEvents();
        }

        private void HookCoordinateEvents()
        {
            if (this.Coordinates == null) return;
            
            EventHelper.UnregisterAll(this.Coordinates, false);
            
            Coordinates.CollectionChanged += Coordinates_CollectionChanged;
            Coordinates.PointAdded += Coordinates_PointAdded;
            Coordinates.PointRemoved += Coordinates_PointRemoved;
        }

        #region Object Overrides / Operators
        
        public override bool Equals(object obj)
        {
            // Check for null values and compare run-time types.
            if (obj == null) return false;
            if ((object)this == obj) return true;
            if (obj.GetType() != this.GetType()) return false;

            return Equals((IFeature)(SimpleFeature)obj);
        }

        public static bool operator ==(SimpleFeature a, SimpleFeature b)
        {
            // If both are null, or both are same instance, return true.
            if (object.ReferenceEquals(a, b))
            {
                return true;
            }

            // if one is null, but not both, return false.
            if (((object)a == null) || ((object)b == null))
            {
                return false;
            }

            return a.Equals((IFeature)b);
        }

        public static bool operator !=(SimpleFeature a, SimpleFeature b)
        {
            return !(a == b);
        }

        public override int GetHashCode()
        {
            return ID.GetHashCode();
        }

        #endregion
    }
}
