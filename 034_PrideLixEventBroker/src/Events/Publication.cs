using System;
using System.Reflection;

namespace PrideLix.EventBroker.Events
{
    /// <summary>
    /// Hooks one attributed event and hands each raising of it to the broker under its topic.
    /// </summary>
    internal sealed class Publication
    {
        static readonly MethodInfo RaiseMethod = typeof(Publication).GetMethod(nameof(Raise));

        readonly EventInfo m_event;
        readonly object m_owner;
        readonly string m_topic;
        readonly Action<string, object, object> m_publish;
        Delegate m_handler;

        /// <summary>Registrations sharing this hook; only static events have more than one.</summary>
        public int Count = 1;

        Publication(EventInfo ev, object owner, string topic, Action<string, object, object> publish)
        {
            m_event = ev;
            m_owner = owner;
            m_topic = topic;
            m_publish = publish;
        }

        /// <summary>
        /// Adds the relay to the event (owner null for a static event). Any delegate type taking
        /// (sender, args) of reference types binds; others return null.
        /// </summary>
        public static Publication Hook(EventInfo ev, object owner, string topic, Action<string, object, object> publish)
        {
            var p = new Publication(ev, owner, topic, publish);
            p.m_handler = Delegate.CreateDelegate(ev.EventHandlerType, p, RaiseMethod, false);
            if (p.m_handler == null)
                return null;
            ev.GetAddMethod(true).Invoke(owner, new object[] { p.m_handler });
            return p;
        }

        public void Unhook() => m_event.GetRemoveMethod(true).Invoke(m_owner, new object[] { m_handler });

        public void Raise(object sender, object e) => m_publish(m_topic, sender, e);
    }
}
