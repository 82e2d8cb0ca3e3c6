using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Reports.Lookups
{
	/// <summary>
	/// Fournit les informations d'une laie à couvrir.
	/// </summary>
	public class BreedingReportSowToCoverDataProvider : BusinessDataProviderBase
	{
		#region Static Members

		/// <summary>
		/// Description du fournisseur de données métier.
		/// </summary>
		public static readonly BusinessDataProviderDescription<BreedingReportSowToCoverDataProvider> Description =
			new BusinessDataProviderDescription<BreedingReportSowToCoverDataProvider>(ObjectScope.Application);

		/// <summary>
		/// The cache holds the sows to cover of a single production unit, recorded in
		/// _productionUnit.
		/// </summary>
		private static CacheDescription<Guid, BreedingReportSowToCover> _sowCacheDescription =
			new CacheDescription<Guid, BreedingReportSowToCover>(ObjectScope.Application);

		#endregion

		#region Methods

		/// <summary>
		/// Charge une laie.
		/// </summary>
		/// <param name="sowId">Identifiant de la laie à charger.</param>
		/// <returns></returns>
		public BreedingReportSowToCover LoadSow(Guid sowId)
		{
			BreedingReportSowToCover sow = null;

			if (SowCache.ContainsByTechnicalKey(sowId))
			{
				sow = SowCache.GetByTechnicalKey(sowId);
			}

			return sow;
		}

		/// <summary>
		/// Ajoute une laie dans la clé du cache.
		/// </summary>
		/// <param name="productionUnitId">Identifiant de l'élevage.</param>
		/// <param name="sow">Laie à ajouter dans la cache.</param>
		public void AddToCache(Guid productionUnitId, BreedingReportSowToCover sow)
		{
			if (sow == null)
			{
				throw new ArgumentNullException("sow");
			}

			// Changing production unit clears the cache and records the new unit, so later adds
			// for that unit keep what is already cached.
			if (!GuidHelper.IsEqual(productionUnitId, _productionUnit))
			{
				SowCache.Clear();
				_productionUnit = productionUnitId;
			}

			if (SowCache.ContainsByTechnicalKey(sow.Id))
			{
				SowCache.RemoveByTechnicalKey(sow.Id);
			}

			SowCache.Add(sow.Id, sow);
		}

		/// <summary>
		/// Charge les laies à couvrir.
		/// </summary>
		/// <returns></returns>
		public BusinessResult<List<BreedingReportSowToCover>> LoadSowsToCover(
			int specificationId, 
			Guid productionUnitId, 
			string country, 
			PreferenceLimit preferenceLimit,
			PreferenceAverageValue preferenceAverageValue,
			PreferenceBatchesManagement preferenceBatchesManagement)
		{
			if (preferenceAverageValue == null)
			{
				throw new ArgumentNullException("preferenceAverageValue");
			}
			if (preferenceBatchesManagement == null)
			{
				throw new ArgumentNullException("preferenceBatchesManagement");
			}

			// Every full load starts from an empty cache in the Clear state. If the load fails,
			// the state stays Clear and the filtered overload will reload on its next call.
			SowCache.Clear();
			SowCache.State = CacheState.Clear;

			// Gestion de la pagination cote serveur (limite a 2500)
			List<BreedingReportSowToCover> sows = new List<BreedingReportSowToCover>();
			BusinessResult<List<BreedingReportSowToCover>> callResult = new BusinessResult<List<BreedingReportSowToCover>>();
			PaginatedBusinessResult<Guid?, List<BreedingReportSowToCover>> pageResult = new PaginatedBusinessResult<Guid?, List<BreedingReportSowToCover>>();
			Guid? selectedSowId = null;

			// Pagination works as in the sow result provider: pages of 2500, stopping on a null
			// NextKey or on the first failure.
			do
			{
                pageResult = ServiceProviderHelper<IBreedingReportListService>.Instance.LoadSowsToCover(productionUnitId, 2500, selectedSowId);
                callResult.Merge(pageResult);

				if (callResult.IsSuccess && !EnumerableHelper.IsNullOrEmpty(pageResult.Value))
				{
					// on ajoute les résultats
					sows.AddRange(pageResult.Value);
					// On recupere la laie en cours (suivante)
					selectedSowId = pageResult.NextKey;
				}

				if (!callResult.IsSuccess) break;
			} while (pageResult.NextKey != null);

			if (!callResult.IsSuccess)
			{
				// En cas d'erreur : on vide les laies
				sows.Clear();
			}
			else
			{
				// The last page's result is taken over before the batch schedule is merged in. A
				// schedule failure then marks the whole result as failed, and no sows are cached.
				callResult = pageResult;

				// Chargement du programme de lots
				BusinessResult<BatchSchedule> scheduleResult = InstanceFor(BatchDataProvider.Description).LoadBatchSchedule(specificationId, productionUnitId);
				callResult.Merge(scheduleResult);
				if (callResult.IsSuccess)
				{
					foreach (BreedingReportSowToCover sow in sows)
					{
						// Calcul de la date de couverture prévue
						sow.ExpectedDate = Lanlavik.Porc.Core.Breeding.SowRule.InitCoveringDate(
							sow.BirthDate, sow.EntryDate, sow.EntryNature, sow.LastEventLastParityKind,
							sow.LastEventLastParityDate, preferenceLimit, preferenceAverageValue, true);

						// Expected batches are worked out only when a batch management mode is
						// set. Otherwise only the expected date and week are filled in.
						if (preferenceBatchesManagement.BatchesManagementMode != BatchesManagementMode.Undefined)
						{
							// Calcule le lot en date de couverte prévue
							BatchBreedingEventParams data = new BatchBreedingEventParams()
							{
								CoveringDate = sow.ExpectedDate,
								Kind = BreedingEventKind.Covering,
								Nature = BreedingEventNature.CoveringStandard
							};
							BusinessResult<Guid?> batchResult = BatchRule.GetDefaultBatch(data, scheduleResult.Value);

							// Si le programme de lots n'existe pas : on le renseigne
							if (batchResult.HasViolations(BusinessErrorKindsCore.UpdatedBatchSchedule))
							{
								// When the schedule does not cover the expected covering date, it
								// is updated, and the batch comes from that update instead.
								batchResult = InstanceFor(BatchDataProvider.Description).UpdateBatchSchedule(
									specificationId, productionUnitId,
									preferenceBatchesManagement.BatchesManagementMode,
									preferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault(),
									preferenceAverageValue.AverageAgeInTheWeaning.GetValueOrDefault(),
									data, country);
							}

							// A failed batch lookup leaves the sow without an expected batch, and
							// its name and batch date are not set.
							sow.ExpectedBatchId = batchResult.IsSuccess ? batchResult.Value : (Guid?)null;

							if (!GuidHelper.IsNullOrEmpty(sow.ExpectedBatchId))
							{
								BusinessResult<Batch> batchLoadResult = InstanceFor(BatchDataProvider.Description).
									LoadBatch(specificationId, productionUnitId, sow.ExpectedBatchId.Value);

								if (batchLoadResult.IsSuccess && batchLoadResult.Value != null)
								{
									sow.ExpectedBatchName = batchLoadResult.Value.Name;
									sow.ExpectedBatchDate =
										BatchRule.GetCoveringDate(
											BatchRule.ConvertBatchesManagementMode(preferenceBatchesManagement.BatchesManagementMode),
											preferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault(),
											preferenceAverageValue.AverageAgeInTheWeaning.GetValueOrDefault(),
											batchLoadResult.Value.EventDate);
								}
							}
						}

						// The covering date can stay empty, for example when the data is not
						// enough to work it out. In that case no week number is computed.
						if (sow.ExpectedDate.HasValue)
						{
							sow.ExpectedWeekId = Lanlavik.Porc.Common.PODateHelper.GetWeekNumber(sow.ExpectedDate.Value, country);
						}
					}
				}
			}

			// On deplace les resultats dans la bonne liste
			callResult.Value = sows.OrderBy(item => item.RegisterNo).ToList();

			if (callResult.IsSuccess)
			{
				foreach (BreedingReportSowToCover sow in callResult.Value)
				{
					AddToCache(productionUnitId, sow);
				}
				SowCache.State = CacheState.Ok;
			}

			_productionUnit = productionUnitId;
			return callResult;
		}

		/// <summary>
		/// Charge les laies à couvrir en fonction du filtre
		/// </summary>
		/// <returns></returns>
		public BusinessResult<List<BreedingReportSowToCover>> LoadSowsToCover(
			int specificationId,
			PreferenceLimit preferenceLimit,
			PreferenceAverageValue preferenceAverageValue,
			PreferenceBatchesManagement preferenceBatchesManagement,
			FilterBreedingReportSowToCover filter)
		{
			if (filter == null)
			{
				throw new ArgumentNullException("filter");
			}

			BusinessResult<List<BreedingReportSowToCover>> result = new BusinessResult<List<BreedingReportSowToCover>>();
			result.Value = new List<BreedingReportSowToCover>();

			// The cached list is reused only for the same production unit once a full load has
			// succeeded. Otherwise every sow is fetched and computed again.
			if ((SowCache.State == CacheState.Ok) && GuidHelper.IsEqual(_productionUnit, filter.ProductionUnitId))
			{
				result.Value = SowCache.Values.ToList();
			}
			else
			{
				 result = LoadSowsToCover(specificationId, filter.ProductionUnitId, filter.CountryCode, preferenceLimit, preferenceAverageValue, preferenceBatchesManagement);
			}

			if (result.IsSuccess)
			{			
				// The filter is applied against today's date, both on cached data and on fresh
				// data.
				result.Value = BreedingReportSowToCoverRule.SowsInFilter(result.Value, filter, DateTime.Today);
			}

			return result;
		}

		/// <summary>
		/// Charge tous les Laies à couvrir du cache.
		/// </summary>
		/// <returns></returns>
		public List<BreedingReportSowToCover> LoadSowsToCover()
		{
			List<BreedingReportSowToCover> list = new List<BreedingReportSowToCover>();

			// The list stays empty until a full load has succeeded.
			if (SowCache.State == CacheState.Ok)
			{
				list.AddRange(SowCache.Values.ToList());
			}

			return list;
		}


		/// <summary>
		/// Charge une Laie à couvrir.
		/// </summary>
		/// <param name="id">Identifiant de la laie à couvrir à charger.</param>
		/// <returns></returns>
		public BreedingReportSowToCover LoadSowToCover(Guid id)
		{
			if (SowCache.ContainsByTechnicalKey(id))
			{
				return SowCache.GetByTechnicalKey(id);
			}
			return null;
		}

		#endregion

		#region Private Methods

		private Cache<Guid, BreedingReportSowToCover> SowCache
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
	
	}
}
