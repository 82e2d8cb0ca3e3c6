using System;
using Lanlavik.Data;
using Lanlavik.Data.Task;
using Lanlavik.Progiciel.Data;
using Lanlavik.Progiciel.Task;
using Xunit;

namespace Lanlavik.Tests.Progiciel
{
    /// <summary>
    /// The maintenance slot a scheduled task reserves is anchored on its next run: without one, none is planned.
    /// </summary>
    public class MaintenanceTaskTests
    {
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void ScheduledTaskWithoutNextRunGetsNoMaintenanceSlot(bool adding)
        {
            var scheduledTask = new ScheduledTaskSetting { Id = Guid.NewGuid(), TaskId = Guid.NewGuid(), DomainId = 3, NextExecutionDate = null };

            BusinessResult br = adding
                ? TaskManagerForMaintenanceAccessor.AddMaintenanceTask(scheduledTask)
                : TaskManagerForMaintenanceAccessor.UpdateAssociatedMaintenancePlanning(scheduledTask);

            Assert.False(br.IsSuccess);
            Assert.Equal(FrameworkBusinessErrorKinds.TaskRef.MaintenancePlannigImpossibleError, Assert.Single(br.AllErrors()).ErrorKind);
        }
    }
}
