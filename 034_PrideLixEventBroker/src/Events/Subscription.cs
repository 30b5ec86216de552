using System;
using System.Diagnostics;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace PrideLix.EventBroker.Events
{
    /// <summary>
    /// One registered subscriber method and the thread it is called on.
    /// </summary>
    internal sealed class Subscription
    {
        readonly object m_target;
        readonly MethodInfo m_method;
        readonly Type m_senderType;
        readonly Type m_argsType;
        readonly SynchronizationContext m_context;

        public Subscription(object target, MethodInfo method, EventSubscriptionAttribute attribute, SynchronizationContext context)
        {
            m_target = target;
            m_method = method;
            var parameters = method.GetParameters();
            m_senderType = parameters[0].ParameterType;
            m_argsType = parameters[1].ParameterType;
            m_context = context;
            Topic = attribute.Topic;
            Strategy = attribute.Strategy;
            Order = attribute.Order;
        }

        public string Topic { get; }
        public HandlerStrategy Strategy { get; }
        public int Order { get; }

        /// <summary>Cleared on unregistering, so calls still queued are dropped.</summary>
        public volatile bool Live = true;

        /// <summary>True if sender and args fit the method's parameters.</summary>
        public bool Accepts(object sender, object e) =>
            (sender == null || m_senderType.IsInstanceOfType(sender)) && (e == null || m_argsType.IsInstanceOfType(e));

        /// <summary>
        /// Calls the method as the strategy says. The user interface thread is the subscriber's
        /// own window thread if it is a control with a handle, else the synchronization context
        /// current when it registered (or the broker's, <paramref name="fallback"/>).
        /// </summary>
        public void Deliver(object sender, object e, SynchronizationContext fallback)
        {
            bool queued = (Strategy & (HandlerStrategy.Asynchronous | HandlerStrategy.Background)) != 0;
            Action call = () => Invoke(sender, e);
            if ((Strategy & (HandlerStrategy.UserInterface | HandlerStrategy.FarApplication)) == 0)
            {
                if (queued)
                    ThreadPool.QueueUserWorkItem(_ => call());
                else
                    call();
            }
            else if (m_target is Control control && control.IsHandleCreated)
            {
                if (queued)
                    control.BeginInvoke(call);
                else if (control.InvokeRequired)
                    control.Invoke(call);
                else
                    call();
            }
            else if ((m_context ?? fallback) is SynchronizationContext context)
            {
                if (queued)
                    context.Post(_ => call(), null);
                else
                    context.Send(_ => call(), null);
            }
            else
                call();
        }

        /// <summary>A failing subscriber is traced and does not stop the others.</summary>
        void Invoke(object sender, object e)
        {
            if (!Live)
                return;
            try
            {
                m_method.Invoke(m_target, new[] { sender, e });
            }
            catch (TargetInvocationException ex)
            {
                Trace.TraceError("Broker: {0}.{1} failed on \"{2}\":\r\n{3}", m_method.DeclaringType.Name, m_method.Name, Topic, ex.InnerException);
            }
        }
    }
}
