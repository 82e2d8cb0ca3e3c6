using System;
using System.Collections.Generic;
using System.ServiceModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Logs.Farrowings;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Logs.Farrowings
{
    /// <summary>
    /// Service Web permettant de gérer les fiches de performances mises basées.
    /// </summary>
    public class LogBreedingFarrowingService : Lanlavik.ServiceModel.ServiceBase, ILogBreedingFarrowingService
    {
        /// <summary>
        /// Retourne les informations pour le chargement de la fiche des performances mises bas.
        /// </summary>
        /// <param name="productionUnitId">Identifiant du bâtiment.</param>
        /// <param name="today">Date du jour.</param>
        /// <returns>Informations concernant les mises basées.</returns>
        public BusinessResult<LogBreedingFarrowingLoaded> LoadLogBreedingFarrowingLoaded(Guid productionUnitId, DateTime today)
        {
            BusinessResult<LogBreedingFarrowingLoaded> result = new BusinessResult<LogBreedingFarrowingLoaded>();
            result.Value = new LogBreedingFarrowingLoaded();

            // The domain comes from the current service context, not from the caller.
            BusinessResult<FilterLogBreedingFarrowing> resultFilter = LogBreedingFarrowingDal.LoadDefaultFilter(Lanlavik.Progiciel.ServiceModel.ServiceContext.Current.DomainId, productionUnitId, today);
            // When the default filter fails, no farrowings are loaded and only the filter errors
            // are returned.
            if (resultFilter.IsSuccess)
            {
                result.Value.Filter = resultFilter.Value;

                // The farrowings are loaded with the same filter that is sent back, so the client
                // shows the filter that produced the list.
                BusinessResult<List<LogBreedingFarrowing>> resultFarrowings = LoadLogBreedingFarrowings(resultFilter.Value);
                result.Merge(resultFarrowings);

                if (resultFarrowings.IsSuccess)
                {
                    result.Value.Farrowings = resultFarrowings.Value;
                }
            }
            else
            {
                result.Merge(resultFilter);
            }
            return result;
        }

        /// <summary>
        /// Retourne les fiches de performances mises basées correspondant au filtre.
        /// </summary>
        /// <param name="filter">Filtre de sélection.</param>
        /// <returns>Liste des performances mises basées.</returns>
        public BusinessResult<List<LogBreedingFarrowing>> LoadLogBreedingFarrowings(FilterLogBreedingFarrowing filter)
        {
            BusinessResult<List<LogBreedingFarrowing>> result = new BusinessResult<List<LogBreedingFarrowing>>();
            result.Value = new List<LogBreedingFarrowing>();

            BusinessResult<List<LogBreedingFarrowing>> resultLoadMatings = LogBreedingFarrowingDal.LoadLogBreedingFarrowings(Lanlavik.Progiciel.ServiceModel.ServiceContext.Current.DomainId, filter);
            result.Merge(resultLoadMatings);
            // On failure the result keeps its empty list, never null, alongside the merged errors.
            if (resultLoadMatings.IsSuccess)
            {
                result.Value = resultLoadMatings.Value;
            }

            return result;
        }
    }
}
