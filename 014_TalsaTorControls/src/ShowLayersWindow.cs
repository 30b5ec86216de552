/*
 * Shows the layers window, reusing one that is already open through FindOrCreateWindow, and
 * returns what OpenWindow gives back. On failure it logs the error or shows it to the user, and
 * returns null.
 */
namespace TalsaTor.Controls
{
    using System;
    using Core;
    using Interfaces;

    /// <summary>
    /// Open the layers window
    /// </summary>
    public class ShowLayersWindow : Command<IForm>
    {
        public override IForm Execute(IController controller)
        {
            try
            {
                // if there's already one open, show it
                LayersForm frm = controller.UIManager.FindOrCreateWindow<LayersForm>();
                // A null form means no window could be found or created; this case is logged only
                // and no message is shown to the user.
                if (frm == null)
                {
                    Trace.TraceError("ShowLayersWindow.Execute: Couldn't create layers form");
                    return null;
                }

                return controller.OpenWindow(frm);
            }
            catch (Exception e)
            {
                controller.UIManager.DisplayError(e, "ShowLayersWindow.Execute: Error opening layers window");
                return null;
            }
   
        }
    }
}
