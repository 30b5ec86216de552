/*
 * A control bound to a settable IPlugin.
 */
namespace TalsaTor.Interfaces.Plugin
{
    public interface IPluginControl : IControl
    {
        IPlugin Plugin { get; set; }
    }
}
