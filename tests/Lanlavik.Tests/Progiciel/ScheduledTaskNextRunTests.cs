/*
 * Calls TaskManagerService.ComputeNextExecutionDate on a ScheduledTaskSetting and reads back the
 * NextExecutionDate it sets. A weekly pattern yields the next allowed day at the time of day of
 * the begin date. A task with no frequency, or with no day ticked, gets null once its next date is
 * past, so it stops running.
 */
using System;
using Lanlavik.Data.Task;
using Lanlavik.Progiciel.Task;
using Xunit;

namespace Lanlavik.Tests.Progiciel
{
    /// <summary>
    /// The next run of a scheduled task, from its begin date and its frequency.
    /// </summary>
    public class ScheduledTaskNextRunTests
    {
        [Fact]
        public void AWeeklyTaskRunsNextOnItsFirstAllowedDayAtItsHour()
        {
            // Only tomorrow's weekday is ticked, converted to the DaysOfWeek flags by
            // TaskUtils.ConvertDayOfWeek.
            DateTime tomorrow = DateTime.Today.AddDays(1);
            // The begin date lies 20 days back at 06:30, so the result must take its time of day
            // from the begin date: tomorrow at 06:30.
            var task = new ScheduledTaskSetting
            {
                BeginDate = DateTime.Today.AddDays(-20).AddHours(6.5),
                DaysOfWeek = (DaysOfWeek)TaskUtils.ConvertDayOfWeek(tomorrow.DayOfWeek),
            };

            TaskManagerService.ComputeNextExecutionDate(task);

            Assert.Equal(tomorrow.AddHours(6.5), task.NextExecutionDate);
        }

        [Fact]
        public void ATaskWithoutFrequencyDoesNotRunAgainOnceItsDateIsPast()
        {
            // No days of week are set, the begin date is a day back and the next run an hour back.
            var task = new ScheduledTaskSetting { BeginDate = DateTime.Now.AddDays(-1), NextExecutionDate = DateTime.Now.AddHours(-1) };

            TaskManagerService.ComputeNextExecutionDate(task);

            Assert.Null(task.NextExecutionDate);
        }

        [Fact]
        public void ATaskWithNoDayTickedDoesNotRunAgainOnceItsDateIsPast()
        {
            // Same dates, with DaysOfWeek explicitly None: no day ticked behaves like no
            // frequency.
            var task = new ScheduledTaskSetting { BeginDate = DateTime.Now.AddDays(-1), NextExecutionDate = DateTime.Now.AddHours(-1), DaysOfWeek = DaysOfWeek.None };

            TaskManagerService.ComputeNextExecutionDate(task);

            Assert.Null(task.NextExecutionDate);
        }
    }
}
