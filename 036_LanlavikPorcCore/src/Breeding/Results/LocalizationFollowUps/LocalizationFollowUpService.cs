using Lanlavik.Data;
using Lanlavik.Porc.Common.DefaultValues;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps;
using Lanlavik.Porc.Core.Breeding.Results.BreedingResults;
using Lanlavik.Porc.Core.Breeding.Results.LastInformations;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Porc.Core.Breeding.Results.PeriodResults;
using Lanlavik.ServiceModel;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Lanlavik.Progiciel.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Results.LocalizationFollowUps
{
	/// <summary>
	/// Service classe d'une reprise d'information des localisations. <br/>
	/// </summary>
	/// <changes>
	/// <list type="table">
	/// <listheader><term>Version</term><description>Descriptif</description></listheader>
	/// <item><term>2.19.2.0</term><description>#83567 Création</description></item>
	/// </list>
	/// </changes>
	public class LocalizationFollowUpService : ServiceBase, ILocalizationFollowUpService
	{
		#region ILocalizationFollowUpService Membres

		/// <summary>
		/// Méthode qui charge les indicateurs de performance par localisation.
		/// </summary>
		/// <param name="specificationId">Identifiant du paramétrage.</param>
		/// <param name="productionUnitId">Identifiant de l'unité de production.</param>
		/// <param name="filter">Filtre d'alimentation des localisations suivies.</param>
		/// <param name="today">Date du jour.</param>
		/// <returns>Informations chargées.</returns>
		public BusinessResult<LocalizationFollowUpLoaded> LoadLocalizationFollowUp(int specificationId, Guid productionUnitId, FilterLocalizationFollowUp filter, DateTime today)
		{
			if (filter == null)
			{
				throw new ArgumentNullException("filter");
			}

			var result = new BusinessResult<LocalizationFollowUpLoaded>() { Value = new LocalizationFollowUpLoaded() };

			//l'identifiant des localisations trouvées
			var localizationIds = new List<Guid>();
			
			//les valeurs de ces objets sont initalisées si pas de soucis 
			result.Value.Filter = filter;

			//On charge les infomations nécessaires à découper l'élémént
			var localizations = LocalizationDal.LoadLocalizations(ServiceContext.Current.DomainId, filter.LocalizationIds);
			result.Merge(localizations);
			if (localizations.IsSuccess && !localizations.Value.IsNullOrEmpty())
			{
				// Keeps only the requested ids that were actually found, in the order of the
				// filter; ids unknown to the domain are dropped. On a failed or empty load the
				// list stays empty and every indicator step below is skipped.
				localizationIds = filter.LocalizationIds.Intersect(localizations.Value.Select(item => item.Id)).ToList();
			}

			//DAL pour charger les events G3T
			if (result.Value.Filter != null && !localizationIds.IsNullOrEmpty())
			{
				// Open bounds are widened to fixed limits so the event query always gets a
				// concrete range; no start date means from 1900-01-01, no end date means
				// DateTime.MaxValue.
				var dateFrom = result.Value.Filter.DateFrom.HasValue ? result.Value.Filter.DateFrom.Value : new DateTime(1900, 1, 1);
				var dateTo = result.Value.Filter.DateTo.HasValue ? result.Value.Filter.DateTo.Value : DateTime.MaxValue;
				var filterPeriodResultColumn = new FilterPeriodResultColumn()
				{
					DateFrom = dateFrom,
					DateTo = dateTo
				};

				//Les paramétrages de l'étendue des truies
				filterPeriodResultColumn.SowFilterResult = new SowFilterResult()
				{
					ProductionUnitIds = new List<Guid>() { productionUnitId },
					Presence = SowFilterPresence.SowsInPU,
				};

				//Chargement des events G3T 
				var g3tEvents = PeriodResultDal.LoadG3TPeriodEvents(ServiceContext.Current.DomainId, filterPeriodResultColumn, true);
				result.Merge(g3tEvents);

				Dictionary<Guid, Guid> localizationGroups = null;
				//Chargement des localisations de l'unité de production et calcul des regroupements.
				if (result.IsSuccess)
				{
					var originalLocalizations = LocalizationDal.LoadProductionUnitLocalizations(ServiceContext.Current.DomainId, productionUnitId);
					result.Merge(originalLocalizations);
					if (originalLocalizations.IsSuccess)
					{
						// Maps each followed localization to its group for the selected grouping
						// kind; an empty map means no localization carries a code for that kind.
						localizationGroups = LocalizationFollowUpRule.CreatingGroupingCode(originalLocalizations.Value, localizationIds, result.Value.Filter.Kind);

						//Si la localisation n'a pas de grouping code pour le regroupement sélectionné, le regroupement est forcé au suivi.
						if ((!localizationGroups.Any()) && (result.Value.Filter.Kind != LocalizationFollowUpGroupingKind.Monitoring))
						{
							result.Value.Filter.Kind = LocalizationFollowUpGroupingKind.Monitoring;
							// Recomputed with filter.Kind, which is the same object as
							// result.Value.Filter and was just set to Monitoring, so the grouping
							// now falls back to the monitoring grouping.
							localizationGroups = LocalizationFollowUpRule.CreatingGroupingCode(originalLocalizations.Value, localizationIds, filter.Kind);
						}

						result.Value.Filter.LocalizationGroups = localizationGroups;
					}
				}

				//Chargement des paramètres de l'objectif du suivi + calcul des critères du suivi
				if (result.IsSuccess)
				{
					//Chargement des paramètres de l'objectif du suivi
					var preferences = new PreferenceService();
					// Each preference load below only runs if all previous loads succeeded; any
					// failure leaves the semi-elaborated criteria unset.
					var preferenceLimit = preferences.LoadPreferenceBreedingLimit(specificationId);
					result.Merge(preferenceLimit);
					if (result.IsSuccess)
					{
						//Chargement des paramètres de la conduite des préférences alertes cible
						var preferenceBreedingTargetAlert = preferences.LoadPreferenceBreedingTargetAlert(specificationId, productionUnitId);
						result.Merge(preferenceBreedingTargetAlert);
						if (result.IsSuccess)
						{
							//Chargement du mode de conduite en bandes
							var batchesManagementMode = preferences.LoadPreferenceBatchesManagement(specificationId, productionUnitId);
							result.Merge(batchesManagementMode);
							if (result.IsSuccess)
							{
								// Stays 0 when the preference or schedule has no interval, which
								// is passed on as the group period.
								int groupPeriod = 0;
								if (batchesManagementMode.Value.BatchesManagementMode == BatchesManagementMode.Standard)
								{
									// Batch periods are stored in weeks and turned into days; a
									// missing value gives 0, e.g. a 3-week batch period gives 21
									// days.
									groupPeriod = preferenceBreedingTargetAlert.Value.BatchPeriod.GetValueOrDefault() * 7;
								}
								else
								{
									//Preference Reactive
									//On récupère l'intervalle régulier du schedule actuel
									var service = new BatchService();
									// The schedule result is not merged and its Value is read
									// directly, so a failed load here is not reported through the
									// result.
									var batchSchedule = service.LoadBatchSchedule(specificationId, productionUnitId, BatchPart.Current);

									//Getation: on recupère l'intervalle du groupe
									groupPeriod = batchSchedule.Value.RegularInterval.GetValueOrDefault() * 7;
								}

								//Calcul des compteurs des critères du suivi
								result.Value.LocalizationFollowUpSemiElaboratedCriteria = ActivityFollowUpRule.CalculationActivityFollowUpCriteriaCounters(productionUnitId, g3tEvents.Value, null, today, dateFrom, dateTo, false,
																																							preferenceLimit.Value.CoveringFarrowingIntervalMax.GetValueOrDefault(),
																																							preferenceLimit.Value.NumberOfDaysToSowConsideredPregnantMin.GetValueOrDefault(),
                                                                                                                                                            preferenceBreedingTargetAlert.Value.BatchFarrowingNumberTarget.GetValueOrDefault(),
                                                                                                                                                            groupPeriod,
                                                                                                                                                            preferenceBreedingTargetAlert.Value.BatchFarrowingNumberTarget == null || preferenceBreedingTargetAlert.Value.BatchFarrowingNumberTarget <= 0  ? 0 : preferenceBreedingTargetAlert.Value.BatchWeanedPigletsNumberTarget.GetValueOrDefault() / (decimal)preferenceBreedingTargetAlert.Value.BatchFarrowingNumberTarget,
                                                                                                                                                            localizationGroups);
							}
						}
					}
				}

				if (result.IsSuccess)
				{
					//Chargement des mortalités de porcelets
					var pigletMortality = ActivityFollowUpDal.PigletMortalityEventsSqlMonitoringG3TActivity(ServiceContext.Current.DomainId, dateFrom, dateTo,
																											g3tEvents.Value.Where(item => item.EventInUP
																																					&& (item.Kind == BreedingEventKind.Abortion || (item.Kind == BreedingEventKind.WeaningOut && item.Nature == BreedingEventNature.IsolationWeaning)))
																																					.ToList(), true);
					result.Merge(pigletMortality);
					// Mortality only updates criteria already computed above; when earlier steps
					// failed the result is not successful and this block is skipped.
					if (pigletMortality.IsSuccess && !pigletMortality.Value.IsNullOrEmpty())
					{

						//calcul des critères à partir des mortalités de porcelets 
						ActivityFollowUpRule.UpdateCriteriaCountersWithPigletMortality(dateFrom, dateTo, result.Value.LocalizationFollowUpSemiElaboratedCriteria, pigletMortality.Value, localizationGroups);
					}
				}
			}

			//Sauvegarde des préférences du suivi
			if (result.IsSuccess)
			{
				var defaultValues = new Dictionary<string, string>();
				// Saved even when no localization was kept, so the grouping choice persists on its
				// own. The saved kind is the one in effect after any fallback to Monitoring, since
				// filter and result.Value.Filter are the same object.
				defaultValues.Add("Kind", EnumHelper.GetDataValue(filter.Kind));
				//On ne sauvegarde les localisations que si certaines ont été retenues.
				if (localizationIds.Any())
				{
					var localizationIdsString = string.Empty;
					foreach (var id in localizationIds)
					{
						localizationIdsString += ";" + id.ToString("D", CultureInfo.InvariantCulture);
					}
					// The loop prefixes every id with ";", so the leading separator is dropped;
					// e.g. two ids give "a;b". This runs only when at least one id was kept, so
					// the string is never empty here.
					localizationIdsString = localizationIdsString.Substring(1); // Le 1er séparateur est un problème
					defaultValues.Add("LocalizationIds", localizationIdsString);
				}
				// Saves the defaults under the production unit and the localization follow-up
				// form, the same keys LoadDefaultValue reads back.
				var saveDefaultValue = DefaultValueDal.Save(ServiceContext.Current.DomainId, null, null, null, productionUnitId, DefaultValueConceptKind.Form, EnumHelper.GetDataValue(DefaultValueForm.LocalizationFollowUp), defaultValues);
				result.Merge(saveDefaultValue);
			}

			return result;
		}

		/// <summary>
		/// Méthode qui charge les valeurs par défaut permettant d'exécuter l'indicateur de performance par localisation.
		/// </summary>
		/// <param name="specificationId">Identifiant du paramétrage.</param>
		/// <param name="productionUnitId">Identifiant de l'unité de production.</param>
		/// <param name="today">Date du jour.</param>
		/// <returns>Informations chargées.</returns>
		public BusinessResult<FilterLocalizationFollowUp> LoadDefaultValue(int specificationId, Guid productionUnitId, DateTime today)
		{
			var result = new BusinessResult<FilterLocalizationFollowUp>();
			FilterLocalizationFollowUp outputFilterLocalizationFollowUp = new FilterLocalizationFollowUp();

			outputFilterLocalizationFollowUp = new FilterLocalizationFollowUp();

			//Chargement des valeurs par défaut du formulaire du suivi des localisations
			var loadFilterLocalizationFollowUpValues = DefaultValueDal.Load(ServiceContext.Current.DomainId, null, null, null, productionUnitId, DefaultValueConceptKind.Form, EnumHelper.GetDataValue(DefaultValueForm.LocalizationFollowUp));
			result.Merge(loadFilterLocalizationFollowUpValues);
			if (result.IsSuccess)
			{
				//On remplit notre objet métier avec les valeurs sauvegardées.
				outputFilterLocalizationFollowUp.ProductionUnitId = productionUnitId;
				if (loadFilterLocalizationFollowUpValues.Value.ContainsKey("Kind"))
				{
					outputFilterLocalizationFollowUp.Kind = EnumHelper.GetValueOfEnum<LocalizationFollowUpGroupingKind>(loadFilterLocalizationFollowUpValues.Value["Kind"]);
				}
				else
				{
					// With no saved kind, the default grouping is PenFarrowing.
					outputFilterLocalizationFollowUp.Kind = LocalizationFollowUpGroupingKind.PenFarrowing;
				}

				outputFilterLocalizationFollowUp.LocalizationIds.Clear();
				if (loadFilterLocalizationFollowUpValues.Value.ContainsKey("LocalizationIds"))
				{
					//On charge les localisationIds s'ils ont étés trouvés dans les préférences
					var localizationString = loadFilterLocalizationFollowUpValues.Value["LocalizationIds"];
					var localizationIdsPreferencesList = new List<Guid>();
					// Reads back the ";"-separated list written by LoadLocalizationFollowUp; an id
					// that is not a valid Guid makes the Guid constructor throw.
					foreach (var id in localizationString.Split(';'))
					{
						localizationIdsPreferencesList.Add(new Guid(id));
					}

					var localizations = LocalizationDal.LoadLocalizations(ServiceContext.Current.DomainId, localizationIdsPreferencesList);
					result.Merge(localizations);
					if (result.IsSuccess && !localizations.Value.IsNullOrEmpty())
					{
						// Drops saved localizations that no longer exist. If none of them are
						// found, the list stays cleared.
						outputFilterLocalizationFollowUp.LocalizationIds = localizationIdsPreferencesList.Intersect(localizations.Value.Select(item => item.Id)).ToList();
					}
				}

				//Les dates
				outputFilterLocalizationFollowUp.DateTo = today;
				//Recherche de la dernière date d'événement pour intitialiser la date de fin de l'accueil
				var lastSowBatchEvents = new BreedingResultService().LoadBreedingLastInformation(specificationId, outputFilterLocalizationFollowUp.ProductionUnitId);
				// A failed last-information load is not merged; the end date then simply stays at
				// today.
				if (lastSowBatchEvents.IsSuccess && lastSowBatchEvents.Value != null && lastSowBatchEvents.Value.Count > 0)
				{
					// Max throws on an empty sequence, so this depends on at least one event of
					// the listed kinds being present once Count is above 0.
					var dateCalculDefaut = lastSowBatchEvents.Value.Where(item => item.EventKind == LastEventKind.CoveringNatural ||
																	  item.EventKind == LastEventKind.CoveringArtificial ||
																	  item.EventKind == LastEventKind.ForcedCovering ||
																	  item.EventKind == LastEventKind.PregnancyDiagnosed ||
																	  item.EventKind == LastEventKind.FarrowingTheoretical ||
																	  item.EventKind == LastEventKind.EffectiveFarrowing ||
																	  item.EventKind == LastEventKind.WeaningIn ||
																	  item.EventKind == LastEventKind.WeaningOut ||
																	  item.EventKind == LastEventKind.WeaningAll ||
																	  item.EventKind == LastEventKind.ReformingOut ||
																	  item.EventKind == LastEventKind.Abortion).Max(item => item.EventDate);
					// A MinValue date means no usable event, so today is kept as the end date.
					if (!DateHelper.IsEqualTo(dateCalculDefaut, DateTime.MinValue, DateComparisonType.DateOnly))
					{
						outputFilterLocalizationFollowUp.DateTo = dateCalculDefaut;
					}
				}

                //La date de début est fixée 3 mois avant la date de fin
                outputFilterLocalizationFollowUp.DateFrom = outputFilterLocalizationFollowUp.DateTo.Value.AddMonths(-3);
            }

			// The filter is returned only on success; on failure Value is left unset.
			if (result.IsSuccess)
			{
				result.Value = outputFilterLocalizationFollowUp;
			}

			return result;
		}

        #endregion
    }
}
