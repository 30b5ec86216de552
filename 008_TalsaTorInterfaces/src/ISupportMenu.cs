/*
 * Input-aware item that also exposes a context menu, hidden from PropertyGrid browsing.
 */
using System.ComponentModel;
using System.Windows.Forms;
using TalsaTor.Interfaces.UI;

namespace TalsaTor.Interfaces
{
    public interface ISupportMenu : ISupportInput
    {
        [Browsable(false)]
        ContextMenuStrip ContextMenu { get; }
    }
}
