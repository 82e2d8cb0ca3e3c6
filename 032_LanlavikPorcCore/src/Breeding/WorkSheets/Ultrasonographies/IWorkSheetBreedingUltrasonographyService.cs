/*
 * Declares a WCF service contract with a single operation that returns one page of ultrasonography
 * worksheet rows for a farm and production unit, wrapped in a PaginatedBusinessResult.
 */
using Lanlavik.Data;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.ServiceModel;
using System;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Ultrasonographies
{
    [StandardFaults]
    [ServiceContract]
    public interface IWorkSheetBreedingUltrasonographyService : IServiceBase
    {
        /// <summary>
        /// Unlike the weaning worksheet contract, this operation also takes a farmId alongside the
        /// production unit id.
        /// </summary>
        [OperationContract]
        PaginatedBusinessResult<Guid?, List<WorkSheetBreedingUltrasonography>> LoadWorkSheetBreedingUltrasonographyPaginated(
                                                                                    int specificationId, Guid farmId,
                                                                                    Guid productionUnitId, Guid? firstBreederId,
                                                                                    int nbRecord, DateTime today);
    }
}
