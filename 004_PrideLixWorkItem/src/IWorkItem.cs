/*
 * Declares the contract for a cancellable unit of work that is started, waited on and observed
 * through completion, cancellation, error and progress events, plus the delegate types those
 * events use.
 */
using System;

namespace PrideLix.WorkItem
{
    public interface IWorkItem : IDisposable
    {
        string Name { get; }
        Exception Exception { get; set; }
        bool IsStarted { get; }
        bool IsCompleted { get; }
        bool IsCancelled { get; }
        bool IsFaulted { get; }
        bool CancelRequested { get; }
        bool HasProgress { get; set; }
        string State { get; }
        string Type { get; }
        object Tag { get; set; }

        event EventHandler<WorkItemCompletedEventArgs> Completed;
        event EventHandler<WorkItemEventArgs> Cancelled;
        event EventHandler<WorkItemErrorEventArgs> Error;
        event WorkItemProgress Progress;
        /// <summary>
        /// Returns an IWorkItem, so calls can be chained, for example item.Start().Wait(1000).
        /// </summary>
        IWorkItem Start();
        void Cancel();
        void Wait(int milliseconds);
        bool ReportProgress(double progress, string message, object state = null);
        bool IncrementProgress(int inc = 1, string message = "");
    }

    public delegate void WorkItemCompletedEventHandler(object sender, WorkItemCompletedEventArgs e);
    public delegate void WorkItemEventHandler(object sender, WorkItemEventArgs e);

    /// <summary>
    /// A progress handler returns a bool to whoever raised the event.
    /// </summary>
    public delegate bool WorkItemProgress(double progress, string message, object data);
}
