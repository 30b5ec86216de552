/*
 * Plugin that names a protocol and handles an argument, returning bool.
 */
namespace TalsaTor.Interfaces.Plugin
{
    public interface IProtocolHandler : IPlugin
    {
        string Protocol { get; }
        bool Handle(string argument);
    }
}
