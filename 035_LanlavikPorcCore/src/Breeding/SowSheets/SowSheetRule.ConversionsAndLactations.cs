using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Health.Inputs.BreederHealthTreatments;
using Lanlavik.Porc.Core.Health.Inputs.PigletHealthTreatments;

namespace Lanlavik.Porc.Core.Breeding.SowSheets
{
	/// <summary>
	/// Classe de règles génériques concernant la fiche truie.
	/// </summary>
	public static partial class SowSheetRule
	{
		/// <summary>
		/// Recalcule la date de saillie à partir de la mise-bas.
		/// </summary>
		/// <param name="sowSheet">La fiche truie.</param>
		/// <param name="farrowing">La mise bas dont la saillie doit être recalculée.</param>
		/// <param name="updatedBreedingEvents">Les événements modifiés.</param>
		/// <param name="preferenceLimit">Les limites paramétrées.</param>
		/// <param name="preferenceAverageValue">Les moyennes paramétrées.</param>
		/// <param name="batchSchedules">Le planning des lots.</param>
		public static void RecalculateCoveringDateFromFarrowing(SowSheet sowSheet, SowSheetBreedingEvent farrowing, List<SowSheetBreedingEvent> updatedBreedingEvents, PreferenceLimit preferenceLimit, PreferenceAverageValue preferenceAverageValue, Dictionary<Guid, BatchSchedule> batchSchedules)
		{
			//Contracts.
			if (sowSheet == null)
			{
				throw new ArgumentNullException("sowSheet");
			}
			if (updatedBreedingEvents == null)
			{
				throw new ArgumentNullException("updatedBreedingEvents");
			}
			if (farrowing == null)
			{
				throw new ArgumentNullException("farrowing");
			}
			if (preferenceLimit == null)
			{
				throw new ArgumentNullException("preferenceLimit");
			}
			if (preferenceAverageValue == null)
			{
				throw new ArgumentNullException("preferenceAverageValue");
			}

			//Constituer la liste complète des événements de reproduction à utiliser pour le recalcul.
			var breedingEvents = new List<SowSheetBreedingEvent>();
			breedingEvents.AddRange(sowSheet.BreedingEvents);
			// Every event of the farrowing's parity is dropped from the sheet copy, so
			// updatedBreedingEvents must supply the full set for that parity, not only the changed
			// ones.
			breedingEvents.RemoveAll(item => item.Parity == farrowing.Parity);
			breedingEvents.AddRange(updatedBreedingEvents);
			breedingEvents.AddRange(sowSheet.ProductionUnitIdentities.Select(item => item.Entry));
			breedingEvents.AddRange(sowSheet.ProductionUnitIdentities.Where(item => item.TransferOutput != null && ((SowSheetBreedingEvent)item.TransferOutput).EventDate.HasValue).Select(item => item.TransferOutput));
			// Events on the same day are ordered by the enum order of Kind, which decides which
			// event counts as "before" or "after" the covering below.
			breedingEvents = breedingEvents.OrderBy(item => item.EventDate).ThenBy(item => item.Kind).ToList();

			//Retrouver l'événement de saillie qui a la date la plus proche, antérieure à la mise-bas.
			var coveringEvent = breedingEvents.LastOrDefault(item => item.Kind == BreedingEventKind.Covering && item.Parity == farrowing.Parity && item.EventDate.IsLessThan(farrowing.EventDate));

			//S'il y a un événement de saillie...
			if (coveringEvent != null)
			{
				//Calculer la nouvelle date de saillie.
				DateTime newCoveringDate = farrowing.EventDate.Value.AddDays(-preferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault());

				//Si la date a été modifiée...
				if (!newCoveringDate.IsEqualTo(coveringEvent.EventDate))
				{
					// Any return from here on leaves the covering date and its batch exactly as
					// they were, so all checks must pass before anything is written.
					int coveringEventIndex = breedingEvents.IndexOf(coveringEvent);
					SowSheetBreedingEvent coveringBeforeEvent = null;
					// The event that directly follows the covering in the sorted list is the
					// latest date the covering may move to.
					SowSheetBreedingEvent coveringAfterEvent = breedingEvents[coveringEventIndex + 1];
					if (coveringEventIndex > 0)
					{
						coveringBeforeEvent = breedingEvents[coveringEventIndex - 1];
					}
					// The sow's age on the new covering date must be within the configured limits
					// for this parity. A missing birth date is not handled here.
					if (!SowRule.CheckAgeAtEvent(sowSheet.FarmIdentity.BirthDate.Value, farrowing.Parity, newCoveringDate, BreedingEventKind.Covering, preferenceLimit).IsSuccess)
					{
						return;
					}

					//Si la date a été changée et que l'événement précédent est un événement de saillie, ou différent d'un événement de saillie, on annule le changement de la date.
					if (coveringBeforeEvent != null)
					{
						// Another covering must be strictly earlier than the new date. Any other
						// kind of event may fall on the same day.
						if (newCoveringDate.IsLessThan(coveringBeforeEvent.EventDate.Value) && coveringBeforeEvent.Kind != BreedingEventKind.Covering
							|| (newCoveringDate.IsLessThanOrEqualTo(coveringBeforeEvent.EventDate.Value) && coveringBeforeEvent.Kind == BreedingEventKind.Covering))
						{
							return;
						}
					}

					//Si la date a été changée et qu'elle est postérieure à l'événement suivant, on annule le changement de la date.
					if (newCoveringDate.IsGreaterThan(coveringAfterEvent.EventDate.Value))
					{
						return;
					}

					//Si la date a été changée, que l'événement précédent n'est pas une entrée, et qu'on ne respecte pas l'intervalle maximal de saillie, on annule le changement de la date.
					if (coveringBeforeEvent != null && coveringBeforeEvent.Kind != BreedingEventKind.Entry && coveringBeforeEvent.Nature != BreedingEventNature.Induced)
					{
						// The maximum interval is not checked after an entry or an induced event.
						// A null maximum means no limit. Only whole days (TimeSpan.Days) are
						// compared.
						if (newCoveringDate.Subtract(coveringBeforeEvent.EventDate.Value).Days > preferenceLimit.EventCoveringIntervalMax.GetValueOrDefault(int.MaxValue))
						{
							return;
						}
					}

					// This looks for a repeat covering in the same parity, earlier than the
					// current covering date. The new date must stay within the configured minimum
					// and maximum gap after it.
					SowSheetBreedingEvent coveringPreviousLastEvent = breedingEvents.LastOrDefault(item => item.Kind == BreedingEventKind.Covering && item.Parity == farrowing.Parity && item.EventDate.IsLessThan(coveringEvent.EventDate));

					//Si la date a été changée et qu'on ne respecte pas l'intervalle entre deux saillies, on annule le changement de la date.
					if (coveringPreviousLastEvent != null)
					{
						if (coveringPreviousLastEvent != null)
						{
							// A null minimum counts as 0, so this test then fails only if the new
							// date falls before the earlier covering.
							if (newCoveringDate.Subtract(coveringPreviousLastEvent.EventDate.Value).Days < preferenceLimit.BetweenTwoCoveringsIntervalMin.GetValueOrDefault())
							{
								return;
							}
						}

						if (coveringPreviousLastEvent != null)
						{
							if (newCoveringDate.Subtract(coveringPreviousLastEvent.EventDate.Value).Days > preferenceLimit.BetweenTwoCoveringsIntervalMax.GetValueOrDefault(int.MaxValue))
							{
								return;
							}
						}
					}

					//Si la date a été changée et que la date ne respecte pas l'intervalle par rapport à l'échographie, on annule le changement de la date.
					var ultrasonNearestEvent = breedingEvents.FirstOrDefault(item => item.Kind == BreedingEventKind.Ultrason && item.Parity == farrowing.Parity && item.EventDate.IsGreaterThan(coveringEvent.EventDate) && item.EventDate.IsLessThanOrEqualTo(farrowing.EventDate));
					if (ultrasonNearestEvent != null)
					{
						// Only the first ultrasound between the old covering date and the
						// farrowing is used. Both ends of the interval are inclusive, and null
						// limits mean 0 and no maximum.
						if (ultrasonNearestEvent.EventDate.Value.Subtract(newCoveringDate).Days >= preferenceLimit.CoveringUltrasonIntervalMin.GetValueOrDefault() && ultrasonNearestEvent.EventDate.Value.Subtract(newCoveringDate).Days <= preferenceLimit.CoveringUltrasonIntervalMax.GetValueOrDefault(int.MaxValue))
						{
							//RAS
						}
						else
						{
							return;
						}
					}

					#region Batch scheme.
					//Si l'événement de saillie est lié à un lot et à un atelier différent de celui de l'événement de mise-bas, on vérifie que la nouvelle date implique un changement du lot de saillie.
					if (!coveringEvent.BatchId.IsNullOrEmpty() && !coveringEvent.ProductionUnitId.IsEqual(farrowing.ProductionUnitId))
					{
						// The batch is reassigned only when the covering already has a batch and
						// belongs to a different production unit than the farrowing. If that unit
						// has no schedule or its batch is not found, the date still changes and
						// the batch stays as it is.
						if (batchSchedules.ContainsKey(coveringEvent.ProductionUnitId))
						{
							List<Batch> batches = batchSchedules[coveringEvent.ProductionUnitId].Batches;

							//Rechercher le lot courant de saillie dans les lots de la liste.
							var currentBatch = batches.FirstOrDefault(item => item.Id.IsEqual(coveringEvent.BatchId));
							if (currentBatch != null)
							{
								//Si la nouvelle date ne se trouve pas dans l'intervalle du lot trouvé...
								if (newCoveringDate.IsLessThan(currentBatch.CoveringAllowedDateMin) || newCoveringDate.IsGreaterThan(currentBatch.CoveringAllowedDateMax))
								{
									//Rechercher le lot dans lequel la nouvelle date entre par rapport aux dates de saillie prévues.
									currentBatch = batches.FirstOrDefault(item => newCoveringDate.IsGreaterThan(item.CoveringExpectedDateMin) && newCoveringDate.IsLessThanOrEqualTo(item.CoveringExpectedDateMax));
									Guid? coveringBatchId;
									if (currentBatch != null)
									{
										coveringBatchId = currentBatch.Id;
									}
									else
									{
										//Rechercher encore plus loin en dernier recourt.
										currentBatch = batches.FirstOrDefault(item => newCoveringDate.IsGreaterThan(item.CoveringAllowedDateMin) && newCoveringDate.IsLessThanOrEqualTo(item.CoveringAllowedDateMax));
										if (currentBatch != null)
										{
											coveringBatchId = currentBatch.Id;
										}
										else
										{
											// When no batch matches, the covering is left without
											// a batch rather than keeping one whose window it no
											// longer fits.
											coveringBatchId = null;
										}
									}
									// This must run before the new date is applied. The ultrasound
									// search below uses the covering's old date as its lower bound
									// and gives those ultrasounds the same batch, null included.
									coveringEvent.BatchId = coveringBatchId;

									//Mettre à jour le lot des événements d'échographie suivants si le lot a été modifié.
									var nextCoveringEvents = breedingEvents.Where(item => item.Kind == BreedingEventKind.Ultrason && item.ProductionUnitId.IsEqual(coveringEvent.ProductionUnitId) && item.Parity == farrowing.Parity && item.EventDate.IsGreaterThan(coveringEvent.EventDate) && item.EventDate.IsLessThanOrEqualTo(farrowing.EventDate)).ToList();
									if (nextCoveringEvents.IsNotNullOrEmpty())
									{
										foreach (var nextCoveringEvent in nextCoveringEvents)
										{
											nextCoveringEvent.BatchId = coveringBatchId;
										}
									}
								}
							}
						}
					}
					#endregion

					//Appliquer le changement de date.
					coveringEvent.EventDate = newCoveringDate;
				}
			}
		}

