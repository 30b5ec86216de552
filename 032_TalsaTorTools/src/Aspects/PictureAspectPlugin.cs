/*
 * Registers a picture aspect for waypoint features and, when a map is about to be saved, moves
 * each feature's picture attachment into the map's save directory. The saving handler walks every
 * layer that has features, skips features without a picture field, copies files that live
 * elsewhere and writes the new path back. Any exception is traced rather than rethrown, so a
 * failed copy does not stop the save.
 */
using System;
using System.Diagnostics;
using System.IO;
using PrideLix.EventBroker; 
using TalsaTor.Controls;
using TalsaTor.Core;
using TalsaTor.Data;
using TalsaTor.Interfaces;
using TalsaTor.Tools.Properties; 

namespace TalsaTor.Tools.Aspects
{
    class PictureAspectPlugin : AspectPluginBase<PictureAspect>, IFeatureAspectEdit
    {
        const string PICTURE_FIELD = "Picture";

        public PictureAspectPlugin()
            : base("{ACB12151-A215-4666-8E2F-86DA01D30717}", "Picture", "Picture Aspect")
        {
            Index = 40;
            Icon = Resources.image_link;
        }

        public override bool IsSupported(IFeature item)
        {
            // Only waypoint features get this aspect; all other feature types are rejected.
            return item is Data.FeatureModel.WaypointFeature;
        }

        [EventSubscription("event:Map/Saving", HandlerStrategy.Publisher)]
        public void MapSaving(object sender, MapEventArgs args)
        {
            // we are saving the map. If it has any picture aspects, make
            // sure they are in the correct location
            try
            {
                if (args == null || args.Map == null) return;

                var map = args.Map;
                var savePath = map.GetSaveDirectory();

                foreach (var layerModel in map.Layers)
                {
                    if (!(layerModel is IHasFeatures)) continue;
                    foreach (var feature in ((IHasFeatures)layerModel).Features)
                    {
                        if (feature == null) continue;
                        var picture = feature.Fields?.Get<AttachmentType>(PICTURE_FIELD);
                        if (picture == null) continue;

                        var attachmentPath = Path.GetDirectoryName(picture.Path);
                        // The check is plain ordinal string equality, so a directory that differs
                        // only in letter case still triggers a copy.
                        if (attachmentPath == savePath) continue;

                        picture.Path = map.CopyToSaveDirectory(picture.Path);
                        // The changed attachment is written back into the feature's fields so the
                        // new path is stored with the feature.
                        feature.Fields.Set(PICTURE_FIELD, picture);
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError("PictureAspectPlugin.MapSaving: Failed to move attachments to the new save directory:\r\n{0}", ex);
            }
        }
    }
}
