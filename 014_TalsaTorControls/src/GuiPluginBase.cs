/*
 * Base for plugins that open a control of type T as a dockable window. Both constructors set the
 * same defaults: priority 500, allowed in the document area and the bottom, left and right docks,
 * starting docked left. Derived classes can change these through the protected setters. Execute
 * sends an OpenWindow<T> command and reports success when the result is non-null. Load instead
 * creates the control through Create and asks the controller for a window directly.
 */
using TalsaTor.Core;
using TalsaTor.Interfaces;
using TalsaTor.Interfaces.Plugin;
using TalsaTor.PluginLib;

namespace TalsaTor.Controls
{
    public abstract partial class GuiPluginBase<T> : PluginBase, IExecutePlugin, ILoadForm 
        where T : IPluginControl, new()
    {
        #region Constructors

        public GuiPluginBase(string id, string name, string description)
            : base(id, name, description)
        {
            Priority = 500;
            DockAreas = DockAreas.Document | DockAreas.DockBottom | DockAreas.DockLeft | DockAreas.DockRight;
            DockState = DockState.DockLeft;
        }

        public GuiPluginBase(string id, string name)
            : base(id, name)
        {
            Priority = 500;
            DockAreas = DockAreas.Document | DockAreas.DockBottom | DockAreas.DockLeft | DockAreas.DockRight;
            DockState = DockState.DockLeft;
        }
        #endregion
        #region Properties

        /// <summary>
        /// Gets the dock areas for this window.
        /// </summary>
        public DockAreas DockAreas { get; protected set; }

        public DockState DockState { get; protected set; }

        public virtual bool Execute(IController controller) => controller.Execute(new OpenWindow<T>(this, this.Icon, DockAreas, DockState)) != null;

        public string Category { get; protected set; }

        /// <summary>
        /// A null from Create makes Load return null without creating a window. Tag records the
        /// plugin's runtime type name, so each derived plugin writes its own type.
        /// </summary>
        public IForm Load(IController controller)
        {
            IControl control = Create(controller);
            if (control == null)
                return null;
            
            control.Tag = GetType().ToString();
            IForm form = controller.CreateWindow(control, DockAreas, DockState, null);
            return form;
        }

        #endregion
    }
}
