using System;

namespace TalsaTor.Data
{
    internal static class EventExtensions
    {
        /// <summary>Raises the event, if it has handlers, with the given sender.</summary>
        internal static void Fire(this Delegate handler, object sender, EventArgs e) => handler?.DynamicInvoke(sender, e);
    }
}
