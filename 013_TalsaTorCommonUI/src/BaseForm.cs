using System.Windows.Forms;

namespace TalsaTor.CommonUI
{
    /// <summary>
    /// Base of the program's windows: centred on the owner and kept off the task bar.
    /// </summary>
    public class BaseForm : Form
    {
        public BaseForm()
        {
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
        }

        /// <summary>
        /// The help topic of this window.
        /// </summary>
        public string HelpKey { get; set; }
    }
}
