using System.Windows.Forms;
using TalsaTor.Interfaces;
using TalsaTor.Interfaces.UI;
using WeifenLuo.WinFormsUI.Docking;
using Interfaces = TalsaTor.Interfaces;

namespace TalsaTor2
{
    /// <summary>
    /// A dock window around one control (a plugin's or a command's). Its layout entry is the
    /// control's Tag (the plugin type), so the window is restored from its plugin.
    /// </summary>
    internal class GenericForm : DockContent, IDockForm
    {
        public GenericForm(Control control)
        {
            control.Dock = DockStyle.Fill;
            Controls.Add(control);
            Control = control as IControl;
        }

        public IControl Control { get; }

        /// <summary>The TalsaTor dock areas (same values as the docking library's).</summary>
        public new Interfaces.DockAreas DockAreas
        {
            get => (Interfaces.DockAreas)base.DockAreas;
            set => base.DockAreas = (WeifenLuo.WinFormsUI.Docking.DockAreas)value;
        }

        public new Interfaces.DockState ShowHint
        {
            get => (Interfaces.DockState)base.ShowHint;
            set => base.ShowHint = (WeifenLuo.WinFormsUI.Docking.DockState)value;
        }

        Interfaces.DockState IDockForm.DockState
        {
            get => (Interfaces.DockState)DockState;
            set => DockState = (WeifenLuo.WinFormsUI.Docking.DockState)value;
        }

        /// <summary>Shows this window as a tab in the pane of <paramref name="form"/>.</summary>
        public void Show(IForm form) => Show((form as DockContent)?.Pane, null);

        /// <summary>Moves this window to the given tab position in its pane.</summary>
        public void Show(int index) => Pane?.SetContentIndex(this, index);

        /// <summary>Shows this window in the given state; Unknown shows it as it stands (its show hint when not yet shown).</summary>
        public void Show(Interfaces.DockState dockState)
        {
            if (dockState == Interfaces.DockState.Unknown)
                Show(DockPanel);
            else
                Show(DockPanel, (WeifenLuo.WinFormsUI.Docking.DockState)dockState);
        }

        /// <summary>The hosted control hears of the window's Shown, Closing and Closed.</summary>
        protected override void OnShown(System.EventArgs e)
        {
            base.OnShown(e);
            (Control as IDockControl)?.RaiseShown(this, e);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            (Control as IDockControl)?.RaiseClosing(this, e);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            (Control as IDockControl)?.RaiseClosed(this, e);
        }

        protected override string GetPersistString() => Control?.Tag as string ?? base.GetPersistString();
    }
}
