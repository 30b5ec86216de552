/*
 * Applies a ResolutionDecorator and then an AutoValidateDecorator to each opened window whose
 * control implements IDecorable; other windows are left untouched. The SetController override only
 * forwards to the base.
 */
using PrideLix.EventBroker;

using TalsaTor.Controls.FormDecorators;
using TalsaTor.Core;
using TalsaTor.Interfaces;
using TalsaTor.PluginLib;

namespace TalsaTor.Tools.Actions.Startup
{
    class FormDecorator : PluginBase
    {
        public FormDecorator(): base("{A8C45251-41BA-480D-BDE7-9F91782F96ED}", "FormDecorator", "Internal utility plugin")
        {
            // The lowest priority value of the plugins here; the others use 900.
            Priority = 1;
        }

        public override bool SetController(IController controller)
        {
            return base.SetController(controller);
        }

        [EventSubscription("event:Window/Opened", Strategy = HandlerStrategy.Sync)]
        public void WindowOpened(object sender, FormEventArgs e)
        {
            // The is check guards the as casts below, so they never yield null.
            if (e.Control is IDecorable)
            {
                (e.Control as IDecorable).Decorate(new ResolutionDecorator());
                (e.Control as IDecorable).Decorate(new AutoValidateDecorator());
            }
        }
    }
}
