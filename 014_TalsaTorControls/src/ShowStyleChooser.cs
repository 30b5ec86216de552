/*
 * Opens the style chooser window, reusing one the UI manager already holds by activating it
 * instead of creating another. A new one starts docked left and may also float or dock right. Any
 * exception is shown through the UI manager, and null is returned.
 */
using System;
using TalsaTor.Controls.StyleControls;
using TalsaTor.Core;
using TalsaTor.Interfaces;

namespace TalsaTor.Controls
{
    public class ShowStyleChooser : Command<IForm>
    {
        public ShowStyleChooser() { }

        public override IForm Execute(IController controller)
        {
            try
            {
                var form = controller.UIManager.FindControl<StyleChooserControl>();
                if (form != null)
                {
                    form.Activate();
                    return form;
                }

                return controller.OpenWindow(
                    new StyleChooserControl(), 
                    DockAreas.Float | DockAreas.DockLeft | DockAreas.DockRight, 
                    DockState.DockLeft,
                    null);
            }
            catch (Exception e)
            {
                controller.UIManager.DisplayError(
                    e, "ShowStyleChooser.Execute: Error opening layers window");
                return null;
            }
        }
    }
}
