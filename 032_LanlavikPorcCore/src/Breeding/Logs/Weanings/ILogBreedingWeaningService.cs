/*
 * Declares a WCF contract for the weaning log. It gives an initial loaded view for a production
 * unit and a caller-supplied day, then filtered loads that return a list of log weanings.
 */
namespace Lanlavik.Porc.Core.Breeding.Logs.Weanings {
    using Lanlavik.Data;
    using Lanlavik.ServiceModel;

    using System;
    using System.Collections.Generic;
    using System.ServiceModel;
    using Lanlavik.Porc.Core.Breeding.Filters;

    [ServiceContract]
    [StandardFaults]
    /// <summary>
    /// Service de gestion des journaux des sevrages.
    /// </summary>
    public interface ILogBreedingWeaningService : IServiceBase {

        [OperationContract]
        BusinessResult<LogBreedingWeaningLoaded> LoadLogBreedingWeaningLoaded(Guid productionUnitId, DateTime today);

        /// <summary>
        /// Takes no farm or production unit id, only the filter.
        /// </summary>
        [OperationContract]
        BusinessResult<List<LogBreedingWeaning>> LoadLogBreedingWeanings(FilterLogBreedingWeaning filter);
    }
}
