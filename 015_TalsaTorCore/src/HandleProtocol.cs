/*
 * Routes a protocol string to the first IProtocolHandler plugin whose Protocol prefix the string
 * starts with. Execute returns false on a null controller, an empty string, no matching handler or
 * any exception. Otherwise it returns the handler's own result.
 */
using System;
using System.Diagnostics;
using System.Linq;
using PrideLix.Utility;
using TalsaTor.Interfaces;
using TalsaTor.Interfaces.Plugin;

namespace TalsaTor.Core
{
    public class HandleProtocol : Command
    {
        #region attributes

        /// <summary>
        /// Per instance, so each command handles the string it was constructed with.
        /// </summary>
        private readonly string m_protocolString;

        #endregion

        #region constructors

        public HandleProtocol(string protocolString)
        {
            m_protocolString = protocolString;
        }

        #endregion

        #region methods

        public override bool Execute(IController controller)
        {
            if (controller == null)
            {
                Trace.TraceError("Error handling command \"{0}\": main form not active", m_protocolString);
                return false;
            }

            if (StringHelper.IsNullOrEmpty(m_protocolString))
            {
                Trace.TraceVerbose("CommandLine.HandleProtocol: protocol string is empty");
                return false;
            }

            try
            {
                var protocolHandler = controller.Plugins.OfType<IProtocolHandler>().FirstOrDefault(x => m_protocolString.ToLower().StartsWith(x.Protocol));
                // When no handler matches, the short-circuit returns false without calling
                // anything.
                return protocolHandler != null && protocolHandler.Handle(m_protocolString);
            }
            catch (Exception x)
            {
                Trace.TraceError("CommandLine.HandleProtocol: Error handling protocol \"{0}\":\r\n{1}", m_protocolString, x);
                return false;
            }
        }

        #endregion

    }
}
