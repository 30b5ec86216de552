using System;

namespace PrideLix.EventBroker
{
    /// <summary>
    /// Marks an event whose raising is published to the topic's subscribers once its owner is
    /// registered with a <see cref="Broker"/>.
    /// </summary>
    [AttributeUsage(AttributeTargets.Event)]
    public sealed class EventPublicationAttribute : Attribute
    {
        public EventPublicationAttribute(string topic) => Topic = topic;

        /// <summary>The topic, matched by exact text.</summary>
        public string Topic { get; }
    }
}
