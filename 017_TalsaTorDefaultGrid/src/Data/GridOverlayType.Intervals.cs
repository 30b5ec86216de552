#pragma warning disable 1591

namespace TalsaTor.DefaultGrid.Data {
    using System.Xml.Serialization;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using PrideLix.Utility;
    using TalsaTor.Data;
    using TalsaTor.Data.StyleModel;
    using TalsaTor.Interfaces;
    using TalsaTor.Geographic;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PrideLix.ca/TalsaTor/Grid/GridSettings")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://PrideLix.ca/TalsaTor/Grid/GridSettings", IsNullable=true)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public partial class GridOverlayType : OverlayType, IOverlayType {
        
        private IntervalType majorIntervalField;
        
        private IntervalType minorIntervalField;
        public GridOverlayType(string name, string desc) : base(name, desc) {}

        /// <remarks/>
        public IntervalType MajorInterval {
            get {
                return this.majorIntervalField;
            }
            set {
                this.majorIntervalField = value;
                RaisePropertyChanged("MajorInterval");
            }
        }
        
        /// <remarks/>
        public IntervalType MinorInterval {
            get {
                return this.minorIntervalField;
            }
            set {
                this.minorIntervalField = value;
                RaisePropertyChanged("MinorInterval");
            }
        }
        internal virtual int Multiplier(double pixelSize = -1) { return 1; }
        
        internal virtual void GetIntervals(out double[] xValues, out double[] yValues, Extents gridRect, IntervalType interval, int multiplier) {
            if (!gridRect.IsValid()) {
                xValues = new double[1];
                yValues = new double[1];
            } else {
                xValues = new double[(int)(gridRect.Width / (int)(interval.Size * multiplier)) + 2];
                for (int i = (int)(gridRect.Left - gridRect.Left % (interval.Size * multiplier)); i <= gridRect.Right; i += (int)(interval.Size * multiplier))
                    xValues[(i - (int)(gridRect.Left - gridRect.Left % (interval.Size * multiplier))) / (int)(interval.Size * multiplier)] = i;

                yValues = new double[(int)(gridRect.Height / (int)(interval.Size * multiplier)) + 2];
                for (int i = (int)(gridRect.Top - gridRect.Top % (interval.Size * multiplier)); i <= gridRect.Bottom; i += (int)(interval.Size * multiplier))
                    yValues[(i - (int)(gridRect.Top - gridRect.Top % (interval.Size * multiplier))) / (int)(interval.Size * multiplier)] = i;
            }
        }
    }
}
