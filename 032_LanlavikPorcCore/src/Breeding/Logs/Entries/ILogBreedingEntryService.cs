/*
 * Declares a WCF contract for the entry log. It gives an initial loaded view for a production unit
 * as of a caller-supplied day, then filtered loads that return a plain list of log entries.
 */
namespace Lanlavik.Porc.Core.Breeding.Logs.Entries {
    using Lanlavik.Data;
    using Lanlavik.ServiceModel;

    using System;
    using System.Collections.Generic;
    using System.ServiceModel;
    using Lanlavik.Porc.Core.Breeding.Filters;

    [ServiceContract]
    [StandardFaults]
    /// <summary>
    /// Service de gestion des journaux des entrées.
    /// </summary>
    public interface ILogBreedingEntryService : IServiceBase {

        [OperationContract]
        BusinessResult<LogBreedingEntryLoaded> LoadLogBreedingEntryLoaded(Guid productionUnitId, DateTime today);

        /// <summary>
        /// Takes no farm or production unit id, only the filter.
        /// </summary>
        [OperationContract]
        BusinessResult<List<LogBreedingEntry>> LoadLogBreedingEntries(FilterLogBreedingEntry filter);
    }
}
