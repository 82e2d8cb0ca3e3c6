using System;
using System.Collections.Generic;
using System.ServiceModel.Web;
using Lanlavik.Data;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Common;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Gilts
{
    /// <summary>
    /// Interface service porcine work sheet gilts
    /// </summary>
    public class WorkSheetGiltService : ServiceBase, IWorkSheetGiltService
    {
        /// <summary>
        /// Load porcine work sheet gilts for denominated production unit (paginated)
        /// </summary>
        /// <param name="productionUnitId">Production unit id</param>
        /// <param name="firstBreederId">Foreing key of last breeder loaded</param>
        /// <param name="nbRecord">Max records count</param>
        /// <returns>Porcine work sheet gilts</returns>
        public PaginatedBusinessResult<Guid?, List<WorkSheetGilt>> LoadWorkSheetGiltPaginated(Guid productionUnitId, Guid? firstBreederId, int nbRecord)
        {
            var result = new PaginatedBusinessResult<Guid?, List<WorkSheetGilt>>();
            // The domain comes from the current service context, never from the caller. The DAL
            // parameters are in a different order from this method's parameters.
            var giltsResult = WorkSheetGiltDal.LoadWorkSheetGiltPaginated(ServiceContext.Current.DomainId, productionUnitId , nbRecord, firstBreederId );
            result.Merge(giltsResult);

            // NextKey is copied whatever the outcome, so a failed load still passes on the DAL's
            // key.
            result.NextKey = giltsResult.NextKey;

            if (result.IsSuccess)
            {
                // Value is set only on success. On failure the caller gets no gilt list.
                result.Value = giltsResult.Value;
            }
			
            return result;
        }
    }
}
