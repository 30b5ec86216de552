using System;

namespace PrideLix.EventBroker
{
    /// <summary>
    /// Where and how a subscriber method is called when its topic fires.
    /// </summary>
    [Flags]
    public enum HandlerStrategy
    {
        /// <summary>On the publishing thread, before the publisher continues.</summary>
        Publisher = 0,
        /// <summary>On the publishing thread, before the publisher continues.</summary>
        Synchronous = 1,
        /// <summary>Same as <see cref="Synchronous"/>.</summary>
        Sync = Synchronous,
        /// <summary>On the user interface thread; the publisher waits.</summary>
        UserInterface = 2,
        /// <summary>Same as <see cref="UserInterface"/>.</summary>
        MainThread = UserInterface,
        /// <summary>Queued, the publisher does not wait: on the thread pool, or posted to the
        /// user interface thread when combined with <see cref="UserInterface"/>.</summary>
        Asynchronous = 4,
        /// <summary>Posted to the user interface thread; the publisher does not wait.</summary>
        UserInterfaceAsync = UserInterface | Asynchronous,
        /// <summary>Same as <see cref="UserInterfaceAsync"/>.</summary>
        MainThreadAsync = UserInterfaceAsync,
        /// <summary>On a thread pool thread; the publisher does not wait.</summary>
        Background = 8,
        /// <summary>A subscriber in the application shell: on the user interface thread; the
        /// publisher waits.</summary>
        FarApplication = 16,
        /// <summary>On the publishing thread, like <see cref="Publisher"/>.</summary>
        IgnoreChildren = 32,
    }
}
