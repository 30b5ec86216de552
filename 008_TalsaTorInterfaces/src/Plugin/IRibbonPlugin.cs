/*
 * Supplies a ribbon component for a controller, under a category.
 */
using System.ComponentModel;

namespace TalsaTor.Interfaces.Plugin
{
    public interface IRibbonPlugin : IIDBase
    {
        IComponent GetRibbon(IController controller);
        string Category { get; }
    }
}
