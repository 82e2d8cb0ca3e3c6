/*
 * Creates and maintains a maintenance planning entry tied to a scheduled task setting.
 * AddMaintenanceTask builds a MaintenancePlanning from the setting's next execution date, then
 * stores the setting-to-planning link through a stored procedure. GetAssociatedMaintenanceId reads
 * that link back. UpdateAssociatedMaintenancePlanning uses the link to move the planned window to
 * a new execution date. Each method gathers errors in a BusinessResult and completes its data
 * session only when that result is still successful.
 */
using Lanlavik.Data;
using Lanlavik.Data.Maintenance;
using Lanlavik.Data.SqlClient;
using Lanlavik.Data.Task;
using Lanlavik.Progiciel.Data;
using System;

namespace Lanlavik.Progiciel.Task
{
    internal static class TaskManagerForMaintenanceAccessor
    {
        /// <summary>
        /// Writes one link row joining domain, task, scheduled task setting and maintenance
        /// planning ids through a stored procedure; no rows are read back.
        /// </summary>
        internal static BusinessResult AddAssociatedMaintenance(int domainId, Guid taskId, Guid scheduledTaskSettingId, Guid maintenanceId)
        {
            BusinessResult businessResult = new BusinessResult();
            using (var session = new DataAccessInternalSession(businessResult))
            {
                using (var cmd = session.CreateStoredProcCommand("[IP].[PSScheduledTaskMaintenanceMAJ]"))
                {
                    cmd.SetParam("@eDomainId", domainId);
                    cmd.SetParam("@eTaskId", taskId);
                    cmd.SetParam("@eScheduledTaskSettingId", scheduledTaskSettingId);
                    cmd.SetParam("@eMaintenancePlanningId", maintenanceId);

                    // The reader-style result of ExecuteNonQuery is disposed at once because
                    // nothing from it is used.
                    using (cmd.ExecuteNonQuery())
                    {
                    }
                }

                // On failure the session is disposed without Complete being called.
                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }
            return businessResult;
        }

        /// <summary>
        /// Value stays null when no link row exists, so callers must test for null before using it.
        /// </summary>
        internal static BusinessResult<Guid?> GetAssociatedMaintenanceId(Guid scheduledTaskSettingId)
        {
            var maintenancePlanningGuid = new BusinessResult<Guid?>();

            using (var session = new DataAccessInternalSession(maintenancePlanningGuid))
            {
                string proc = @"
                --Récupération de la tache enfant d'une ScheduledTask
                SELECT IP.ScheduledTaskMaintenance.MaintenancePlanningId as MaintenancePlanningId
                FROM IP.ScheduledTaskMaintenance 
                WHERE IP.ScheduledTaskMaintenance.ScheduledTaskSettingId = @eScheduledTaskSettingId
                ";

                using (DataAccessCommand cmd = session.CreateSqlCommand(proc))
                {
                    cmd.SetParam("@eScheduledTaskSettingId", scheduledTaskSettingId);

                    using (DataAccessReaderResult dar = cmd.ExecuteReader())
                    {
                        // Only the first matching row is read; any further rows for the same
                        // setting are ignored.
                        if (dar.Read())
                        {
                            // A NULL column yields a null Guid? rather than Guid.Empty.
                            maintenancePlanningGuid.Value = dar.GetNullableValue<Guid>("MaintenancePlanningId");
                        }
                    }
                }

                if (maintenancePlanningGuid.IsSuccess)
                {
                    session.Complete();
                }
            }

            return maintenancePlanningGuid;
        }

        internal static BusinessResult AddMaintenanceTask(ScheduledTaskSetting scheduledTask)
        {
            BusinessResult businessResult = new BusinessResult();

            using (var session = new DataAccessInternalSession(businessResult))
            {
                //1. Création de la tâche associée
                var createResult = CreateMaintenanceScheduledTask(scheduledTask);
                // Errors from creation are merged first, so a missing next execution date stops
                // the method before any link is written.
                businessResult.Merge(createResult);

                //2. Relation entre les différents objets
                if (businessResult.IsSuccess)
                {
                    // createResult.Value holds the new planning Id, which is set only when the
                    // insert succeeded, and this branch runs only in that case.
                    businessResult.Merge(AddAssociatedMaintenance(scheduledTask.DomainId, scheduledTask.TaskId, scheduledTask.Id, createResult.Value));
                }

                if (businessResult.IsSuccess)
                {
                    session.Complete();
                }
            }

            return businessResult;
        }

