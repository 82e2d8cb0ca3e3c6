using System;

using Lanlavik.Data;
using Lanlavik.Data.Maintenance;
using Lanlavik.Maintenance;
using Lanlavik.Progiciel;

namespace Lanlavik
{
    public class MaintenanceService : IMaintenanceService
    {
        /// <summary>
        /// Returns the planned or active Maintenance from planning
        /// </summary>
        public BusinessResult<MaintenancePlanning> GetActiveMaintenance()
        {
            // The query only returns Scheduled rows whose PlannedEnd is not yet past, so the value
            // is null when nothing is planned.
            var result = MaintenancePlanningAccessor.GetActiveMaintenance();

            // Perhaps the maintenance ended since web service exposed the maintenance
            if ((result.Value != null) && (result.Value.PlannedEnd <= DateTime.Now)) result.Value = null;

            return result;
        }

        /// <summary>
        /// Passes through to the accessor; ending a maintenance also moves its PlannedEnd to now.
        /// </summary>
        public BusinessResult UpdateMaintenanceState(Guid maintenancePlanningId, MaintenanceState state)
        {
            return MaintenancePlanningAccessor.UpdateMaintenanceState(maintenancePlanningId, state);
        }
    }
}
