using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.IO;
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
    [XmlType(Namespace = "http://schemas.example/TalsaTor/TileSettings")]
    [XmlRoot(Namespace = "http://schemas.example/TalsaTor/TileSettings", IsNullable = true)]
    public class TileConfig : Serializable<TileConfig>, INotifyPropertyChanged
    {
        public TileConfig()
        {
            MinZoom = 0;
            MaxZoom = 20;
            Threads = -1;
            Verbose = false;
            OverWrite = false;
        }

        internal static TileConfig LoadVrt(string vrtFile)
        {
            var config = new TileConfig
            {
                SourcePath = vrtFile,
                Title = Path.GetFileName(vrtFile)
            };

            // open the dataset to load the extents
            using (var ds = GDALImage.FromFile(config.SourcePath, true))
            {
                config.Extents = ds.GetExtents();
            }

            if (config.CachePath.IsNullOrEmpty())
                config.CachePath = Path.Combine(Path.GetDirectoryName(config.SourcePath),
                    Path.GetFileNameWithoutExtension(config.SourcePath));



            if (!Directory.Exists(config.CachePath))
                Directory.CreateDirectory(config.CachePath);


            return config;
        }

#pragma warning disable CA1822 // Mark members as static
        public bool ShouldOverWrite(string fileName) => File.Exists(fileName) && OverWrite || !File.Exists(fileName);
#pragma warning restore CA1822 // Mark members as static

        // PROPERTIES ///////////////////////////////////////////////
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            var propertyChanged = PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private string titleField;
        private string sourcePathField;
        private string cachePathField;
        private string copyrightField;
        private int? minZoomField;
        private int? maxZoomField;
        private int? threadsField;
        private Extents extentsField;
        private bool verboseField;
        private bool overWriteField;

        /// <remarks/>
        public string Title
        {
            get => titleField;
            set { titleField = value; RaisePropertyChanged("Title"); }
        }

        /// <remarks/>
        public string SourcePath
        {
            get => sourcePathField;
            set { sourcePathField = value; RaisePropertyChanged("SourcePath"); }
        }

        /// <remarks/>
        public string CachePath
        {
            get => cachePathField;
            set { cachePathField = value; RaisePropertyChanged("CachePath"); }
        }

        /// <remarks/>
        public string Copyright
        {
            get => copyrightField;
            set { copyrightField = value; RaisePropertyChanged("Copyright"); }
        }

        /// <remarks/>
        [XmlElement(IsNullable = true)]
        public int? MinZoom
        {
            get => minZoomField;
            set { minZoomField = value; RaisePropertyChanged("MinZoom"); }
        }

        /// <remarks/>
        [XmlElement(IsNullable = true)]
        public int? MaxZoom
        {
            get => maxZoomField;
            set { maxZoomField = value; RaisePropertyChanged("MaxZoom"); }
        }

        /// <remarks/>
        [XmlElement(IsNullable = true)]
        public int? Threads
        {
            get => threadsField;
            set { threadsField = value; RaisePropertyChanged("Threads"); }
        }

        /// <remarks/>
        public Extents Extents
        {
            get => extentsField;
            set { extentsField = value; RaisePropertyChanged("Extents"); }
        }

        /// <remarks/>
        [XmlAttribute]
        public bool Verbose
        {
            get => verboseField;
            set { verboseField = value; RaisePropertyChanged("Verbose"); }
        }

        /// <remarks/>
        [XmlAttribute]
        public bool OverWrite
        {
            get => overWriteField;
            set { overWriteField = value; RaisePropertyChanged("OverWrite"); }
        }
    }
}
