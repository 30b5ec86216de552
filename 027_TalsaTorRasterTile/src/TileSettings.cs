using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;
using PrideLix.GDAL;
using PrideLix.Utility;
using TalsaTor.GDAL;
using TalsaTor.Geographic;

namespace TalsaTor.Raster.Tile
{
    [Serializable]
    [GeneratedCode("System.Xml", "4.8.4084.0")]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://schemas.example/TalsaTor/TileSettings")]
    [XmlRoot(Namespace = "http://schemas.example/TalsaTor/TileSettings", IsNullable = false)]
    public class TileSettings : Serializable<TileSettings>, INotifyPropertyChanged
    {
        private string outputDirectoryField;

        private int minZoomField;

        private int maxZoomField;

        private Resampling resamplingMethodField;

        private Extents extentsField;

        private Extents boundsField;

        private XmlElement anyField;

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            var propertyChanged = PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <remarks/>
        public string OutputDirectory
        {
            get => outputDirectoryField;
            set
            {
                outputDirectoryField = value;
                RaisePropertyChanged("OutputDirectory");
            }
        }

        /// <remarks/>
        public int MinZoom
        {
            get => minZoomField;
            set
            {
                minZoomField = value;
                RaisePropertyChanged("MinZoom");
            }
        }

        /// <remarks/>
        public int MaxZoom
        {
            get => maxZoomField;
            set
            {
                maxZoomField = value;
                RaisePropertyChanged("MaxZoom");
            }
        }

        /// <remarks/>
        public Resampling ResamplingMethod
        {
            get => resamplingMethodField;
            set
            {
                resamplingMethodField = value;
                RaisePropertyChanged("ResamplingMethod");
            }
        }

        /// <remarks/>
        public Extents Extents
        {
            get => extentsField;
            set
            {
                extentsField = value;
                RaisePropertyChanged("Extents");
            }
        }

        /// <remarks/>
        public Extents Bounds
        {
            get { return this.boundsField; }
            set
            {
                this.boundsField = value;
                this.RaisePropertyChanged("Bounds");
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public XmlElement Any {
            get {
                return this.anyField;
            }
            set {
                this.anyField = value;
                this.RaisePropertyChanged("Any");
            }
        }
    }
}
