/*
 * Declares a WCF contract for the output log. It offers an initial load keyed by production unit,
 * user and day, filtered reloads, and a call that stores the user's chosen chart type.
 */
namespace Lanlavik.Porc.Core.Breeding.Logs.Outputs {
    using Lanlavik.Data;
    using Lanlavik.ServiceModel;

    using System;
    using System.Collections.Generic;
    using System.ServiceModel;
    using Lanlavik.Porc.Core.Breeding.Filters;

    [ServiceContract]
    [StandardFaults]
    /// <summary>
    /// Service de gestion des journaux des sorties.
    /// </summary>
    public interface ILogBreedingOutputService : IServiceBase {

        /// <summary>
        /// Unlike the other log loads, this one also takes a user id, alongside the per-user chart
        /// type saved below.
        /// </summary>
        [OperationContract]
        BusinessResult<LogBreedingOutputLoaded> LoadLogBreedingOutputLoaded(Guid productionUnitId, Guid userId, DateTime today);

        [OperationContract]
        BusinessResult<List<LogBreedingOutput>> LoadLogBreedingOutputs(FilterLogBreedingOutput filter);

        /// <summary>
        /// Marked one-way, so the client gets no reply and the call returns at once. A failed save
        /// is therefore never reported back to the caller.
        /// </summary>
        [OperationContract(IsOneWay = true)]
        void SaveDefaultValue(Guid userId, LogBreedingOuputChartType chartType);
    }
}
