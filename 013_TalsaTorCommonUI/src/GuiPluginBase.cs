/*
 * Base for plugins that show a control of type T in a dockable window. Execute opens it through a
 * controller command and reports whether a form came back, while Load builds the control through
 * the inherited Create and wraps it in a window itself.
 */
using TalsaTor.Interfaces;
using TalsaTor.PluginLib;
using TalsaTor.Core;
using TalsaTor.Interfaces.Plugin;
using TalsaTor.Data;
using System.Drawing;

namespace TalsaTor.CommonUI
{
    public abstract class GuiPluginBase<T> : PluginBase, IPlugin, IIDBase, IControllable, IPluginData, IToolPlugin, IExecutePlugin, ILoadForm where T : IPluginControl, new()
    {
        public GuiPluginBase(string id, string name, string description)
            : base(id, name, description)
        {
            // Both constructors apply the same defaults: priority 500, opening floating but
            // allowed to dock at the bottom.
            Priority = 500;
            DockAreas = Interfaces.DockAreas.Float | Interfaces.DockAreas.DockBottom;
            DockState = Interfaces.DockState.Float;
        }

        public GuiPluginBase(string id, string name)
            : base(id, name)
        {
            Priority = 500;
            DockAreas = Interfaces.DockAreas.Float | Interfaces.DockAreas.DockBottom;
            DockState = Interfaces.DockState.Float;
        }

        public DockAreas DockAreas { get; protected set; }
        public DockState DockState { get; protected set; }
        public string Category { get; protected set; }

        public virtual bool Execute(IController controller)
        {
            IForm form = controller.Execute<IForm>(new OpenWindow<T>(this, Icon, DockAreas, DockState));

            // A null form from the controller counts as failure.
            return form != null;
        }

        public IForm Load(IController controller)
        {
            IControl control = Create(controller);

            // No control means no window; the caller gets null.
            if (control == null)
                return null;

            // Holds the concrete subclass's full type name, not GuiPluginBase<T>.
            control.Tag = this.GetType().ToString();
            // Unlike Execute, no icon is passed.
            return controller.CreateWindow(control, DockAreas, DockState, (Icon)null);
        }
    }
}