        /// <summary>
        /// Example: a NextExecutionDate of 10:00 gives PlannedBegin 10:00, PlannedEnd 13:00 and
        /// PlannedDuration 1, typed Automatic and InProgress.
        /// </summary>
        private static BusinessResult<Guid> CreateMaintenanceScheduledTask(ScheduledTaskSetting scheduledTask)
        {
            var businessResult = new BusinessResult<Guid>();

            var newMaintenanceScheduledTask = new MaintenancePlanning
            {
                Id = Guid.NewGuid()
            };

            if (scheduledTask.NextExecutionDate != null)
            {
                newMaintenanceScheduledTask.PlannedBegin = scheduledTask.NextExecutionDate.Value;
                newMaintenanceScheduledTask.PlannedDuration = 1;
                newMaintenanceScheduledTask.PlannedEnd = newMaintenanceScheduledTask.PlannedBegin.AddHours(3); // 1+2 (+2 : reprise de la valeur indiqué par le PM)
                newMaintenanceScheduledTask.Type = MaintenanceType.Automatic;
                newMaintenanceScheduledTask.State = MaintenanceState.InProgress;
                businessResult.Merge(Lanlavik.Maintenance.MaintenancePlanningAccessor.InsertMaintenancePlanning(null, newMaintenanceScheduledTask));
            }
            else
            {
                // Without a next execution date nothing is inserted and the result carries this
                // error instead.
                businessResult.AddError(FrameworkBusinessErrorKinds.TaskRef.MaintenancePlannigImpossibleError, Lanlavik.Data.Internal.ResourceTypes.BusinessErrorKind, "TaskManager.Errors.MaintenancePlannigImpossibleError");
            }

            // On failure Value keeps its default, Guid.Empty, so callers must check IsSuccess
            // rather than the value.
            if (businessResult.IsSuccess)
            {
                businessResult.Value = newMaintenanceScheduledTask.Id;
            }

            return businessResult;
        }

        internal static BusinessResult UpdateAssociatedMaintenancePlanning(ScheduledTaskSetting scheduledTask)
        {
            Lanlavik.Requires.NotNull(scheduledTask, "scheduledTask");

            var businessResult = new BusinessResult();

            // A missing next date is reported as an error before any database lookup is made.
            if (scheduledTask.NextExecutionDate == null)
            {
                businessResult.AddError(FrameworkBusinessErrorKinds.TaskRef.MaintenancePlannigImpossibleError, Lanlavik.Data.Internal.ResourceTypes.BusinessErrorKind, "TaskManager.Errors.MaintenancePlannigImpossibleError");
            }
            else
            {
                var maintenanceId = GetAssociatedMaintenanceId(scheduledTask.Id);
                businessResult.Merge(maintenanceId);

                if (businessResult.IsSuccess)
                {
                    // A missing link or an empty Guid is treated as "no maintenance attached":
                    // nothing is updated and the result stays successful.
                    if (maintenanceId.Value != null && !(maintenanceId.Value.Value).IsEqual(Guid.Empty))
                    {
                        var maintenance = Lanlavik.Maintenance.MaintenancePlanningAccessor.GetMaintenancePlanningById(null, maintenanceId.Value.Value);
                        businessResult.Merge(maintenance);

                        if (businessResult.IsSuccess)
                        {
                            var maintenancePlanning = maintenance.Value;

                            // Example: a new date of 14:00 moves the window to 14:00 through
                            // 17:00, and PlannedDuration keeps its stored value.
                            maintenancePlanning.PlannedBegin = scheduledTask.NextExecutionDate.Value;
                            // The end is recomputed from the new begin with the same three-hour
                            // span used at creation, so the window stays consistent with
                            // AddMaintenanceTask.
                            maintenancePlanning.PlannedEnd = maintenancePlanning.PlannedBegin.AddHours(3);

                            businessResult.Merge(Lanlavik.Maintenance.MaintenancePlanningAccessor.UpdateMaintenancePlanning(null, maintenancePlanning));
                        }
                    }
                }
            }

            return businessResult;
        }


    }
}
