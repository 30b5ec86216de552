/*
 * Removes a layer from its parent container after checks and an optional user confirmation.
 * Execute rejects read-only layers and layers without a map or parent, then asks ShouldRemove. It
 * then marks the layer inactive and removes it from its parent. When refresh was requested, it
 * redraws the map's window if one is found. Each refusal or failure logs and returns false.
 */
using System;
using System.Windows.Forms;
using TalsaTor.Data;
using TalsaTor.Interfaces;

namespace TalsaTor.Core
{
    /// <summary>
    /// Command Class that removes a layer from a layer container
    /// </summary>
    public class RemoveLayer : Command
    {
        #region attributes

        readonly ILayer m_layer;

        readonly bool m_refresh;
        #endregion
        #region constructors

        /// <summary>
        /// Class constructor
        /// </summary>
        /// <param name="layer">The layer to remove</param>
        /// <param name="refresh">set to true to refresh window on remove</param>
        public RemoveLayer(ILayer layer, bool refresh = true)
        {
            m_layer = layer ?? throw new ArgumentNullException(nameof(layer));
            m_refresh = refresh;
        }

        #endregion

        /// <summary>
        /// When set, a dirty layer prompts for confirmation even if the configuration setting is
        /// off.
        /// </summary>
        public bool PromptForDelete
        {
            get;
            set;
        }
        public override bool Execute(IController controller)
        {
            // IsReadOnly is nullable; a null value is treated as writable.
            if (m_layer.IsReadOnly ?? false)
            {
                Trace.TraceError("RemoveLayer.Execute: Layer is read only when trying to remove it from a map");
                return false;
            }
            var map = m_layer.Map;
            if (map == null)
            {
                Trace.TraceError("RemoveLayer.Execute: Map is null when trying to remove layer {0}", m_layer);
                return false;
            }

            if (m_layer.Parent == null)
            {
                Trace.TraceError("RemoveLayer.Execute: parent is null when trying to remove layer {0}", m_layer);
                return false;
            }

            if (!ShouldRemove(controller))
            {
                Trace.TraceInformation("RemoveLayer.Execute: User does not want to remove layer");
                return false;
            }
            m_layer.IsActive = false;

            if (!m_layer.Parent.Remove(m_layer))
            {
                Trace.TraceError("RemoveLayer.Execute: failed to remove layer {0} from map {1}", m_layer, map);
                return false;
            }
            if (m_refresh)
                controller.UIManager.FindWindow(map)?.RefreshGraphics();

            return true;
        }

        private bool ShouldRemove(IController controller)
        {
            // A layer that is not dirty is removed without asking. A dirty one prompts only if the
            // configuration setting or PromptForDelete asks for it.
            if ((!m_layer.IsDirty) || (!Configuration.Current.Settings.PromptForLayerRemove && !PromptForDelete))
                return true;
            var result = controller.UIManager.DisplayMessage("Confirm",
                    "Remove Layer \"" + m_layer.Name + "\"", MessageBoxIcon.Question, MessageBoxButtons.YesNo);
            // Any answer other than No counts as consent.
            return result != DialogResult.No;
        }
    }
}
