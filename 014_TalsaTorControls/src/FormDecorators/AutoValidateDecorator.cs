using System.Windows.Forms;
using TalsaTor.Interfaces;

namespace TalsaTor.Controls.FormDecorators
{
    /// <summary>
    /// Lets focus leave a control whose value fails validation, through the whole control tree.
    /// </summary>
    public class AutoValidateDecorator : IFormDecorator
    {
        public void Decorate(IController controller, IControl control) => Apply(control as Control);

        private static void Apply(Control control)
        {
            if (control == null) return;
            if (control is ContainerControl container) container.AutoValidate = AutoValidate.EnableAllowFocusChange;
            foreach (Control child in control.Controls) Apply(child);
        }
    }
}
