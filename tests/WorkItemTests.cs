/*
 * xUnit tests of the WorkItemTask lifecycle: a body that returns must let Done read the state it
 * stored and then raise Completed, and a body that throws must raise Error instead. Each test
 * attaches its handlers before Start, then blocks on a ManualResetEventSlim that a handler sets.
 */
namespace TalsaTor.Tests
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using PrideLix.WorkItem;
    using Xunit;

    public class WorkItemTests
    {
        // Items are created on a pool thread, as FileManager creates its thinning item while drawing.
        private static WorkItemTask Create(Action<WorkItemEventArgs> body) =>
            Task.Run(() => new WorkItemTask("Test", body)).Result;

        [Fact]
        public void TaskRunsToCompletion_DoneSeesResult_ThenCompleted()
        {
            // As GoToUserLocation: the body stores a result that Done reads once the body ends.
            string info = null, seenByDone = null;
            WorkItemCompletedEventArgs args = null;
            // Signalled from the final event handler, so the test thread can wait for events
            // raised on another thread.
            var finished = new ManualResetEventSlim();
            var item = Create(t => info = "location");
            item.Done = t => seenByDone = info;
            item.Completed += (s, e) => { args = e; finished.Set(); };
            item.Start();

            // Wait returns false after 5000 ms with no signal, failing the test instead of hanging
            // it.
            Assert.True(finished.Wait(5000));
            Assert.Equal("location", seenByDone);
            Assert.Same(item, args.WorkItem);
            Assert.True(item.IsCompleted);
        }

        [Fact]
        public void FailingTask_RaisesErrorWithException_NotCompleted()
        {
            var completed = false;
            WorkItemErrorEventArgs args = null;
            var finished = new ManualResetEventSlim();
            var item = Create(t => throw new InvalidOperationException("boom"));
            item.Completed += (s, e) => completed = true;
            item.Error += (s, e) => { args = e; finished.Set(); };
            item.Start();

            Assert.True(finished.Wait(5000));
            Assert.False(completed);
            Assert.True(item.IsFaulted);
            // The cast demands an AggregateException, and its InnerException must be the thrown
            // exception.
            Assert.IsType<InvalidOperationException>(((AggregateException)args.Exception).InnerException);
        }
    }
}
