using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using PrideLix.EventBroker.Events;

namespace PrideLix.EventBroker
{
    /// <summary>
    /// Joins the <see cref="EventPublicationAttribute"/> events of registered objects to the
    /// <see cref="EventSubscriptionAttribute"/> methods of registered objects by topic.
    /// </summary>
    public class Broker
    {
        const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;

        readonly object m_lock = new object();
        readonly List<Registration> m_registrations = new List<Registration>();
        /// <summary>Static events are hooked once, however many of their owners register.</summary>
        readonly Dictionary<EventInfo, Publication> m_static = new Dictionary<EventInfo, Publication>();
        /// <summary>The last synchronization context seen at registering, for subscribers
        /// registered where there was none.</summary>
        SynchronizationContext m_ui;

        sealed class Registration
        {
            public object Target;
            public readonly List<Publication> Publications = new List<Publication>();
            public readonly List<EventInfo> Statics = new List<EventInfo>();
            public readonly List<Subscription> Subscriptions = new List<Subscription>();
        }

        /// <summary>
        /// Hooks the object's publishing events and adds its subscriber methods (those taking
        /// sender and args). Registering an object twice does nothing.
        /// </summary>
        public void Register(object obj)
        {
            lock (m_lock)
            {
                if (m_registrations.Any(x => ReferenceEquals(x.Target, obj)))
                    return;
                var context = SynchronizationContext.Current;
                if (context != null)
                    m_ui = context;
                var registration = new Registration { Target = obj };
                // overridden subscriber methods are found once, through their base definition
                var seen = new HashSet<MethodInfo>();
                for (var type = obj.GetType(); type != null; type = type.BaseType)
                {
                    foreach (var ev in type.GetEvents(Members))
                        foreach (EventPublicationAttribute a in ev.GetCustomAttributes(typeof(EventPublicationAttribute), false))
                            Hook(registration, ev, a.Topic);
                    foreach (var method in type.GetMethods(Members))
                    {
                        // a method may subscribe to several topics
                        var attributes = method.GetCustomAttributes<EventSubscriptionAttribute>(false);
                        if (attributes.Any() && !method.IsStatic && method.GetParameters().Length == 2 && seen.Add(method.GetBaseDefinition()))
                            foreach (var a in attributes)
                                registration.Subscriptions.Add(new Subscription(obj, method, a, context));
                    }
                }
                m_registrations.Add(registration);
            }
        }

        /// <summary>
        /// Unhooks the object's publishing events and removes its subscriber methods, including
        /// calls to them still queued.
        /// </summary>
        public void Unregister(object obj)
        {
            lock (m_lock)
            {
                var registration = m_registrations.FirstOrDefault(x => ReferenceEquals(x.Target, obj));
                if (registration == null)
                    return;
                m_registrations.Remove(registration);
                registration.Publications.ForEach(x => x.Unhook());
                foreach (var ev in registration.Statics)
                    if (--m_static[ev].Count == 0)
                    {
                        m_static[ev].Unhook();
                        m_static.Remove(ev);
                    }
                registration.Subscriptions.ForEach(x => x.Live = false);
            }
        }

        void Hook(Registration registration, EventInfo ev, string topic)
        {
            if (!ev.GetAddMethod(true).IsStatic)
            {
                var p = Publication.Hook(ev, registration.Target, topic, Publish);
                if (p != null)
                    registration.Publications.Add(p);
                return;
            }
            if (m_static.TryGetValue(ev, out var hooked))
                hooked.Count++;
            else if ((hooked = Publication.Hook(ev, null, topic, Publish)) != null)
                m_static.Add(ev, hooked);
            else
                return;
            registration.Statics.Add(ev);
        }

        /// <summary>
        /// Delivers a raised event to the topic's subscribers whose parameters fit, in order.
        /// </summary>
        void Publish(string topic, object sender, object e)
        {
            List<Subscription> subscribers;
            SynchronizationContext ui;
            lock (m_lock)
            {
                subscribers = m_registrations.SelectMany(x => x.Subscriptions)
                    .Where(x => x.Topic == topic && x.Accepts(sender, e))
                    .OrderBy(x => x.Order)
                    .ToList();
                ui = m_ui;
            }
            subscribers.ForEach(x => x.Deliver(sender, e, ui));
        }
    }
}
