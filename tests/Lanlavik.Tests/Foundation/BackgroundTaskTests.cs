/*
 * Checks that a background task runs again after one of its runs throws: the task throws on its
 * first run and sets an event on its second, and the test waits for that event.
 */
using System;
using System.Threading;
using Lanlavik.BackgroundTask;
using Xunit;

namespace Lanlavik.Tests.Foundation
{
    public class BackgroundTaskTests
    {
        [Fact]
        public void TaskRunsAgainAfterARunThatThrows()
        {
            var task = new FailingOnceTask();
            task.Start();
            try
            {
                // Five seconds is many times the 10 ms passed to the base constructor; false here
                // means no run followed the one that threw.
                Assert.True(task.SecondRun.WaitOne(5000));
            }
            finally
            {
                task.Stop();
            }
        }

        private sealed class FailingOnceTask : BackgroundTaskBase
        {
            public readonly ManualResetEvent SecondRun = new ManualResetEvent(false);
            private int _runs;

            public FailingOnceTask()
                : base(TimeSpan.FromMilliseconds(10))
            {
            }

            protected override void ExecuteInternalAsync()
            {
                // Interlocked keeps the count exact if runs happen on different threads, and only
                // the first run, at value 1, throws.
                if (Interlocked.Increment(ref _runs) == 1)
                {
                    throw new InvalidOperationException("first run");
                }
                SecondRun.Set();
            }
        }
    }
}