		/// <summary>
		/// Convertit un <see cref="SowSheetBreedingEvent"/> en <see cref="Lanlavik.Porc.Core.Breeding.BreedingEvent"/>.
		/// </summary>
		/// <param name="sowSheetBreedingEvent">Un événement de la fiche truie.</param>
		/// <returns>L'événement converti.</returns>
		public static BreedingEvent ConvertSowSheetBreedingEventToBreedingEvent(SowSheetBreedingEvent sowSheetBreedingEvent)
		{
			//Contracts.
			if (sowSheetBreedingEvent == null)
			{
				throw new ArgumentNullException("sowSheetBreedingEvent");
			}

			// BreederId is left as an empty Guid, so the caller has to set it.
			return new BreedingEvent
			{
				BatchId = sowSheetBreedingEvent.BatchId,
				BreederId = default(Guid),
				EventDate = sowSheetBreedingEvent.EventDate,
				Id = sowSheetBreedingEvent.Id,
				IsReal = sowSheetBreedingEvent.IsReal,
				Kind = sowSheetBreedingEvent.Kind,
				Nature = sowSheetBreedingEvent.Nature,
				Parity = sowSheetBreedingEvent.Parity
			};
		}

		/// <summary>
		/// Convertit le traitement d'une truie de la fiche truie en un traitement d'une truie.
		/// </summary>
		/// <param name="breederId">L'identifiant de la truie.</param>
		/// <param name="sowTreatment">Un traitement de la fiche truie.</param>
		/// <returns>Le traitement converti.</returns>
		public static BreederHealthTreatment ConvertSowSheetBreederHealthTreatmentToBreederHealthTreatment(Guid breederId, SowSheetBreederHealthTreatment sowTreatment)
		{
			//Contracts.
			if (sowTreatment == null)
			{
				throw new ArgumentNullException("sowTreatment");
			}

			// Sex is always Female, because this conversion is only used for sow treatments.
			return new BreederHealthTreatment
			{
				AdministrationRouteId = sowTreatment.AdministrationRouteId,
				BreederId = breederId,
				ChineWithdrawalPeriod = sowTreatment.ChineWithdrawalPeriod,
				Comment = sowTreatment.Comment,
				DoseLevel = sowTreatment.DoseLevel,
				Duration = sowTreatment.Duration,
				HealthReasonId = sowTreatment.HealthReasonId,
				HealthUnitId = sowTreatment.HealthUnitId,
				Id = sowTreatment.Id,
				Kind = sowTreatment.Kind,
				MedicationInterval = sowTreatment.MedicationInterval,
				Nature = sowTreatment.Nature,
				OperatorThirdId = sowTreatment.OperatorThirdId,
				PrescriberThirdId = sowTreatment.PrescriberThirdId,
				PrescriptionNo = sowTreatment.PrescriptionNo,
				Sex = Sex.Female,
				TreatmentDate = sowTreatment.TreatmentDate,
				UnitFactorId = sowTreatment.UnitFactorId,
				VeterinaryProductId = sowTreatment.VeterinaryProductId,
				WithdrawalPeriod = sowTreatment.WithdrawalPeriod
			};
		}

