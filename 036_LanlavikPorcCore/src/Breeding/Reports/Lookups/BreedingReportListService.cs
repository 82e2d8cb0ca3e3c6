/*
 * Provides three paginated list loads for report templates. Each takes the domain id from
 * ServiceContext.Current, passes it with the caller's arguments to BreedingReportListDal, and
 * returns that result unchanged.
 */
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Results;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;
using System;

namespace Lanlavik.Porc.Core.Breeding.Reports.Lookups
{
    /// <summary>
    /// défini les services manipulants les listes affichées dans les gabarits des états.
    /// </summary>
    public class BreedingReportListService : ServiceBase, IBreedingReportListService
    {
        /// <summary>
        /// Lists sows to cover in one production unit. nbMax and firstBreederId reach the DAL as
        /// given, and the page key type Guid? matches firstBreederId.
        /// </summary>
        public PaginatedBusinessResult<Guid?, System.Collections.Generic.List<BreedingReportSowToCover>> LoadSowsToCover(Guid productionUnitId, int nbMax, Guid? firstBreederId)
        {
            return BreedingReportListDal.LoadSowsToCover(ServiceContext.Current.DomainId, productionUnitId, nbMax, firstBreederId);
        }

        /// <summary>
        /// Follows the same pattern as LoadSowsToCover, for sows to farrow.
        /// </summary>
        public PaginatedBusinessResult<Guid?, System.Collections.Generic.List<BreedingReportSowToFarrow>> LoadSowsToFarrow(Guid productionUnitId, int nbMax, Guid? firstBreederId)
        {
            return BreedingReportListDal.LoadSowsToFarrow(ServiceContext.Current.DomainId, productionUnitId, nbMax, firstBreederId);
        }

        /// <summary>
        /// Selects by farm id and by the given SowFilterResult instead of by production unit.
        /// </summary>
        public PaginatedBusinessResult<Guid?, System.Collections.Generic.List<SowResult>> LoadSowResults(Guid farmId, SowFilterResult filter, int nbMax, Guid? firstBreederId)
        {
            return BreedingReportListDal.LoadSowResults(ServiceContext.Current.DomainId, farmId, filter, nbMax, firstBreederId);
        }
    }
}
