using System;

namespace PrideLix.EventBroker
{
    /// <summary>
    /// Event data carrying one value.
    /// </summary>
    public class EventArgs<T> : EventArgs
    {
        public EventArgs()
        {
        }

        public EventArgs(T value) => Value = value;

        /// <summary>The carried value.</summary>
        public T Value { get; set; }
    }
}