		/// <summary>
		/// Convertit un traitement des porcelets de la fiche truie en un traitement des porcelets.
		/// </summary>
		/// <param name="breederId">L'identifiant de la truie.</param>
		/// <param name="sowTreatment">Un traitement de la fiche truie.</param>
		/// <returns>Le traitement converti.</returns>
		public static PigletHealthTreatment ConvertSowSheetPigletHealthTreatmentToPigletHealthTreatment(Guid breederId, SowSheetPigletHealthTreatment sowTreatment)
		{
			//Contracts.
			if (sowTreatment == null)
			{
				throw new ArgumentNullException("sowTreatment");
			}

			// Unlike the sow treatment, no Nature or Sex is copied here. The piglet fields and the
			// link to the breeding event are copied instead.
			return new PigletHealthTreatment
			{
				AdministrationRouteId = sowTreatment.AdministrationRouteId,
				BreederId = breederId,
				ChineWithdrawalPeriod = sowTreatment.ChineWithdrawalPeriod,
				Comment = sowTreatment.Comment,
				DoseLevel = sowTreatment.DoseLevel,
				Duration = sowTreatment.Duration,
				HealthReasonId = sowTreatment.HealthReasonId,
				HealthUnitId = sowTreatment.HealthUnitId,
				Id = sowTreatment.Id,
				Kind = sowTreatment.Kind,
				MedicationInterval = sowTreatment.MedicationInterval,
				OperatorThirdId = sowTreatment.OperatorThirdId,
				PrescriberThirdId = sowTreatment.PrescriberThirdId,
				PrescriptionNo = sowTreatment.PrescriptionNo,
				TreatmentDate = sowTreatment.TreatmentDate,
				UnitFactorId = sowTreatment.UnitFactorId,
				VeterinaryProductId = sowTreatment.VeterinaryProductId,
				WithdrawalPeriod = sowTreatment.WithdrawalPeriod,
				BreedingEventId = sowTreatment.BreedingEventId,
				AllPiglets = sowTreatment.AllPiglets,
				PigletNumber = sowTreatment.PigletNumber
			};
		}

