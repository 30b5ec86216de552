using System;
using System.Xml;

using TalsaTor.Geographic;
using TalsaTor.Interfaces;
using TalsaTor.Core;

namespace TalsaTor.DefaultGrid.Data
{
  [Serializable]
  [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
  [System.Xml.Serialization.XmlInclude(typeof(GeographicGridOverlayType))]
  [System.Xml.Serialization.XmlInclude(typeof(UTMGridOverlayType))]
  [System.CodeDom.Compiler.GeneratedCode("System.Xml", "4.8.4084.0")]
  [System.ComponentModel.DesignerCategory("code")]
  [System.Xml.Serialization.XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Grid/GridSettings")]
  [System.Xml.Serialization.XmlRoot(Namespace = "http://PrideLix.ca/TalsaTor/Grid/GridSettings", IsNullable = true)]
  public class GridOverlayType : OverlayType
  {
    private IntervalType majorIntervalField;
    private IntervalType minorIntervalField;

    public GridOverlayType()
    {
      MajorInterval = new IntervalType();
      MinorInterval = new IntervalType();
    }

    public GridOverlayType(string name, string description)
      : base(name, description)
    {
      MajorInterval = new IntervalType();
      MinorInterval = new IntervalType();
    }

    internal override void PreSerialize()
    {
      base.PreSerialize();
      MajorInterval.PreSerialize();
      MinorInterval.PreSerialize();

      MajorInterval.PropertyChanged -= Interval_PropertyChanged;
      MinorInterval.PropertyChanged -= Interval_PropertyChanged;

    }
    internal override void PostSerialize()
    {
      base.PostSerialize();

      MajorInterval.PropertyChanged += Interval_PropertyChanged;
      MinorInterval.PropertyChanged += Interval_PropertyChanged;
    }
    internal override void PostDeserialize()
    {
      base.PostDeserialize();
      MajorInterval.PostDeserialize();
      MinorInterval.PostDeserialize();


      MajorInterval.PropertyChanged += Interval_PropertyChanged;
      MinorInterval.PropertyChanged += Interval_PropertyChanged;

    }

    private void Interval_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
      RaisePropertyChanged(e.PropertyName);
    }


    protected ILowLevelRenderer m_renderer = RenderFactory.CreateLowLevel("Skia");

    internal virtual void GetIntervals(out double[] xValues, out double[] yValues, Extents gridRect, IntervalType interval, int mult)
    {
      xValues = new double[0];
      yValues = new double[0];
    }
    internal virtual int Multiplier(double pixelSize = -1.0)
    {
      return 0;
    }

    public IntervalType MajorInterval
    {
      get { return majorIntervalField; }
      set
      {
        majorIntervalField = value;
        RaisePropertyChanged("MajorInterval");
      }
    }

    public IntervalType MinorInterval
    {
      get { return minorIntervalField; }
      set
      {
        minorIntervalField = value;
        RaisePropertyChanged("MinorInterval");
      }
    }
  }
}
