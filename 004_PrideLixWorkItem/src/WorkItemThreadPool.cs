namespace PrideLix.WorkItem
{
    using System;
    using System.ComponentModel;
    using System.Threading;

    /// <summary>
    /// Custom <c>WorkItem</c> implementation which uses a <c>ThreadPool</c> thread. May be faster to
    /// get started but requires more management.
    /// </summary>
    /// <remarks>
    /// I think it makes more sense to use <c>WorkItemTask</c> as it's easier to implement,
    /// however this is still valid and here for reference.
    /// </remarks>
    public class WorkItemThreadPool : WorkItemBase
    {
        private AsyncOperation m_operation;
        private ManualResetEvent m_waitEvent;

        public WorkItemThreadPool(string name)
            : base(name)
        {
        }

        /// <summary>
        /// The async operation captures the synchronization context of the thread that calls Start,
        /// and FinishTask is later posted there.
        /// </summary>
        public override IWorkItem Start()
        {
            base.Start();

            // create an async operation that will be used to transfer back
            // to the correct thread when it's done.
            this.m_operation = AsyncOperationManager.CreateOperation(null);
            this.m_waitEvent = new ManualResetEvent(false);

            // queue the item up on the threadpool
            ThreadPool.QueueUserWorkItem(o => this.DoWork());
            return this;
        }

        /// <summary>
        /// This is running on the worker thread (from the Threadpool)
        /// </summary>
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

            this.PostCompleted();
            // Done runs here on the pool thread, independently of the FinishTask that was posted.
            this.Done?.Invoke(this);
        }

        private void PostCompleted()
        {
            // Waiters are released before the completion events run on the posted context.
            this.m_waitEvent.Set();
            // don't send the completed message if the work item failed or was 
            // cancelled.
            if (!this.IsFaulted && !this.IsCancelled)
                this.IsCompleted = true;
            // Finishes the operation, so it can be posted only once per Start.
            this.m_operation.PostOperationCompleted(o => this.FinishTask(), null);
        }

        /// <summary>
        /// Passing -1 waits indefinitely.
        /// </summary>
        public override void Wait(int milliseconds) => this.m_waitEvent.WaitOne(milliseconds);

        public override string State => this.m_operation.UserSuppliedState?.ToString();
    }
}
