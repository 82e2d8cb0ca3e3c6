using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Results;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Reports.Lookups
{
	/// <summary>
	/// Fournit les informations d'une laie.
	/// </summary>
	public class BreedingReportSowResultDataProvider : BusinessDataProviderBase
	{
		#region Static Members

		/// <summary>
		/// Description du fournisseur de données métier.
		/// </summary>
		public static readonly BusinessDataProviderDescription<BreedingReportSowResultDataProvider> Description =
			new BusinessDataProviderDescription<BreedingReportSowResultDataProvider>(ObjectScope.Application);
		
		/// <summary>
		/// The cache is keyed by sow id and only ever holds the sows of a single production unit,
		/// the one recorded in _productionUnit.
		/// </summary>
		private static CacheDescription<Guid, SowResult> _sowCacheDescription =
			new CacheDescription<Guid, SowResult>(ObjectScope.Application);

		#endregion

		#region Private Methods

		private Cache<Guid, SowResult> SowCache
		{
			get
			{
				return InstanceFor(_sowCacheDescription);
			}
		}

		#endregion

		#region Members

		private Guid _productionUnit = Guid.Empty;
		#endregion

		#region Methods

		/// <summary>
		/// Ajoute une laie dans la clé du cache.
		/// </summary>
		/// <param name="productionUnitId">Identifiant de l'élevage.</param>
		/// <param name="sow">Laie à ajouter dans la cache.</param>
		public void AddToCache(Guid productionUnitId, SowResult sow)
		{
			if (sow != null)
			{
				// A different production unit empties the cache first, so sows from two units are
				// never mixed.
				if (!GuidHelper.IsEqual(productionUnitId, _productionUnit))
				{
					SowCache.Clear();
				}

				// If an id is already cached, its entry is removed and added again, so the newest
				// instance replaces the old one.
				if (SowCache.ContainsByTechnicalKey(sow.Id))
				{
					SowCache.RemoveByTechnicalKey(sow.Id);
				}
				
				SowCache.Add(sow.Id, sow);
				_productionUnit = productionUnitId;
			}
		}

		/// <summary>
		/// Charge les laies en fonction du filtre passé en paramètre.
		/// </summary>
		/// <param name="farmId">Identifiant de l'exploitation.</param>
		/// <param name="filter">Filtre utilisé.</param>
		/// <returns></returns>
		public BusinessResult<List<SowResult>> LoadSowResults(Guid farmId, SowFilterResult filter)
		{
			if (filter == null)
			{
				throw new ArgumentNullException("filter");
			}

			// Only the first production unit of the filter is used as the cache key. The filter
			// must hold at least one id, or this line throws.
			if (!GuidHelper.IsEqual(filter.ProductionUnitIds[0], _productionUnit))
			{
				SowCache.Clear();
			}

			// Gestion de la pagination cote serveur (limite a 2500)
			List<SowResult> sows = new List<SowResult>();
			BusinessResult<List<SowResult>> result = new BusinessResult<List<SowResult>>() { Value = new List<SowResult>() };
			PaginatedBusinessResult<Guid?, List<SowResult>> callResult = new PaginatedBusinessResult<Guid?, List<SowResult>>();
			Guid? selectedSowId = null;

			// Pages of up to 2500 sows are requested, each one starting from the NextKey of the
			// previous page, until NextKey is null or a call fails.
			do
			{
                callResult = ServiceProviderHelper<IBreedingReportListService>.Instance.LoadSowResults(farmId, filter, 2500, selectedSowId);
                result.Merge(callResult);

				if (result.IsSuccess && !EnumerableHelper.IsNullOrEmpty(callResult.Value))
				{
					// On ajoute les resultats
					sows.AddRange(callResult.Value);
					// On recupere la laie en cours (suivante)
					selectedSowId = callResult.NextKey;
				}

				// Once a call has failed, the loop stops even if the page carried a NextKey, so a
				// failing call is never repeated.
				if (!result.IsSuccess) break;
			} while (callResult.NextKey != null);

			// On failure an empty list is returned with the merged errors. On success the last
			// page's result is returned, carrying the full sorted list.
			if (!result.IsSuccess)
			{
				// En cas d'erreur : on vide les laies
				sows.Clear();
			}
			else
			{
				// on reprend le resultat
				result = callResult;
			}
			// On deplace les resultats dans la bonne liste
			result.Value = sows.OrderBy(item => item.RegisterNo).ToList();

			if (result.IsSuccess)
			{
				foreach (SowResult sow in result.Value)
				{
					if (!SowCache.ContainsByTechnicalKey(sow.Id))
					{
						AddToCache(filter.ProductionUnitIds[0], sow);
					}
					// The cache state is set to Ok only when at least one sow was returned. An
					// empty successful load leaves the state unchanged.
					SowCache.State = CacheState.Ok;
				}
			}

			_productionUnit = filter.ProductionUnitIds[0];
			return result;
		}

		/// <summary>
		/// Charge une laie.
		/// </summary>
		/// <param name="id">Identifiant de la laie à charger.</param>
		/// <returns></returns>
		public SowResult LoadSowResult(Guid id)
		{
			if (SowCache.ContainsByTechnicalKey(id))
			{
				return SowCache.GetByTechnicalKey(id);
			}
			return null;
		}

		/// <summary>
		/// Efface les données en cache.
		/// </summary>
		public void Clear()
		{
			SowCache.Clear();
		}
		#endregion
	}
}
