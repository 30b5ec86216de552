/*
 * Asks the user for a new layer through a template chooser and adds the result to the target
 * container. The chooser's dialog result picks the source: OK loads the selected template, Ignore
 * opens a template file, Cancel stops, and any other result opens the advanced layer form. The
 * wait cursor is reset in the finally block whatever happens.
 */
namespace TalsaTor.Controls
{
    using System;
    using Core;
    using Data;
    using Interfaces;
    using System.Windows.Forms;
    using PrideLix.Utility;
    using Core.Properties;

    /// <summary>
    /// Prompt the user for a layer to create.
    /// </summary>
    public class PromptForLayer : Command<ILayer>
    {
        private readonly ILayerContainer m_target;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="target">Layer container to add new layer to</param>
        public PromptForLayer(ILayerContainer target = null) => m_target = target;

        public override ILayer Execute(IController controller)
        {
            try
            {
                controller.MainForm.Cursor = Cursors.WaitCursor;

                var form = new ChooseLayerTemplateForm(controller);
                var ret = form.ShowDialog(controller.MainForm);

                ILayer layer = null;

                // Cancel returns before any layer is built; any result other than OK, Ignore or
                // Cancel falls through to CreateAdvanced.
                if (ret == DialogResult.Cancel) return null;
                if (ret == DialogResult.OK)
                {
                    var data = form.Selected;
                    layer = MapFactory.Instance.LoadLayer(data);
                }
                else if (ret == DialogResult.Ignore)
                {
                    layer = BrowseLayer(controller);
                }
                else
                {
                    layer = CreateAdvanced(controller);
                }

                // A null layer from any of the three sources is returned without adding anything.
                if (layer == null) return layer;
                    controller.Execute(new AddLayer(layer, m_target, false, false, true));

                return layer;
            }
            catch (Exception e)
            {
                controller.UIManager.DisplayError(e,"Error adding layer");
                return null;
            }
            finally
            {
                controller.MainForm.Cursor = Cursors.Default;
            }
        }

        private ILayer BrowseLayer(IController controller)
        {
            var dlg = new OpenFileDialog
            {
                DefaultExt = Resources.ExtLayerTemplate,
                Filter = "TalsaTor Layer Template|*" + Resources.ExtLayerTemplate,
            };

            if (dlg.ShowDialog(controller.MainForm) != System.Windows.Forms.DialogResult.OK) return null;

            // The chosen file is read as serialized LayerData and turned into a layer the same way
            // as a template picked from the list.
            var data = Serializable<LayerData>.FromFile(dlg.FileName);

            return MapFactory.Instance.LoadLayer(data);
        }

        private ILayer CreateAdvanced(IController controller)
        {
            var form = new AddLayerForm(controller);

            // Returns null unless the form is confirmed with OK.
            return form.ShowDialog(controller.MainForm) != DialogResult.OK ? null : form.Selected.CreateLayer();
        }
    }
}
