using System;
using Lanlavik.Data.Task;
using Lanlavik.Diagnostics;
using Lanlavik.Progiciel.Task;
using Xunit;

namespace Lanlavik.Tests.Progiciel
{
    /// <summary>
    /// The task launcher's poll of the task queue when the application server cannot be reached.
    /// </summary>
    public class TaskLauncherManagerTests
    {
        [Fact]
        public void UnreachableQueueGivesNoTaskAndKeepsTracing()
        {
            var parameters = new GetQueueTasksToExecuteParameters { OwnerId = Guid.NewGuid(), AuthorizeCount = 2 };

            Assert.Empty(TaskLauncherManager.ExecuteQueueTasks(parameters));
            Assert.Empty(TaskLauncherManager.ExecuteQueueTasks(parameters));
            Assert.True(Trace.IsEnabled);
        }
    }
}
