using TalsaTor.Controls;
using TalsaTor.Interfaces;
using TalsaTor.PluginLib;

namespace TalsaTor.Features.Aspects
{
    /// <summary>
    /// The Style button of the features toolbar: opens the style chooser for the selected feature.
    /// </summary>
    public class StyleChooserAspectPlugin : PluginBase
    {
        public StyleChooserAspectPlugin() : base("{3E1B7C52-6A0D-4F8E-9B21-5C7D2A94E610}", "Style", "Choose the style of the selected feature")
        {
            Icon = Properties.Resources.application_form;
        }

        /// <summary>
        /// Opens the style chooser, which follows the selected feature of the active layer.
        /// </summary>
        public void ActivateAspect(IController controller, IFeature feature) => controller.Execute(new ShowStyleChooser());
    }
}
