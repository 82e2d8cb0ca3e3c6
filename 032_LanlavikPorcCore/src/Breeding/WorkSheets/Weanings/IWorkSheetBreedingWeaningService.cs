/*
 * Declares a WCF service contract with one operation that returns a page of weaning worksheet rows
 * for a production unit, wrapped in a PaginatedBusinessResult.
 */
using Lanlavik.Data;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.ServiceModel;
using System;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Weanings
{
    [StandardFaults]
    [ServiceContract]
    public interface IWorkSheetBreedingWeaningService : IServiceBase
    {
        /// <summary>
        /// It has the same paging parameters as the ultrasonography worksheet, but there is no
        /// farmId, so only productionUnitId sets the scope.
        /// </summary>
        [OperationContract]
        PaginatedBusinessResult<Guid?, List<WorkSheetBreedingWeaning>> LoadWorkSheetBreedingWeaningPaginated(
                                                                                    int specificationId,
                                                                                    Guid productionUnitId, Guid? firstBreederId,
                                                                                    int nbRecord, DateTime today);
    }
}