		/// <summary>
		/// Récupère les périodes de lactation en fonction des évènements de la truie.
		/// </summary>
		/// <param name="breedingEvents">Les évènements.</param>
		/// <returns>Les périodes de lactation.</returns>
		public static List<LactationPeriod> GetLactationPeriods(List<SowSheetBreedingEvent> breedingEvents)
		{
			//Contracts.
			if (breedingEvents == null)
			{
				throw new ArgumentNullException("breedingEvents");
			}

			var lactationPeriods = new List<LactationPeriod>();
			LactationPeriod lactationPeriod = null;
			// Events are processed in list order, so the caller must pass them sorted by date. A
			// weaning before any farrowing or piglet count has no period to update.
			foreach (var breedingEvent in breedingEvents)
			{
				switch (breedingEvent.Kind)
				{
					// A piglet count opens a period but does not add it to the result. It appears
					// in the result only if an adoptive weaning closes it later.
					case BreedingEventKind.FarrowingPigletCounting:
						lactationPeriod = new LactationPeriod
						{
							StartEventId = breedingEvent.Id,
							StartEventKind = breedingEvent.Kind,
							StartDate = breedingEvent.EventDate.Value,
							StartBatchId = breedingEvent.BatchId,
							StartLocalizationId = breedingEvent.LocalizationId
						};
						break;
					case BreedingEventKind.Farrowing:
						lactationPeriod = new LactationPeriod
						{
							StartEventId = breedingEvent.Id,
							StartEventKind = breedingEvent.Kind,
							StartDate = breedingEvent.EventDate.Value,
							StartBatchId = breedingEvent.BatchId,
							StartLocalizationId = breedingEvent.LocalizationId,
							LivebornNumber = ((SowSheetBreedingFarrowing)breedingEvent).LivebornNumber,
							AdoptedNumber = ((SowSheetBreedingFarrowing)breedingEvent).AdoptedNumber
						};
						// The period is added as soon as it opens. Weaning events later in the
						// loop change the same object, so those changes show up in the returned
						// list.
						lactationPeriods.Add(lactationPeriod);
						break;
					case BreedingEventKind.Weaning:
						if (lactationPeriod == null)
						{
							break;
						}
						if (breedingEvent.Nature == BreedingEventNature.PartialWeaning)
						{
							// A partial weaning only records the number weaned and its date. The
							// period stays open.
							lactationPeriod.PartialWeanedByNumber = ((SowSheetBreedingWeaning)breedingEvent).WeanedByNumber;
							lactationPeriod.PartialWeaningDate = breedingEvent.EventDate;
						}
						else
						{
							lactationPeriod.EndEventId = breedingEvent.Id;
							lactationPeriod.EndEventKind = breedingEvent.Kind;
							lactationPeriod.EndDate = breedingEvent.EventDate;
							lactationPeriod.EndBatchId = breedingEvent.BatchId;
							lactationPeriod.EndLocalizationId = breedingEvent.LocalizationId;
							if (breedingEvent.Nature == BreedingEventNature.AdoptiveWeaning)
							{
								// An adoptive weaning replaces the period's adopted count with the
								// one from the weaning event, then adds the period to the result.
								lactationPeriod.AdoptedNumber = ((SowSheetBreedingAdoptiveWeaning)breedingEvent).AdoptedNumber;
								lactationPeriods.Add(lactationPeriod);
							}

							// A full weaning closes the current period and opens a new one at the
							// same date, for a sow that keeps nursing adopted piglets. Like a
							// period opened by a piglet count, it is returned only if an adoptive
							// weaning ends it.
							lactationPeriod = new LactationPeriod
							{
								StartEventId = breedingEvent.Id,
								StartEventKind = breedingEvent.Kind,
								StartDate = breedingEvent.EventDate.Value,
								StartBatchId = breedingEvent.BatchId,
								StartLocalizationId = breedingEvent.LocalizationId
							};
						}
						break;
				}
			}

			return lactationPeriods;
		}
	}
}
