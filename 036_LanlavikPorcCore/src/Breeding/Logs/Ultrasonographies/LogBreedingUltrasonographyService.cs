/*
 * Serves the ultrasonography log to callers. One entry point builds the default filter for a
 * production unit and then delegates to the second, which loads the entries for any filter along
 * with the boar records they reference. The domain always comes from ServiceContext.Current, and
 * farmId is used only for the boar lookup. Errors from each data-access call are merged into the
 * returned result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.Porc.Core.Breeding.Boars;
using Lanlavik.Porc.Core.Breeding.Boars.Results;
using Lanlavik.Porc.Core.Breeding.Logs.Ultrasonographies;

namespace Lanlavik.Porc.Core.Breeding.Logs.Ultrasonographies
{
    /// <summary>
    /// Service des échographies
    /// </summary>
    public class LogBreedingUltrasonographyService : ServiceBase, ILogBreedingUltrasonographyService
    {
        /// <summary>
        /// Charge les informations pour la recherche des échographies
        /// </summary>
        /// <param name="farmId">Identifiant de l'élevage</param>
        /// <param name="productionUnitId">Identifiant de l'unité de production</param>
        /// <param name="today">Date du jour de référence</param>
        /// <returns>Informations de chargement des échographies</returns>
        public BusinessResult<LogBreedingUltrasonographyLoaded> LoadLogBreedingUltrasonographyLoaded(Guid farmId, Guid productionUnitId, DateTime today)
        {
            BusinessResult<LogBreedingUltrasonographyLoaded> result = new BusinessResult<LogBreedingUltrasonographyLoaded>();

            // On success, the whole result is replaced by the one the filter load returns. On
            // failure, only the errors are merged and Value stays unset.
            BusinessResult<FilterLogBreedingUltrasonography> filterResult = LogBreedingUltrasonographyDal.LoadDefaultFilter(ServiceContext.Current.DomainId, productionUnitId, today);
            if (filterResult.IsSuccess)
            {
                result = LoadLogBreedingUltrasonographies(farmId, filterResult.Value);
            }
            else
            {
                result.Merge(filterResult);
            }

            return result;
        }

        /// <summary>
        /// Charge les informations pour la recherche des échographies
        /// </summary>
        /// <param name="farmId">Identifiant de l'élevage</param>
        /// <param name="filter">Le filtre pour les échographies</param>
        /// <returns>Informations de chargement des échographies</returns>
        public BusinessResult<LogBreedingUltrasonographyLoaded> LoadLogBreedingUltrasonographies(Guid farmId, FilterLogBreedingUltrasonography filter)
        {
            BusinessResult<LogBreedingUltrasonographyLoaded> result = new BusinessResult<LogBreedingUltrasonographyLoaded>();
            // The filter is echoed back so callers can see which criteria, including defaulted
            // dates, produced the list.
            result.Value = new LogBreedingUltrasonographyLoaded { Filter = filter };

            BusinessResult<List<LogBreedingUltrasonography>> ultrasonographyResult = LogBreedingUltrasonographyDal.LoadLogBreedingUltrasonographies(ServiceContext.Current.DomainId, filter);
            result.Merge(ultrasonographyResult);
            // Boars are fetched only after the entries loaded successfully. The entry list is kept
            // even if the boar lookup later fails.
            if (ultrasonographyResult.IsSuccess)
            {
                result.Value.Ultrasonographies = ultrasonographyResult.Value;

                List<Guid> boarIds = new List<Guid>();
                foreach (LogBreedingUltrasonography ultrasonography in ultrasonographyResult.Value)
                {
                    foreach (Guid boarId in ultrasonography.BoarIds)
                    {
                        if (!GuidHelper.IsNullOrEmpty(boarId))
                        {
                            boarIds.Add(boarId);
                        }
                    }                   
                }
                // The boar lookup is skipped when no entry has a boar. Ids are de-duplicated
                // first, so three entries sharing one boar produce a single id.
                if (!EnumerableHelper.IsEmpty(boarIds))
                {
                    BusinessResult<List<BoarResult>> boarsResult = BoarDal.LoadBoars(ServiceContext.Current.DomainId, farmId, boarIds.Distinct().ToList());
                    result.Merge(boarsResult);
                    
                    if (boarsResult.IsSuccess)
                    {
                        result.Value.Boars.AddRange(boarsResult.Value);
                    }
                }
            }

            return result;
        }
    }
}
