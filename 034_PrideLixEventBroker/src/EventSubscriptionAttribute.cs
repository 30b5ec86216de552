using System;

namespace PrideLix.EventBroker
{
    /// <summary>
    /// Marks a method (object sender, SomeEventArgs e) that receives the topic's publications
    /// while its owner is registered with a <see cref="Broker"/>.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class EventSubscriptionAttribute : Attribute
    {
        public EventSubscriptionAttribute(string topic) => Topic = topic;

        public EventSubscriptionAttribute(string topic, HandlerStrategy strategy) : this(topic) => Strategy = strategy;

        /// <summary>The topic, matched by exact text.</summary>
        public string Topic { get; }

        /// <summary>Where the method is called.</summary>
        public HandlerStrategy Strategy { get; set; }

        /// <summary>Same as <see cref="Strategy"/>.</summary>
        public HandlerStrategy Delivery
        {
            get => Strategy;
            set => Strategy = value;
        }

        /// <summary>Subscribers of a topic are called in ascending order; equal orders in
        /// registration order.</summary>
        public int Order { get; set; }
    }
}
