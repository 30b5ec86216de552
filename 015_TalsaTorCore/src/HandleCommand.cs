/*
 * Runs a comma-separated command string by passing it to a command-handler plugin chosen by the
 * first field. Execute strips double quotes and splits on commas. It finds the first
 * ICommandHandler plugin whose Name equals the first field and hands it the remaining fields as
 * arguments. Any exception is logged and reported as false.
 */
using System;
using System.Diagnostics;
using System.Linq;
using PrideLix.Utility;
using TalsaTor.Interfaces;
using TalsaTor.Interfaces.Actions;

namespace TalsaTor.Core
{
    public class HandleCommand : Command
    {
        #region attributes

        private readonly string m_parameters;

        #endregion

        #region constructors

        /// <summary>
        /// This class will handle command handler string as specified in
        /// interfaces/actions/commandhandler
        /// </summary>
        /// <param name="parameters"></param>
        public HandleCommand(string parameters)
        {
            m_parameters = parameters;
        }

        #endregion

        public override bool Execute(IController controller)
        {
            try
            {
                Trace.TraceVerbose("CommandLine.HandleAction: Handling command {0}", m_parameters);
                // Quotes are removed everywhere before splitting, so a comma inside quotes still
                // splits: "Find","a,b" becomes Find, a and b.
                var commandLine = m_parameters.Replace("\"", "").Split(',');
                var commandHandler = controller.Plugins.OfType<ICommandHandler>().FirstOrDefault(x => x.Name == commandLine[0]);
                if (commandHandler == null)
                {
                    Trace.TraceWarning("CommandLine.HandleAction: Command handler {0} was not found: {1}", commandLine[0], m_parameters);
                    // A missing handler is only a warning, and the command still counts as a
                    // success.
                    return true;
                }
                var args = commandLine.ToList();
                // Dropping the handler name leaves only the arguments, so "Find,a,b" passes
                // ["a","b"].
                args.RemoveAt(0);
                return commandHandler.Handle(args.ToArray());
            }
            catch (Exception x)
            {
                Trace.TraceError("Error handling command \"{0}\":\r\n{1}", m_parameters, x);
                return false;
            }
        }
    }
}
