/*
 * Connects the Skia renderer to the host at startup. It registers the plugin as a map renderer and
 * map control factory, and registers SkiaRenderer as the low-level renderer under the plugin's
 * name.
 */
using TalsaTor.Core;
using TalsaTor.Interfaces;
using TalsaTor.Interfaces.Actions;
using TalsaTor.Controls;
using TalsaTor.MapRenderControl;
using TalsaTor.PluginLib;

namespace TalsaTor.Renderer.Skia
{
    public class SkiaPlugin : PluginBase, IStartupAction, ICreateRenderer, ICreateMapControl
    {
        public SkiaPlugin() : base("{CB13F2BA-CD5C-4F48-B81C-2A5C2D9A206B}", "Skia", "Renders maps using Skia")
        {
            Priority = 100;
            ShouldUnload = true;
        }

        public void Starting()
        {
            RenderFactory.Register(this);
            RenderFactory.RegisterLowLevel(typeof(SkiaRenderer), Name);
            MapControlFactory.Register(this);
        }

        public void Exiting()
        {
        }

        /// <summary>
        /// Each access builds a new renderer that shares the controller's style manager.
        /// </summary>
        public IMapRenderer Create => new SkiaMapRenderer { StyleManager = Controller.StyleManager };

        IMapControl ICreateMapControl.Create => new WpfMapControl();
    }
}
