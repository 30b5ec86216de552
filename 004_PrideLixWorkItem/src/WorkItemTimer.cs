/*
 * Runs the Item delegate on each tick of a threading timer. The timer is created stopped, Start
 * arms it with the same due time and period, and Cancel disarms it and finishes the item. An
 * exception in a tick is stored, reported as an error, and ends the timer through Cancel.
 */
namespace PrideLix.WorkItem
{
    using System;
    using System.Threading;

    /// <summary>
    /// Custom <c>WorkItem</c> implementation which runs on the Timer object.
    /// </summary>
    /// <remarks>
    /// The <c>Timer.Item</c> method to be called can be changed but the <c>Interval</c> cannot.
    /// </remarks>
    public class WorkItemTimer : WorkItemBase
    {
        Timer m_timer;
        readonly int m_interval = -1;
        public WorkItemTimer(string name = null, int interval = 0, Action<WorkItemEventArgs> item = null)
            : base(name)
        {
            this.m_timer = new Timer(this.TimerProc);
            this.m_interval = interval;
            // Item is required even though its parameter defaults to null; passing none throws
            // here.
            this.Item = item ?? throw new ArgumentNullException(nameof(item));
        }
        public override IWorkItem Start()
        {
            base.Start();
            // With an interval of 500, the first tick comes after 500 ms and then every 500 ms.
            // The default of 0 fires once immediately, because a zero period disables repeating.
            this.m_timer.Change(this.m_interval, this.m_interval);
            return this;
        }

        public override void Cancel()
        {
            base.Cancel();
            // -1 is Timeout.Infinite, so no further ticks are scheduled before FinishTask removes
            // the item from the manager.
            this.m_timer.Change(-1, -1);
            this.FinishTask();
        }

        private void TimerProc(object state)
        {
            try
            {
                this.Item(new WorkItemEventArgs(this));
            }
            catch (Exception ex)
            {
                this.Exception = ex;
                RaiseError(new WorkItemErrorEventArgs(this, ex));
                Cancel();
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (!disposing) return;
            this.m_timer?.Dispose();
            this.m_timer = null;
        }
    }
}
