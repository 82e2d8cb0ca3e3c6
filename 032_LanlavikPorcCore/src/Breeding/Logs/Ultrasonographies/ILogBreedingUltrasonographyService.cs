/*
 * Declares a WCF contract for the ultrasonography log. A first call loads the view for a farm and
 * production unit as of a caller-supplied day. A filtered call reloads it for the farm.
 */
namespace Lanlavik.Porc.Core.Breeding.Logs.Ultrasonographies {
    using Lanlavik.Data;
    using Lanlavik.ServiceModel;

    using System;
    using System.ServiceModel;
    using Lanlavik.Porc.Core.Breeding.Filters;

    [ServiceContract]
    [StandardFaults]
    /// <summary>
    /// Service de gestion des journaux des échographies.
    /// </summary>
    public interface ILogBreedingUltrasonographyService : IServiceBase {

        [OperationContract]
        BusinessResult<LogBreedingUltrasonographyLoaded> LoadLogBreedingUltrasonographyLoaded(Guid farmId, Guid productionUnitId, DateTime today);

        /// <summary>
        /// Returns the same loaded type as the initial call, not a bare list like the entry or
        /// weaning logs.
        /// </summary>
        [OperationContract]
        BusinessResult<LogBreedingUltrasonographyLoaded> LoadLogBreedingUltrasonographies(Guid farmId, FilterLogBreedingUltrasonography filter);
    }
}
