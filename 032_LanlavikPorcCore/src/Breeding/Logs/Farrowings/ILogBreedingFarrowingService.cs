/*
 * Declares a WCF contract for the farrowing log. An initial load for a production unit and a
 * caller-supplied day returns the loaded view. Filtered calls return only a list of log
 * farrowings.
 */
namespace Lanlavik.Porc.Core.Breeding.Logs.Farrowings {
    using Lanlavik.Data;
    using Lanlavik.ServiceModel;

    using System;
    using System.Collections.Generic;
    using System.ServiceModel;
    using Lanlavik.Porc.Core.Breeding.Filters;

    [ServiceContract]
    [StandardFaults]
    /// <summary>
    /// Service de gestion des journaux des mises bas.
    /// </summary>
    public interface ILogBreedingFarrowingService : IServiceBase {

        [OperationContract]
        BusinessResult<LogBreedingFarrowingLoaded> LoadLogBreedingFarrowingLoaded(Guid productionUnitId, DateTime today);

        /// <summary>
        /// Takes no farm or production unit id, only the filter.
        /// </summary>
        [OperationContract]
        BusinessResult<List<LogBreedingFarrowing>> LoadLogBreedingFarrowings(FilterLogBreedingFarrowing filter);
    }
}
