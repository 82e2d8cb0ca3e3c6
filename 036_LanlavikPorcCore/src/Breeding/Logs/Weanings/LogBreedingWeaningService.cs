using System;
using System.Collections.Generic;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.Porc.Core.Breeding.Inputs.ArtificialWeanings;
using Lanlavik.Porc.Core.Breeding;

namespace Lanlavik.Porc.Core.Breeding.Logs.Weanings
{
	/// <summary>
    /// Service des sevrages
    /// </summary>
    public class LogBreedingWeaningService : ServiceBase, ILogBreedingWeaningService
    {

		#region Methods

		/// <summary>
		/// Charge les informations pour les sevrages
		/// </summary>
		/// <param name="productionUnitId">Identifiant de l'unité de production</param>
		/// <param name="today">Date du jour de référence</param>
		/// <returns>Informations de chargement des sevrages</returns>
		public BusinessResult<LogBreedingWeaningLoaded> LoadLogBreedingWeaningLoaded(Guid productionUnitId, DateTime today)
		{
			// The three weaning kinds are appended in a fixed order: natural, then adoptive, then
			// artificial. There is no re-sort, so callers see them grouped by kind rather than by
			// date.
			BusinessResult<LogBreedingWeaningLoaded> result = new BusinessResult<LogBreedingWeaningLoaded>();
			result.Value = new LogBreedingWeaningLoaded();

			// The default filter is built first because all three loads query with it. If it
			// fails, every later step is skipped and Values stays empty.
			BusinessResult<FilterLogBreedingWeaning> filterResult = LoadDefaultFilter(ServiceContext.Current.DomainId, productionUnitId, today);
			result.Merge(filterResult);
			// The filter is assigned even on failure, so the caller still gets the period that was
			// attempted.
			result.Value.Filter = filterResult.Value;
			if (result.IsSuccess)
			{
				BusinessResult<List<LogBreedingWeaning>> labelResult = LogBreedingWeaningDal.LoadLogBreedingWeanings(ServiceContext.Current.DomainId, filterResult.Value);
				result.Merge(labelResult);
				result.Value.Values.AddRange(labelResult.Value);
			}

			if (result.IsSuccess)
			{
				BusinessResult<List<LogBreedingWeaning>> labelResult = LogBreedingWeaningDal.LoadLogBreedingAdoptiveWeanings(ServiceContext.Current.DomainId, filterResult.Value);
				result.Merge(labelResult);
				result.Value.Values.AddRange(labelResult.Value);
			}

			if (result.IsSuccess)
			{
				BusinessResult<List<LogBreedingWeaning>> labelResult = LogBreedingWeaningDal.LoadLogArtificialWeanings(ServiceContext.Current.DomainId, filterResult.Value);
				result.Merge(labelResult);
				result.Value.Values.AddRange(labelResult.Value);
			}
						
			return result;
		}

		/// <summary>
		/// Charge le filtre par défaut
		/// </summary>
		/// <param name="domainId">Identifiant du domaine courant</param>
		/// <param name="productionUnitId">Identifiant de l'unité de production</param>
		/// <param name="today">Date du jour de référence</param>
		/// <returns>Le filtre par défaut pour les sevrages</returns>
		private static BusinessResult<FilterLogBreedingWeaning> LoadDefaultFilter(int domainId, Guid productionUnitId, DateTime today)
		{
			// The end date is the later of the last weaning event and the last artificial weaning,
			// compared by day. It falls back to today when neither exists. The start is always
			// three months earlier; for example, an end of 31 May gives a start of 28 Feb (or 29
			// in a leap year), because AddMonths clamps the day.
			BusinessResult<FilterLogBreedingWeaning> result = new BusinessResult<FilterLogBreedingWeaning>();
			BusinessResult<Nullable<DateTime>> lastDateOfLabelEventResult = new BusinessResult<DateTime?>();
			result.Value = new FilterLogBreedingWeaning();
			result.Value.ProductionUnitIds.Add(productionUnitId);
		
			// Date du dernier evt sevrage
			BusinessResult<DateTime?> eventsResult = BreedingEventDal.GetLastDateOfEventKind(domainId, productionUnitId, BreedingEventKind.Weaning);
			result.Merge(eventsResult);

			// The artificial-weaning date is read only if the event lookup succeeded. On failure
			// the empty result created above keeps the later block from running.
			if (result.IsSuccess) 
			{
				// Date du dernier sevrage artificiel
				lastDateOfLabelEventResult = ArtificialWeaningDal.GetLastDate(domainId, productionUnitId);
				result.Merge(lastDateOfLabelEventResult);
			}

			if (result.IsSuccess)
			{
				// When both dates fall on the same day, the weaning-event date is kept, time of
				// day included.
				result.Value.DateTo = eventsResult.Value;
			
				// Si antérieur au dernier sevrage artificiel
				if (!result.Value.DateTo.HasValue ||
					DateHelper.IsLessThan(result.Value.DateTo.Value, lastDateOfLabelEventResult.Value, DateComparisonType.DateOnly))
				{
					// Date du dernier sevrage artificiel
					result.Value.DateTo = lastDateOfLabelEventResult.Value;
				}

				// Si aucun evt trouvé
				if (!result.Value.DateTo.HasValue)
				{
					// Date du jour
					result.Value.DateTo = today;
				}
				// Date de début = date du dernier sevrage - 3 mois
				result.Value.DateFrom = result.Value.DateTo.Value.AddMonths(-3);
			}

			return result;
		}

		/// <summary>
		/// Charge les informations pour les sevrages
		/// </summary>
		/// <param name="filter">Filtre</param>
		/// <returns>Informations de chargement des sevrages</returns>
		public BusinessResult<List<LogBreedingWeaning>> LoadLogBreedingWeanings(FilterLogBreedingWeaning filter)
		{
			// Same three-part load as the default screen, but with a filter supplied by the
			// caller. Any failing part stops the parts after it, while rows already added stay in
			// the list.
			BusinessResult<List<LogBreedingWeaning>> result = new BusinessResult<List<LogBreedingWeaning>>();

			result.Value = new List<LogBreedingWeaning>();

			if (result.IsSuccess)
			{
				BusinessResult<List<LogBreedingWeaning>> labelResult = LogBreedingWeaningDal.LoadLogBreedingWeanings(ServiceContext.Current.DomainId, filter);
				result.Merge(labelResult);
				result.Value.AddRange(labelResult.Value);
			}

			if (result.IsSuccess)
			{
				BusinessResult<List<LogBreedingWeaning>> labelResult = LogBreedingWeaningDal.LoadLogBreedingAdoptiveWeanings(ServiceContext.Current.DomainId, filter);
				result.Merge(labelResult);
				result.Value.AddRange(labelResult.Value);
			}

			if (result.IsSuccess)
			{
				BusinessResult<List<LogBreedingWeaning>> labelResult = LogBreedingWeaningDal.LoadLogArtificialWeanings(ServiceContext.Current.DomainId, filter);
				result.Merge(labelResult);
				result.Value.AddRange(labelResult.Value);
			}
			 							

			return result;
		}

		#endregion      

	}
}
