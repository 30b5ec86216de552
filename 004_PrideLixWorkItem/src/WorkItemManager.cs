namespace PrideLix.WorkItem
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    /// <summary>
    /// This class should be a singleton that maintains a list of all <c>IWorkItem</c> objects.
    /// This is an application level object.
    /// </summary>
    public class WorkItemManager
    {

        private static WorkItemManager s_instance;

        public List<IWorkItem> Items { get; } = new List<IWorkItem>();

        /// <summary>
        /// The UI thread's scheduler when Instance is first used there, otherwise the default one.
        /// </summary>
        internal TaskScheduler m_ts = System.Threading.SynchronizationContext.Current == null ? TaskScheduler.Default : TaskScheduler.FromCurrentSynchronizationContext();

        public WorkItemManager()
        {
        }

        /// <summary>
        /// Prefers the calling thread's context and falls back to the scheduler captured at
        /// construction when the caller is a worker thread.
        /// </summary>
        internal TaskScheduler GetTaskScheduler()
        {
            try
            {
                // this should only work if we are on a UI thread
                return TaskScheduler.FromCurrentSynchronizationContext();
            }
            catch
            {
                return this.m_ts;
            }
        }
        /// <summary>
        /// Gets the single instance of this class.
        /// </summary>
        public static WorkItemManager Instance => s_instance ?? (s_instance = new WorkItemManager());

        /// <summary>
        /// Get the number of items currently in the manager.
        /// </summary>
        public int Count => this.Items.Count;

        #region events

        public event EventHandler<WorkItemEventArgs> WorkItemAdded;
        public event EventHandler<WorkItemEventArgs> WorkItemRemoved;

        protected void OnWorkItemAdded(IWorkItem item)
        {
            this.WorkItemAdded?.Invoke(this, new WorkItemEventArgs(item));
        }

        protected void OnWorkItemRemoved(IWorkItem item)
        {
            this.WorkItemRemoved?.Invoke(this, new WorkItemEventArgs(item));
        }

        #endregion

        /// <summary>
        /// Add a work item to the queue.
        /// </summary>
        /// <param name="item">
        /// The item.
        /// </param>
        public void Add(IWorkItem item)
        {
            // The event fires on the calling thread after insertion, so Count already includes the
            // new item.
            this.Items.Add(item);
            this.OnWorkItemAdded(item);
        }

        /// <summary>
        /// Remove a work item from the queue.
        /// </summary>
        /// <param name="item">
        /// The item.
        /// </param>
        public bool Remove(IWorkItem item)
        {
            try
            {
                // An item that is not in the list returns false and raises no event, so repeated
                // removals notify only once.
                var result = this.Items.Remove(item);
                if (result)
                    this.OnWorkItemRemoved(item);
                return result;
            }
            catch
            {
                return false;
            }
        }
    }
}
