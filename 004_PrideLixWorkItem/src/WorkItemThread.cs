/*
 * Runs the Item delegate on a dedicated thread and exposes its end as a Task backed by a
 * TaskCompletionSource. DoWork captures any exception instead of letting it escape the thread,
 * then completes the source, so the task ends normally either way. A continuation then calls
 * FinishTask, which picks cancelled, faulted or completed from the item's flags and removes the
 * item from the manager.
 */
namespace PrideLix.WorkItem
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// Custom <c>WorkItem</c> which uses the <c>Thread</c> object to yield a result to the
    /// UI thread.
    /// </summary>
    public class WorkItemThread : WorkItemBase
    {
        public WorkItemThread(string name)
            : base(name)
        {
        }

        /// <summary>
        /// Get a flag that indicates if the enumeration has been started.
        /// </summary>
        public override bool IsStarted
        {
            get => this.Task != null && this.Task.Status == TaskStatus.Running;
            protected set => base.IsStarted = value;
        }

        public TaskStatus Status => this.Task.Status;

        /// <summary>
        /// Underlying <c>Task</c> object.
        /// </summary>
        Task Task { get; set; }

        public override IWorkItem Start()
        {
            base.Start();
            this.Task = this.CreateTask();
            // GetTaskScheduler returns the UI scheduler when called on a thread with a
            // synchronization context. When Start is called from the UI thread, the events raised
            // by FinishTask therefore reach handlers on that thread.
            this.Task.ContinueWith(t => this.FinishTask(), WorkItemManager.Instance.GetTaskScheduler())
                .ContinueWith(t => { this.Done?.Invoke(this); }, WorkItemManager.Instance.GetTaskScheduler());
            return this;
        }

        public override string State => this.Task.Status.ToString();

        private Task CreateTask()
        {
            // spin a new thread...
            this.m_completionSource = new TaskCompletionSource<string>();
            // The completion source was assigned above, before this thread starts, so DoWork
            // always finds it set.
            var thread = new Thread(DoWork);
            this.Task = this.m_completionSource.Task;
            thread.Start();
            return this.Task;
        }

        private void DoWork()
        {
            try
            {
                this.Item(new WorkItemEventArgs(this));
            }
            catch (Exception ex)
            {
                this.Exception = ex;
            }
            // Reached whether or not Item threw, so the continuation runs in both cases. A failure
            // shows only through Exception.
            this.m_completionSource.SetResult("Done");
        }

        public override void Wait(int milliseconds) => this.Task.Wait(milliseconds);

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (!disposing) return;
            if (this.Task == null) return;
            this.Task.Dispose();
            this.Task = null;
        }

        TaskCompletionSource<string> m_completionSource;
    }
}
