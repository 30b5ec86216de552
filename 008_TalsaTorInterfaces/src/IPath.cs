/*
 * A named data path; both strings appear under the Data category in a PropertyGrid.
 */
using System.ComponentModel;

namespace TalsaTor.Interfaces
{
    public interface IPath
    {
        [Category("Data")]
        [Description("Data name")]
        string Name { get; set; }
        [Category("Data")]
        [Description("Data path")]
        string Path { get; set; }
    }
}
