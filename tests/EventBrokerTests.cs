/*
 * Checks that the event broker connects publishers to subscribers by topic. An event with a
 * publication attribute, raised after both sides are registered, must reach only the subscriber
 * methods whose topic and argument type match. They must run in the expected order and on the
 * thread their strategy names. The first test registers a plain publisher and subscriber, then
 * unregisters each in turn. The second puts a control on a form that runs its own message loop on
 * a separate STA thread, then raises the event from the test thread.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using PrideLix.EventBroker;
using TalsaTor.Common;
using Xunit;

namespace TalsaTor.Tests
{
    public class EventBrokerTests
    {
        /// <summary>
        /// Offers one event under the Opened topic; Raise fires it with the given string and does
        /// nothing while no handler is attached.
        /// </summary>
        class Publisher
        {
            [EventPublication(EventTopics.File.Opened)]
            public event EventHandler<EventArgs<string>> Raised;

            public void Raise(string value) => Raised?.Invoke(this, new EventArgs<string>(value));
        }

        class Subscriber
        {
            /// <summary>
            /// Records the handlers that ran, in the order they ran, so one assertion checks both
            /// which fired and their sequence.
            /// </summary>
            public readonly List<string> Log = new List<string>();
            public object Sender;
            public int Thread;

            /// <summary>
            /// Private and given Order = 5; the test still expects it to run, and to run after
            /// Early, which sets no order.
            /// </summary>
            [EventSubscription(EventTopics.File.Opened, Order = 5)]
            void Late(object sender, EventArgs<string> e) => Log.Add("late " + e.Value);

            /// <summary>
            /// Runs on the publisher's thread and keeps the sender, so the test can check that the
            /// broker hands the publisher through as the sender.
            /// </summary>
            [EventSubscription(EventTopics.File.Opened, HandlerStrategy.Publisher)]
            public void Early(object sender, EventArgs<string> e)
            {
                Sender = sender;
                Log.Add("early " + e.Value);
            }

            /// <summary>
            /// Same topic, but it takes EventArgs&lt;int&gt; while the event carries
            /// EventArgs&lt;string&gt;; the exact two-entry log shows it is never called.
            /// </summary>
            [EventSubscription(EventTopics.File.Opened)]
            public void WrongArgs(object sender, EventArgs<int> e) => Log.Add("wrong");

            /// <summary>
            /// Listens on the Opening topic, so "other" must not show up when Opened is raised.
            /// </summary>
            [EventSubscription(EventTopics.File.Opening)]
            public void OtherTopic(object sender, EventArgs e) => Log.Add("other");

        }

        /// <summary>A window's control subscribing on the user interface thread, as the layers and property windows do.</summary>
        class UiSubscriber : Control
        {
            /// <summary>
            /// Set by OnUi to the managed id of the thread the handler ran on; zero until then.
            /// </summary>
            public int Thread;

            [EventSubscription(EventTopics.File.Opened, HandlerStrategy.UserInterface)]
            public void OnUi(object sender, EventArgs<string> e) => Thread = System.Threading.Thread.CurrentThread.ManagedThreadId;
        }

        [Fact]
        public void PublishedEventReachesRegisteredSubscribersInOrderUntilUnregistered()
        {
            // Trace: raising "a" logs "early a" then "late a"; "b" and "c" are raised while one
            // side is unregistered, so the log must stay at two entries.
            var broker = new Broker();
            var publisher = new Publisher();
            var subscriber = new Subscriber();
            broker.Register(publisher);
            broker.Register(subscriber);
            publisher.Raise("a");
            Assert.Equal(new[] { "early a", "late a" }, subscriber.Log);
            Assert.Same(publisher, subscriber.Sender);

            // With the subscriber gone, "b" must be dropped. Registering it again and then
            // removing the publisher must also keep "c" from arriving.
            broker.Unregister(subscriber);
            publisher.Raise("b");
            broker.Register(subscriber);
            broker.Unregister(publisher);
            publisher.Raise("c");
            Assert.Equal(2, subscriber.Log.Count);
        }

        [Fact]
        public void UserInterfaceSubscriberRunsOnTheUiThread()
        {
            var broker = new Broker();
            var publisher = new Publisher();
            var subscriber = new UiSubscriber();
            broker.Register(publisher);
            Form form = null;
            int uiThread = 0;
            // Signalled from the form's Load handler once the control is on the form and
            // registered, so the test only raises the event after that.
            var ready = new ManualResetEventSlim();
            var ui = new Thread(() =>
            {
                form = new Form { ShowInTaskbar = false };
                // Registration happens inside Load, on the UI thread, after the control has joined
                // the form.
                form.Load += (s, e) =>
                {
                    uiThread = Thread.CurrentThread.ManagedThreadId;
                    form.Controls.Add(subscriber);
                    broker.Register(subscriber);
                    ready.Set();
                };
                Application.Run(form);
            });
            // Windows Forms needs a single-threaded apartment for the thread that runs the message
            // loop.
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            // Gives the UI thread up to 20 seconds to load the form; a timeout fails the test.
            Assert.True(ready.Wait(20000));
            // Raised from the test thread; the user-interface strategy must move the handler onto
            // the form's thread.
            publisher.Raise("x");
            // Close has to run on the form's own thread; once it does, Application.Run returns and
            // Join can finish.
            form.Invoke(new Action(form.Close));
            ui.Join();
            // The handler's thread must be the thread that loaded the form, and it must not be the
            // test thread.
            Assert.Equal(uiThread, subscriber.Thread);
            Assert.NotEqual(Thread.CurrentThread.ManagedThreadId, subscriber.Thread);
        }
    }
}
