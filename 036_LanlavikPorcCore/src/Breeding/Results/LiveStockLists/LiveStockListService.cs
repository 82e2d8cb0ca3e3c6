using Lanlavik.Data;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.Porc.Core.Breeding.Results.LiveStockLists
{
    /// <summary>
    /// Implements <see cref="ILiveStockListService"/>
    /// </summary>
    public class LiveStockListService : ServiceBase, ILiveStockListService
    {
        /// <summary>
        /// Load truies paginées à partir du filtre en paramètre
        /// </summary>
        /// <param name="farmId">Id exploitation</param>
        /// <param name="filter">Contient le contexte de recherche</param>
        /// <param name="firstBreederId">Indique le premier élément à charger</param>
        /// <param name="nbRecord">Indique le nombre max d'élément chargé</param>
        /// <returns>Fournit le résultat et la liste des truies</returns>        
        public PaginatedBusinessResult<Guid?, List<LiveStockListSow>> LoadLiveStockListSowsPaginated(Guid farmId, FilterLiveStockListSow filter, Guid? firstBreederId, int nbRecord, DateTime today)
        {
            // The data layer takes the page size before the key.
            return LiveStockListDal.LoadLiveStockListSowsPaginated(ServiceContext.Current.DomainId, farmId, filter, nbRecord, firstBreederId, today);
        }

        /// <summary>
        /// Load verrats paginés à partir du filtre en paramètre
        /// </summary>
        /// <param name="farmId">Id exploitation</param>
        /// <param name="filter">Contient le contexte de recherche</param>
        /// <param name="firstBreederId">Indique le premier élément à charger</param>
        /// <param name="nbRecord">Indique le nombre max d'élément chargé</param>
        /// <returns>Fournit le résultat et la liste des verrats</returns>
        public PaginatedBusinessResult<Guid?, List<LiveStockListBoar>> LoadLiveStockListBoarsPaginated(Guid farmId, FilterLiveStockListBoar filter, Guid? firstBreederId, int nbRecord, DateTime today)
        {
            PaginatedBusinessResult<Guid?, List<LiveStockListBoar>> result = new PaginatedBusinessResult<Guid?, List<LiveStockListBoar>> { Value = new List<LiveStockListBoar>() };

            // All matching boars are loaded and paged in memory, unlike the sows, which are paged
            // by the data layer.
            BusinessResult<List<LiveStockListBoar>> dalResult = LiveStockListDal.LoadLiveStockListBoars(ServiceContext.Current.DomainId, farmId, filter, today);

            // On a failed load, the result keeps its empty list and carries no next key.
            if (dalResult.IsSuccess)
            {
                // The key is exclusive: a page starts strictly after firstBreederId, so the last
                // id of one page can be passed back as the key without repeating it. A null key
                // starts at the beginning.
                List<LiveStockListBoar> pageResult = dalResult.Value.OrderBy(item => item.BreederId)
                                                 .Where(item => firstBreederId == null || string.Compare(item.BreederId.ToString(), firstBreederId.Value.ToString(), StringComparison.OrdinalIgnoreCase) > 0)
                                                 .Take(nbRecord)
                                                 .ToList();

                result.Value.AddRange(pageResult);

                // A next key is returned only when the page is full, so a short page ends the
                // paging. When the last page holds exactly nbRecord items, the following call
                // returns an empty page with no key. With nbRecord at zero, the page is empty and
                // no key is given.
                result.NextKey = dalResult.IsSuccess && pageResult.Count > 0 && pageResult.Count == nbRecord
                                     ? pageResult.LastOrDefault().BreederId
                                     : (Guid?)null;
            }

            return result;
        }
    }
}
