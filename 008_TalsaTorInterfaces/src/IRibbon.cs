/*
 * Ribbon contract exposing its WinForms tab-page collection.
 */
using System.Windows.Forms;

namespace TalsaTor.Interfaces
{
    public interface IRibbon
    {
        TabControl.TabPageCollection TabPages { get; }
    }
}
