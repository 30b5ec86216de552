/*
 * Acts on the startup arguments in a fixed order: a command flag takes precedence and is passed to
 * HandleCommand; otherwise a file name is first tried as a protocol link through HandleProtocol
 * and then opened with OpenFile. The arguments are stored in the static
 * TalsaTor.Core.CommandLine.Args, which its HasFlag, GetParameter and GetFileName calls then read.
 */
namespace TalsaTor.Controls
{
    using System.Diagnostics;
    using Interfaces;
    using Core;
    using PrideLix.Utility;
    using System.Collections.ObjectModel;

    /// <summary>
    /// Handle the command line.  Parses arguments and determines what is to be done.
    /// </summary>
    public class ProcessCommandLine : Command
    {
        /// <summary>
        /// The arguments to handle, parsed through TalsaTor.Core.CommandLine.
        /// </summary>
        private ReadOnlyCollection<string> Args { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="commandLine"></param>
        public ProcessCommandLine(ReadOnlyCollection<string> commandLine = null) => Args = commandLine;

        /// <summary>
        /// Execute the command
        /// </summary>
        /// <param name="controller"></param>
        /// <returns></returns>
        public override bool Execute(IController controller)
        {
            try
            {
                // if nothing to do...
                if (Args == null || Args.Count == 0 || StringHelper.IsNullOrEmpty(Args[0]))
                {
                    // An empty first argument counts as no command line at all, even if later
                    // arguments are present, and is treated as success.
                    Trace.TraceInformation("CommandLine.Handle: command line is null");
                    return true;
                }

                using (new ActivityTracerScope("CommandLine.Handle"))
                {
                    // This must be set before any HasFlag or GetFileName call below, because those
                    // calls read this shared static state.
                    TalsaTor.Core.CommandLine.Args = Args;

                    // first check for the command flag
                    if (TalsaTor.Core.CommandLine.HasFlag(TalsaTor.Core.CommandLine.K_COMMAND))
                    {
                        // Once a command has been handed off, any file name on the same command
                        // line is ignored.
                        var command = TalsaTor.Core.CommandLine.GetParameter(TalsaTor.Core.CommandLine.K_COMMAND);
                        Trace.TraceInformation("CommandLine.Handle: Command: {0}", command);

                        controller.Execute(new HandleCommand(command));
                        return true;
                    }

                    if (TalsaTor.Core.CommandLine.HasFileName())
                    {
                        // first check for a protocol, like map:
                        if (controller.Execute(new HandleProtocol(TalsaTor.Core.CommandLine.GetFileName())))
                        {
                            // A protocol handler that accepts the name ends processing, so the
                            // name is not also opened as a file.
                            Trace.TraceWarning("CommandLine.Handle: Handle Protocol");
                            return true;
                        }

                        var file = Paths.Expand(TalsaTor.Core.CommandLine.GetFileName());
                        Trace.TraceWarning("CommandLine.Handle: Opening file \"{0}\"", file);

                        var open = controller.Execute(new OpenFile(Paths.Expand(file)));

                        // A failed open is only logged and the method still returns true; false is
                        // returned only when an exception escapes.
                        if (open == null)
                        {
                            Trace.TraceError("CommandLine.Handle: Error opening file \"{0}\"", file);
                            return true;
                        }
                    }

                    return true;
                }
            }
            catch (System.Exception e)
            {
                Trace.TraceError("CommandLine.Handle: Error handling command line:\r\n{0}", e);
                return false;
            }
        }
    }
}
