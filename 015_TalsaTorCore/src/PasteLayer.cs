/*
 * Pastes a layer stored on the clipboard as XML. The text is parsed into LayerData, built into a
 * layer by MapFactory, given new IDs and added through the AddLayer command, whose result is
 * returned. A null container is passed to AddLayer as it is. Empty clipboard text, a failed build
 * or any exception returns null.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using PrideLix.Utility;
using TalsaTor.Data;
using TalsaTor.Interfaces;

namespace TalsaTor.Core
{
    public class PasteLayer : Command<ILayer>
    {
        #region attributes

        readonly ILayerContainer m_container;
        

        #endregion

        #region constructors

        public PasteLayer(ILayerContainer container = null)
        {
            m_container = container;
        }

        #endregion
        public override ILayer Execute(IController controller)
        {
            try
            {
                var xml = (string)Clipboard.GetData(ClipboardDataTypes.Layer);
                if (StringHelper.IsNullOrEmpty(xml))
                {
                    Trace.TraceError("PasteLayer.Execute: clipboard is null or empty when attempting to paste item");
                    return null;
                }
                var layer = MapFactory.Instance.LoadLayer(LayerData.FromXml(xml));
                if (layer == null)
                {
                    Trace.TraceError("PasteLayer.Execute: feature is null when attempting to deserialize map item");
                    return null;
                }
                // NewIDs returns a layer, and that returned instance, not the one built above, is
                // the one added.
                layer = layer.NewIDs();
                return controller.Execute(new AddLayer(layer, m_container, false, false, true));
            }
            catch (Exception x)
            {
                Trace.TraceError("PasteLayer.Execute: pasting layer:\r\n{0}", x);
                return null;
            }
        }
    }
}
