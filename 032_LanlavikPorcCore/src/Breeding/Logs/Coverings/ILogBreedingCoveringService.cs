/*
 * Declares a WCF contract for the covering log. A first call builds the loaded view for a farm and
 * production unit as of a day the caller passes in. Later calls reload the same view type from a
 * filter.
 */
namespace Lanlavik.Porc.Core.Breeding.Logs.Coverings {
    using Lanlavik.Data;
    using Lanlavik.ServiceModel;

    using System;
    using System.ServiceModel;
    using Lanlavik.Porc.Core.Breeding.Filters;

    [ServiceContract]
    [StandardFaults]
    /// <summary>
    /// Service de gestion des journaux des couvertures
    /// </summary>
    public interface ILogBreedingCoveringService : IServiceBase {

        [OperationContract]
        BusinessResult<LogBreedingCoveringLoaded> LoadLogBreedingCoveringLoaded(Guid farmId, Guid productionUnitId, DateTime today);

        /// <summary>
        /// Returns the same loaded type as the initial call, so a client can refresh one view with
        /// either operation.
        /// </summary>
        [OperationContract]
        BusinessResult<LogBreedingCoveringLoaded> LoadLogBreedingCoverings(Guid farmId, FilterLogBreedingCovering filter);
    }
}
