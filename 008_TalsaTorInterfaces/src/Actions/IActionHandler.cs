/*
 * Handler contracts that share a Name. Command handlers take an argument array and URL handlers
 * take a string. First-time and generic actions run Execute. All of these return bool, while
 * startup actions get Starting and Exiting calls with no result.
 */
namespace TalsaTor.Interfaces.Actions
{
    public interface IActionHandler
    {
        string Name { get; }
    }

    public interface ICommandHandler : IActionHandler
    {
        bool Handle(string[] arguments);
    }

    public interface IFirstTimeAction : IActionHandler
    {
        bool Execute();
    }

    public interface IGenericAction : IActionHandler
    {
        bool Execute();
    }

    public interface IStartupAction : IActionHandler
    {
        void Starting();

        void Exiting();
    }

    public interface IUrlHandler : IActionHandler
    {
        bool Handle(string url);
    }
}
