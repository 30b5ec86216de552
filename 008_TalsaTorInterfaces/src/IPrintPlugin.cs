/*
 * A plugin whose Execute acts on a supplied IMap.
 */
namespace TalsaTor.Interfaces
{
    public interface IPrintPlugin : IPlugin
    {
        void Execute(IMap map);
    }
}
