using System;
using System.Drawing;
using TalsaTor.Controls;
using TalsaTor.Data;
using TalsaTor.Interfaces;
using PrideLix.EventBroker;
using TalsaTor.Interfaces.Actions;
using PrideLix.Utility;
using PrideLix.WorkItem;

using TalsaTor.Core;
using PrideLix;

namespace TalsaTor.Tools.Aspects
{
    /// <summary>
    /// Aspect plugin that offers an elevation profile view, shown only for features that carry
    /// elevation.
    /// </summary>
    class ElevationProfileAspect : AspectPluginBase<ElevationAspect>, IFeatureAspectEdit
    {
        public ElevationProfileAspect()
            : base("{3F9BA82D-F792-4CBB-AEA3-559B9C53824E}", "Elevation", "Elevation profile aspect")
        {
            Index = 20;
            Icon = Properties.Resources.HistogramVisualizer;
        }

        /// <summary>
        /// Routes and tracks get this aspect, the features whose waypoints it charts; any other
        /// feature type is rejected.
        /// </summary>
        public override bool IsSupported(IFeature item)
        {
            return item is Data.FeatureModel.RouteFeature || item is Data.FeatureModel.TrackFeature;
        }
    }
}
