/*
 * Pastes a feature held on the clipboard as XML into a feature container and selects it. Execute
 * resolves the container, falling back to the active layer of the active map and caching it. It
 * clears any selection there, deserializes the clipboard text and calls NewID on the copy. It then
 * runs AddFeature and SelectFeature through the controller. Every failure path logs and returns
 * null.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using PrideLix.Utility;
using TalsaTor.Interfaces;
using IFeature = TalsaTor.Interfaces.IFeature;

namespace TalsaTor.Core
{
    public class PasteFeature : Command<IFeature>
    {
        #region attributes

        
        
        
        #endregion

        #region constructors

        private IFeatureContainer m_featureContainer;
        public PasteFeature(IFeatureContainer layer = null)
        {
            m_featureContainer = layer;
        }

        #endregion
        public override IFeature Execute(IController controller)
        {
            try
            {
                if (m_featureContainer == null)
                {
                    // The active layer is used only if it is a feature container; any other layer
                    // type, or no active map, leaves the field null.
                    m_featureContainer = controller.Maps.Active?.Layers.Active as IFeatureContainer;
                }

                if (m_featureContainer == null)
                {
                    Trace.TraceError("PasteFeature.Execute: layer is null when trying to paste map item");
                    return null;
                }
                if (m_featureContainer is ISupportSelection selectable)
                    selectable.ClearSelected();

                // If the clipboard holds something other than a string under this format, the cast
                // throws and the catch turns it into a null result.
                var xml = (string) Clipboard.GetData(ClipboardDataTypes.Feature);
                if (StringHelper.IsNullOrEmpty(xml))
                {
                    Trace.TraceError("PasteFeature.Execute: clipboard is null or empty when attempting to paste item");
                    return null;
                }
                var feature = Data.FeatureModel.Feature.FromXml(xml);
                if (feature == null)
                {
                    Trace.TraceError("PasteFeature.Execute: feature is null when attempting to deserialize map item");
                    return null;
                }
                feature.NewID();
                // Adding runs before selecting so SelectFeature acts on a feature already in the
                // container.
                controller.Execute(new AddFeature(feature, m_featureContainer));
                
                controller.Execute(new SelectFeature(feature));
                return feature;
            }
            catch (Exception x)
            {
                // The container can still be null here if the lookup above threw, so its name is
                // read only when it is set.
                Trace.TraceError("PasteFeature.Execute: pasting feature into container {0}:\r\n{1}", m_featureContainer?.Name, x);
                return null;
            }
        }
    }
}
