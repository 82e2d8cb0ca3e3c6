using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Common;


namespace Lanlavik.Porc.Core.Breeding.Reports.Lookups
{
	/// <summary>
	/// Fournit les informations d'une laie.
	/// </summary>
	public class BreedingReportSowToFarrowDataProvider : BusinessDataProviderBase
	{
		#region Static Members

		/// <summary>
		/// Description du fournisseur de données métier.
		/// </summary>
		public static readonly BusinessDataProviderDescription<BreedingReportSowToFarrowDataProvider> Description =
			new BusinessDataProviderDescription<BreedingReportSowToFarrowDataProvider>(ObjectScope.Application);

		/// <summary>
		/// The cache holds the sows to farrow of a single production unit, recorded in
		/// _productionUnit.
		/// </summary>
		private static CacheDescription<Guid, BreedingReportSowToFarrow> _sowCacheDescription =
			new CacheDescription<Guid, BreedingReportSowToFarrow>(ObjectScope.Application);

		#endregion

		#region Private Methods

		private Cache<Guid, BreedingReportSowToFarrow> SowCache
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
		public void AddToCache(Guid productionUnitId, BreedingReportSowToFarrow sow)
		{
			if (sow == null)
			{
				throw new ArgumentNullException("sow");
			}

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
		/// Charge les laies à mettre bas.
		/// </summary>
		/// <returns></returns>
		public BusinessResult<List<BreedingReportSowToFarrow>> LoadSowsToFarrow(
			int specificationId,
			Guid productionUnitId,
			string country,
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

			// Every full load starts from an empty cache in the Clear state, so a failed load
			// forces the next filtered call to reload.
			SowCache.Clear();
			SowCache.State = CacheState.Clear;

			List<BreedingReportSowToFarrow> sows = new List<BreedingReportSowToFarrow>();
			BusinessResult<List<BreedingReportSowToFarrow>> callResult = new BusinessResult<List<BreedingReportSowToFarrow>>();
			PaginatedBusinessResult<Guid?, List<BreedingReportSowToFarrow>> pageResult = new PaginatedBusinessResult<Guid?, List<BreedingReportSowToFarrow>>();
			Guid? selectedSowId = null;

			// Pages of 2500 sows are chained through NextKey, and the loop stops on the first
			// failure.
			do
			{
                pageResult = ServiceProviderHelper<IBreedingReportListService>.Instance.LoadSowsToFarrow(productionUnitId, 2500, selectedSowId);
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
				// on rempile les résultats dans la result
				callResult = pageResult;

				// Chargement du programme de lots
				BusinessResult<BatchSchedule> scheduleResult = InstanceFor(BatchDataProvider.Description).LoadBatchSchedule(specificationId, productionUnitId);
				// A failure to load the batch schedule fails the whole result, even though the
				// schedule is not used below.
				callResult.Merge(scheduleResult);
				if (callResult.IsSuccess)
				{
					foreach (BreedingReportSowToFarrow sow in sows)
					{
						// Calcul de la date de mise bas prévue
						sow.ExpectedDate = sow.CoveringDate.Value.AddDays(preferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault());
                        
						//Le lot prévisionné est identique au lot de couverture
						sow.ExpectedBatchId = sow.CoveringBatchId;

						if (!GuidHelper.IsNullOrEmpty(sow.ExpectedBatchId))
						{
							BusinessResult<Batch> batch = InstanceFor(BatchDataProvider.Description).
								LoadBatch(specificationId, productionUnitId, sow.ExpectedBatchId.Value);
							if (batch.IsSuccess && batch.Value != null)
							{
								sow.ExpectedBatchName = batch.Value.Name;
								sow.ExpectedBatchDate =
									BatchRule.GetFarrowingDate(
										BatchRule.ConvertBatchesManagementMode(preferenceBatchesManagement.BatchesManagementMode),
										preferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault(),
										preferenceAverageValue.AverageAgeInTheWeaning.GetValueOrDefault(),
										batch.Value.EventDate);
							}
						}

						// ExpectedDate is always set just above, so the week number can be read
						// here without a check.
						sow.ExpectedWeekId = Lanlavik.Porc.Common.PODateHelper.GetWeekNumber(sow.ExpectedDate.Value, country);
					}
				}
			}

			// on rempile les résultats dans la bonne liste
			callResult.Value = sows.OrderBy(item => item.RegisterNo).ToList();

			if (callResult.IsSuccess)
			{
				foreach (BreedingReportSowToFarrow sow in callResult.Value)
				{
					AddToCache(productionUnitId, sow);
				}
				SowCache.State = CacheState.Ok;
			}

			_productionUnit = productionUnitId;
			return callResult;
		}

		/// <summary>
		/// Charge les laies à mettre bas en fonction du filtre
		/// </summary>
		/// <returns></returns>
		public BusinessResult<List<BreedingReportSowToFarrow>> LoadSowsToFarrow(
			int specificationId,
			PreferenceAverageValue preferenceAverageValue,
			PreferenceBatchesManagement preferenceBatchesManagement,
			FilterBreedingReportSowToFarrow filter)
		{
			if (filter == null)
			{
				throw new ArgumentNullException("filter");
			}

			BusinessResult<List<BreedingReportSowToFarrow>> result = new BusinessResult<List<BreedingReportSowToFarrow>>();
			result.Value = new List<BreedingReportSowToFarrow>();

			// The cached sows are reused only if the last full load for this production unit
			// succeeded.
			if ((SowCache.State == CacheState.Ok) && GuidHelper.IsEqual(_productionUnit, filter.ProductionUnitId))
			{
				result.Value = SowCache.Values.ToList();
			}
			else
			{
						result = LoadSowsToFarrow(specificationId, filter.ProductionUnitId, filter.CountryCode, preferenceAverageValue, preferenceBatchesManagement);
			}

			if (result.IsSuccess)
			{

				result.Value = BreedingReportSowToFarrowRule.SowsInFilter(result.Value, filter, DateTime.Today);
			}

			return result;
		}


        
		/// <summary>
		/// Charge tous Les laies à mettre bas du cache.
		/// </summary>
		/// <returns></returns>
		public List<BreedingReportSowToFarrow> LoadSowsToFarrow()
		{
			List<BreedingReportSowToFarrow> list = new List<BreedingReportSowToFarrow>();

			if (SowCache.State == CacheState.Ok)
			{
				list.AddRange(SowCache.Values.ToList());
			}

			return list;
		}

		/// <summary>
		/// Charge une Laie à mettre bas.
		/// </summary>
		/// <param name="id">Identifiant de la laie à mettre bas à charger.</param>
		/// <returns></returns>
		public BreedingReportSowToFarrow LoadSowToFarrow(Guid id)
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
