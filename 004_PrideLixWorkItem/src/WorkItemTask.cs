namespace PrideLix.WorkItem
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// <c>WorkItem</c> object that supports executing a delegated method in a 
    /// <c>Task</c> object.<br />
    /// Supports C# 5 await/async
    /// </summary>
    public class WorkItemTask : WorkItemBase
    {
        private Task m_task;
        private CancellationTokenSource m_cts = new CancellationTokenSource();

        public WorkItemTask(string name = null)
            : base(name)
        {
        }

        public WorkItemTask(string name, Action<WorkItemEventArgs> item)
            : base(name)
        {
            this.Item = item;
        }

        /// <summary>
        /// Status property (maps directly to Task.Status or <c>TaskStatus.WaitingToRun</c> if Task is not yet created).
        /// </summary>
        public TaskStatus Status => this.m_task?.Status ?? TaskStatus.WaitingToRun;

        /// <summary>
        /// True only while the task is in the Running state, and false both before it starts and
        /// after it ends.
        /// </summary>
        public override bool IsStarted => this.m_task?.Status == TaskStatus.Running;

        public override string State => this.m_task == null ? string.Empty : this.m_task.Status.ToString();
        /// <summary>
        /// Reads only the token source, so this becomes true once Cancel has been called.
        /// </summary>
        public override bool CancelRequested => this.m_cts.IsCancellationRequested;
        public override bool IsCancelled => this.m_task != null && this.m_task.IsCanceled;

        public override IWorkItem Start()
        {
            // Passing the token means that cancelling before the task runs moves it straight to
            // Canceled. LongRunning hints that the task should get its own thread.
            this.m_task = new Task(x =>
            {
                var handler = this.Item;
                // The body receives the token. To end as Canceled it must throw through the token,
                // for example via ThrowIfCancelled. Returning normally counts as completion.
                handler?.Invoke(new WorkItemEventArgs(this, this.m_cts.Token));
            }, null, this.m_cts.Token, TaskCreationOptions.LongRunning);

            // cleanup the work item and raise the event
            this.m_task.ContinueWith(this.FinishContinuation);

            // start it...
            this.m_task.Start();
            return base.Start();
        }

        public override void Cancel()
        {
            this.m_cts.Cancel();
            base.Cancel();
        }

        /// <summary>
        /// Requires Start to have been called first. Task.Wait throws an AggregateException if the
        /// task faulted or was cancelled.
        /// </summary>
        public override void Wait(int milliseconds) => this.m_task.Wait(milliseconds);

        public void ThrowIfCancelled() => this.m_cts.Token.ThrowIfCancellationRequested();

        /// <summary>
        /// This is a continuation on the task - this does some clean up and hooks into the event system.
        /// </summary>
        /// <param name="task"></param>
        private void FinishContinuation(Task task)
        {
            // Exception holds the task's AggregateException, which wraps whatever the body threw.
            switch (task.Status)
            {
                case TaskStatus.RanToCompletion:
                    this.RaiseCompleted(new WorkItemCompletedEventArgs(this));
                    break;
                case TaskStatus.Faulted:
                    this.Exception = task.Exception;
                    this.RaiseError(new WorkItemErrorEventArgs(this, this.Exception));
                    break;
                case TaskStatus.Canceled:
                    this.RaiseCanceled(new WorkItemEventArgs(this));
                    break;
            }
            WorkItemManager.Instance.Remove(this);
        }

        /// <inheritdoc />
        protected override void Dispose(bool disposing)
        {
            // Task.Dispose throws unless the task has reached a final state, so dispose only after
            // the work has finished.
            base.Dispose(disposing);
            if (!disposing) return;
            this.m_task?.Dispose();
            this.m_task = null;
            this.m_cts?.Dispose();
            this.m_cts = null;
        }
    }
}
