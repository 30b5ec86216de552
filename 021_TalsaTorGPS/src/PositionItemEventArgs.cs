/*
 * Wraps an NMEA PositionItem in the generic EventArgs base so it can travel with events; Item
 * simply exposes the base Value.
 */
using System.Diagnostics;
using PrideLix.EventBroker;
using PrideLix.NMEA;

namespace TalsaTor.GPS
{
    public class PositionItemEventArgs : EventArgs<PositionItem>{
        [DebuggerStepThrough]
        public PositionItemEventArgs()
        {
        }

        [DebuggerStepThrough]
        public PositionItemEventArgs(PositionItem item) : base(item)
        {
        }

        public PositionItem Item => Value;
    }
}
