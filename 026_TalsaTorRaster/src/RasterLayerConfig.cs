/*
 * Holds what a raster layer saves: the file it draws, its name, description and GDAL report, and
 * the IHistory fields, serialised as XML in its own namespace. Only Name and Description raise
 * PropertyChanged, so bindings see changes to those two alone.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using PrideLix.Utility;
using TalsaTor.Interfaces;

namespace TalsaTor.Raster
{
    /// <summary>
    /// The saved settings of a raster layer: its file, name, description, GDAL information and history.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://PrideLix.ca/TalsaTor/RasterLayer")]
    [XmlRoot(Namespace = "http://PrideLix.ca/TalsaTor/RasterLayer", IsNullable = false)]
    public class RasterLayerConfig : Serializable<RasterLayerConfig>, IHistory, INotifyPropertyChanged
    {
        private string m_name;
        private string m_description;

        /// <summary>The raster file the layer draws.</summary>
        public string FileName { get; set; }

        public string Name
        {
            get => m_name;
            set { m_name = value; RaisePropertyChanged(nameof(Name)); }
        }

        public string Description
        {
            get => m_description;
            set { m_description = value; RaisePropertyChanged(nameof(Description)); }
        }

        /// <summary>The gdalinfo report of the file.</summary>
        public string Info { get; set; }

        public string Source { get; set; }
        public string Version { get; set; }
        /// <summary>
        /// Both timestamps default to the time the object is built, so a config read back without
        /// them keeps that time.
        /// </summary>
        public DateTime Created { get; set; } = DateTime.Now;
        public string CreatedBy { get; set; }
        /// <summary>
        /// Ignored by XML serialisation and true by default, so XmlSerializer's Specified
        /// convention always writes Created; ModifiedSpecified does the same for Modified.
        /// </summary>
        [XmlIgnore] public bool CreatedSpecified { get; set; } = true;
        public DateTime Modified { get; set; } = DateTime.Now;
        public string ModifiedBy { get; set; }
        [XmlIgnore] public bool ModifiedSpecified { get; set; } = true;

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }
}
