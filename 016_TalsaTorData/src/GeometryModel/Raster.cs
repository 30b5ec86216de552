using System;
using System.Linq;
using PrideLix.Utility;
using TalsaTor.Geographic;
using TalsaTor.Geographic.Projections;

namespace TalsaTor.Data.GeometryModel
{
    /// <summary>
    /// Represents a raster image feature
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://PrideLix.ca/TalsaTor/Data/Geometry")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://PrideLix.ca/TalsaTor/Data/Geometry", IsNullable = true)]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class Raster : Geometry, ICloneable
    {
        private ImageType imageField;

        private Extents extentsField;

        public Raster()
            : base()
        {
        }
        // copy constructor
        public Raster(Raster raster)
        {
            Image = raster.Image.Clone();
            Extents = raster.Extents.Clone();
        }

        public Raster(byte[] data, Extents extents)
        {
            Image = new ImageType(data);
            Extents = extents;
        }

        public Raster(System.Drawing.Image image, Extents extents)
        {
            Image = new ImageType(image, true, false);
            Extents = extents;
        }


        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public byte[] Data
        {
            get
            {
                return Image.Data;
            }
            set
            {
                Set(value);
            }
        }

        /// <summary>
        /// gets or sets the Spatial Envelope for this Raster
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public override Extents Envelope
        {
            get
            {
                return Extents;
            }
            set
            {
            }
        }

        /// <summary>
        /// queries whether the point is hitting this geometry with a threshold
        /// </summary>
        /// <param name="point"></param>
        /// <param name="threshold"></param>
        /// <returns></returns>
        /// <remarks></remarks>
        public override bool Hit(Point point, double threshold)
        {
            return Extents.Contains(point);
        }

        /// <summary>
        /// Project the geometry into another projection
        /// </summary>
        /// <param name="projection"></param>
        /// <remarks></remarks>
        public override void Project(IProjection projection)
        {
            Extents = Geographic.Projections.ProjectionHelper.Project(projection, Extents);
        }

        public void Set(byte[] data)
        {
            if (Image == null) Image = new ImageType(data);
            else Image.Data = data;
        }

        public override int GetHashCode()
        {
            if (Image == null) return base.GetHashCode();
            return Image.GetHashCode();
        }

        /// <summary>
        /// Clone this object
        /// </summary>
        /// <returns></returns>
        /// <remarks></remarks>
        public override Geometry Clone()
        {
            return new Raster(this);
        }

        public ImageType Image
        {
            get
            {
                return this.imageField;
            }
            set
            {
                this.imageField = value;
                RaisePropertyChanged("Image");
            }
        }

        public Extents Extents
        {
            get
            {
                return this.extentsField;
            }
            set
            {
                this.extentsField = value;
                RaisePropertyChanged("Extents");
            }
        }
    }
}
