using Lanlavik.Data;
using Lanlavik.Data.Maintenance;
using Lanlavik.ServiceModel;
using System;
using System.Diagnostics.CodeAnalysis;
using System.ServiceModel;

namespace Lanlavik.Progiciel
{
    /// <summary>
    /// Unlike ISqlManagementService, this contract does not derive from IServiceBase.
    /// GetActiveMaintenance can carry null when no maintenance is active. Pass its identifier to
    /// UpdateMaintenanceState.
    /// </summary>
    [ServiceContract()]
    [StandardFaults]
    public interface IMaintenanceService
    {
        /// <summary>
        /// Récupère la maintenance active
        /// </summary>
        /// <returns>Maintenance active ou null</returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
        [OperationContract()]
        BusinessResult<MaintenancePlanning> GetActiveMaintenance();

        /// <summary>
        /// Met à jour la maintenance
        /// </summary>
        /// <param name="maintenancePlanningId">Identifiant de la maintenance active</param>
        /// <param name="state">Etat à appliquer</param>
        [OperationContract()]
        BusinessResult UpdateMaintenanceState(Guid maintenancePlanningId, MaintenanceState state);
    }
}
