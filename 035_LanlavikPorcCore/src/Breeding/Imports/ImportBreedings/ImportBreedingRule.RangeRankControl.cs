/*
 * Assigns a parity to each real female breeding event in an import and fills in coverings that the
 * data implies but lacks. RangeRankControl sorts the events into one list, walks it once per
 * breeder, and carries the previous event and the current cycle in local state that is cleared
 * whenever the breeder changes. Most parities come from the previous event's parity, and
 * BreederRule.GetLastParity supplies bounds when there is no history or the animal was bought in.
 * Abortions and farrowings without a usable covering get a new non-real covering added to
 * dicoEvents, which later events in the same pass never visit.
 */
namespace Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	using Lanlavik;

	using Lanlavik.Porc.Core;
	using Lanlavik.Porc.Core.Breeding;
	using Lanlavik.Porc.Core.Breeding.Imports;
	using Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings;
	using Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.Readers;
	using Lanlavik.Porc.Core.Breeding.Preferences;
	using Lanlavik.Porc.Core.Common;

	using Lanlavik.Data;

	public static partial class ImportBreedingRule
	{
		/// <summary>
		/// Mutates its inputs in place. It sets EventParity on each processed item, flags
		/// out-of-cycle pregnancy checks as deleted and removes them, and adds deduced coverings to
		/// dicoEvents. The other collections are only forwarded to BreedingEventRemarkValueUpdate.
		/// </summary>
		public static void RangeRankControl(Dictionary<ImportBreedingEventIndex, ImportBreedingEvent> dicoEvents, List<ImportBreedingEventRemarkValue> remarkValues, List<ImportBreedingEventPigletMortalityValue> pigletMortalityValues, PreferenceLimit preferenceLimit, Dictionary<ImportBreedingFarmCodeIndex, ImportBreedingTattooing> tattooings)
		{
			// The limits without a preferenceLimit source are fixed. The others fall back to the
			// literal only when preferenceLimit is null. If preferenceLimit exists but a limit is
			// unset, GetValueOrDefault yields 0.
			int farrowingPregnancyDurationMax = 200;
			int giltFirstCoveringAgeMin = (preferenceLimit != null) ? preferenceLimit.GiltFirstCoveringAgeMin.GetValueOrDefault() : 140;
			int coveringFarrowingIntervalMax = (preferenceLimit != null) ? preferenceLimit.CoveringFarrowingIntervalMax.GetValueOrDefault() : 122;
			int coveringFarrowingIntervalMid = 114;
			int coveringFarrowingIntervalMin = (preferenceLimit != null) ? preferenceLimit.CoveringFarrowingIntervalMin.GetValueOrDefault() : 100;
			int weaningPigletsAgeMax = (preferenceLimit != null) ? preferenceLimit.WeaningPigletsAgeMax.GetValueOrDefault() : 99;
			int weaningPigletsAgeMin = 21;
			// ret, verifMargin and countToOneNotMyImputation are fixed values that are only passed
			// through to BreederRule.GetLastParity.
			decimal ret = 30M;
			decimal verifMargin = 4M;
			decimal countToOneNotMyImputation = 0M;
			int cyclesMaxNumber = (preferenceLimit != null) ? preferenceLimit.CyclesMaxNumber.GetValueOrDefault() : 25;
			// parityDateDifferenceMin and abortionParityMin both read
			// CoveringAbortionNewParityIntervalMin, so both default to 29.
			int parityDateDifferenceMin = (preferenceLimit != null) ? preferenceLimit.CoveringAbortionNewParityIntervalMin.GetValueOrDefault() : 29;
			int coveringAbortionIntervalMax = (preferenceLimit != null) ? preferenceLimit.CoveringAbortionIntervalMax.GetValueOrDefault() : 106;
			int abortionParityMin = (preferenceLimit != null) ? preferenceLimit.CoveringAbortionNewParityIntervalMin.GetValueOrDefault() : 29;
			// A null or empty dictionary leaves everything untouched.
			if (dicoEvents.IsNotNullOrEmpty())
			{
				// The sort groups each breeder's events together in date order, and the reset on
				// breeder change depends on that grouping. ToList takes a snapshot, so adding to
				// or removing from dicoEvents inside the loop does not disturb iteration.
				List<ImportBreedingEvent> imports = dicoEvents.Values.OrderBy((ImportBreedingEvent item) => item.FarmId).ThenBy((ImportBreedingEvent item) => item.BreederId).ThenBy((ImportBreedingEvent item) => item.EventDate).ThenBy((ImportBreedingEvent item) => item.SequenceNumberForSorting).ThenBy((ImportBreedingEvent item) => item.EventKind).ToList();
				// refX fields describe the previous processed event of the current breeder, and
				// currentProcessingX fields describe the event being handled.
				Guid? refBreederId = null;
				DateTime? refBirthdate = null;
				DateTime? entryEventDate = null;
				int indEntryEvent = 0;
				BreedingEventKind? refEventKind = null;
				BreedingEventNature? refEventNature = null;
				DateTime? refEventDate = null;
				int? refEventParity = null;
				BreedingEventKind? currentProcessingEventKind = null;
				BreedingEventNature? currentProcessingEventNature = null;
				DateTime? currentProcessingEventDate = null;
				int currentProcessingEventAge = 0;
				int? currentProcessingEventParity = null;
				bool isCycleInProgress = false;
				bool isCoveringDuringLactation = false;
				// The parentClone fields hold the cycle's fertilising covering: its date, parity
				// and up to four boars. Farrowings with tattooing copy these fields, and Exit
				// reads the parity.
				DateTime? parentCloneFertilisingCoveringDate = null;
				int parentCloneParity = 0;
				string parentCodeCloneNoBoar1 = null;
				string parentCodeCloneBreedCodeBoar1 = null;
				Guid? parentCloneIdNoBoar1 = null;
				string parentCodeCloneNoBoar2 = null;
				string parentCodeCloneBreedCodeBoar2 = null;
				Guid? parentCloneIdNoBoar2 = null;
				string parentCodeCloneNoBoar3 = null;
				string parentCodeCloneBreedCodeBoar3 = null;
				Guid? parentCloneIdNoBoar3 = null;
				string parentCodeCloneNoBoar4 = null;
				string parentCodeCloneBreedCodeBoar4 = null;
				Guid? parentCloneIdNoBoar4 = null;
				// These hold the last farrowing or abortion and the last full weaning. They define
				// the lactation window used when placing a deduced covering.
				DateTime? lastEndOfGestationDate = null;
				int lastEndOfGestationParity = 0;
				DateTime? weanedFarrowingDate = null;
				DateTime? weaningDate = null;
				int weaningParity = 0;
				// The outputs of BreederRule.GetLastParity, used as index 0 = first, 1 = last, 2 =
				// intervention parity. They are overwritten before every use.
				int shortCycleFirstParity = 0;
				int shortCycleLastParity = 0;
				int shortCycleInterventionParity = 0;
				// isCoveringFound marks a covering in the open cycle. isFarrowingFound marks a
				// farrowing not yet closed by a full weaning.
				bool isCoveringFound = false;
				bool isFarrowingFound = false;
				for (int i = 0; i < imports.Count; i = i + 1)
				{
					ImportBreedingEvent item = imports[i];
					if (!item.IsDelete && item.Sex != Sex.Male)
					{
						// Non-real events, including the deduced coverings this method creates,
						// are skipped and keep whatever parity they already carry.
						if (item.IsReal.GetValueOrDefault())
						{
							// A pregnancy check reaching here with no cycle open and no covering
							// during lactation has nothing to belong to, so it is dropped. It also
							// leaves the ref and current state untouched, so the next event
							// compares with the one before the check.
							if (item.EventKind == BreedingEventKind.PregnancyCheck && !isCycleInProgress && !isCoveringDuringLactation)
							{
								BreedingEventRemarkValueUpdate(item.EventKind, item.BreedingEventId, remarkValues, pigletMortalityValues, tattooings);
								item.IsDelete = true;
								// The key is rebuilt from the same four fields used when deduced
								// events are added, so it matches the dictionary entry of this
								// check.
								ImportBreedingEventIndex newIndex = default(ImportBreedingEventIndex);
								newIndex.FarmId = item.FarmId.GetValueOrDefault();
								newIndex.BreederId = item.BreederId;
								newIndex.EventDate = item.EventDate.GetValueOrDefault();
								newIndex.Kind = item.EventKind;
								ImportBreedingEventIndex index = newIndex;
								dicoEvents.Remove(index);
							}
							else
							{
								// The first item has no refBreederId and needs no reset, because
								// all state starts cleared. A new breeder clears the cycle state
								// so nothing carries across animals.
								if (!GuidHelper.IsNullOrEmpty(refBreederId) && !GuidHelper.IsEqual(item.BreederId, refBreederId))
								{
									entryEventDate = null;
									indEntryEvent = 0;
									refEventKind = null;
									refEventNature = null;
									refEventDate = null;
									refEventParity = null;
									currentProcessingEventKind = null;
									currentProcessingEventNature = null;
									currentProcessingEventDate = null;
									currentProcessingEventAge = 0;
									currentProcessingEventParity = null;
									isCycleInProgress = false;
									isCoveringDuringLactation = false;
									parentCloneFertilisingCoveringDate = null;
									parentCloneParity = 0;
									parentCodeCloneNoBoar1 = null;
									parentCodeCloneBreedCodeBoar1 = null;
									parentCloneIdNoBoar1 = null;
									parentCodeCloneNoBoar2 = null;
									parentCodeCloneBreedCodeBoar2 = null;
									parentCloneIdNoBoar2 = null;
									parentCodeCloneNoBoar3 = null;
									parentCodeCloneBreedCodeBoar3 = null;
									parentCloneIdNoBoar3 = null;
									parentCodeCloneNoBoar4 = null;
									parentCodeCloneBreedCodeBoar4 = null;
									parentCloneIdNoBoar4 = null;
									lastEndOfGestationDate = null;
									lastEndOfGestationParity = 0;
									weanedFarrowingDate = null;
									weaningDate = null;
									weaningParity = 0;
									isCoveringFound = false;
									isFarrowingFound = false;
								}
								refBreederId = item.BreederId;
								refBirthdate = item.Birthdate;
								// The shift happens after any reset, so the first event of a
								// breeder sees null ref values, and refEventParity + 1 is then
								// null through lifted arithmetic.
								refEventKind = currentProcessingEventKind;
								refEventNature = currentProcessingEventNature;
								refEventDate = currentProcessingEventDate;
								refEventParity = currentProcessingEventParity;
								currentProcessingEventKind = item.EventKind;
								currentProcessingEventNature = item.EventNature;
								currentProcessingEventDate = item.EventDate;
								// EventParityOrigin is the parity delivered with the import, 0
								// when absent. It is checked against the GetLastParity bounds
								// rather than trusted.
								currentProcessingEventAge = item.EventParityOrigin.GetValueOrDefault();
								if (currentProcessingEventKind == BreedingEventKind.Entry)
								{
									// An entry after a real covering that was itself dated before
									// entry, after a covering in this cycle, or by transfer keeps
									// the previous parity.
									bool isPreviousCoveringBeforeEntry = refEventKind == BreedingEventKind.Covering && refEventNature == BreedingEventNature.DeducedBeforeEntry;
									if (isPreviousCoveringBeforeEntry || isCoveringFound || currentProcessingEventNature == BreedingEventNature.TransferEntry)
									{
										currentProcessingEventParity = refEventParity;
									}
									else
									{
										// With no history, GetLastParity is asked, without a check
										// date, what parities are plausible between birth and
										// entry.
										DateTime referenceDate = refBirthdate.Value;
										DateTime evtDate = currentProcessingEventDate.Value;
										DateTime? verifDate = null;
										int[] array = BreederRule.GetLastParity(referenceDate, evtDate, verifDate, farrowingPregnancyDurationMax, giltFirstCoveringAgeMin, coveringFarrowingIntervalMin, coveringFarrowingIntervalMax, coveringFarrowingIntervalMid, weaningPigletsAgeMax, weaningPigletsAgeMin, ret, countToOneNotMyImputation, verifMargin, parityDateDifferenceMin, cyclesMaxNumber);
										shortCycleFirstParity = array[0];
										shortCycleLastParity = array[1];
										shortCycleInterventionParity = array[2];
										// Example: first=1, last=3, intervention=5. An origin of 5
										// is kept. An origin of 0 or 6 is out of range and gives
										// 3. An origin of 4 is last+1 and also gives 3.
										currentProcessingEventParity = (currentProcessingEventAge < shortCycleFirstParity || currentProcessingEventAge > shortCycleInterventionParity || currentProcessingEventAge - shortCycleLastParity == 1) ? shortCycleLastParity : currentProcessingEventAge;
									}
									// Only purchase entries record a date and list index. These
									// are used to bound parity for the next heat or covering and
									// to back-fill the entry parity when a deduced covering falls
									// before it.
									if (currentProcessingEventNature == BreedingEventNature.Purchase)
									{
										entryEventDate = currentProcessingEventDate;
										indEntryEvent = i;
									}
								}
								else if (currentProcessingEventKind == BreedingEventKind.Heat)
								{
									// A heat within an open cycle repeats that cycle's parity.
									if (isCycleInProgress)
									{
										currentProcessingEventParity = refEventParity;
									}
									else if (refEventKind == BreedingEventKind.Entry && refEventNature == BreedingEventNature.Purchase)
									{
										// Directly after a purchase, the heat date is checked
										// against what the birth and entry dates allow.
										DateTime referenceDate = refBirthdate.Value;
										DateTime evtDate = entryEventDate.Value;
										DateTime? verifDate = currentProcessingEventDate;
										int[] array = BreederRule.GetLastParity(referenceDate, evtDate, verifDate, farrowingPregnancyDurationMax, giltFirstCoveringAgeMin, coveringFarrowingIntervalMin, coveringFarrowingIntervalMax, coveringFarrowingIntervalMid, weaningPigletsAgeMax, weaningPigletsAgeMin, ret, countToOneNotMyImputation, verifMargin, parityDateDifferenceMin, cyclesMaxNumber);
										shortCycleFirstParity = array[0];
										shortCycleLastParity = array[1];
										shortCycleInterventionParity = array[2];
										// The candidate is the larger of the imported parity and
										// previous+1. Example: ref=2, origin 1, range 1..4 gives
										// 3. With range 1..2 it falls back to max(last, 3).
										int? candidateParity = currentProcessingEventAge > refEventParity + 1 ? currentProcessingEventAge : refEventParity + 1;
										if (candidateParity >= shortCycleFirstParity && candidateParity <= shortCycleInterventionParity)
										{
											currentProcessingEventParity = candidateParity;
										}
										else
										{
											currentProcessingEventParity = shortCycleLastParity > refEventParity + 1 ? shortCycleLastParity : refEventParity + 1;
										}
									}
									else
									{
										// Otherwise a heat outside a cycle opens the next parity.
										currentProcessingEventParity = refEventParity + 1;
									}
									// A heat opens a cycle but clears isCoveringFound, so a later
									// abortion or farrowing needs a covering after this heat.
									isCycleInProgress = true;
									isCoveringFound = false;
								}
								else if (currentProcessingEventKind == BreedingEventKind.Covering)
								{
									// Only a covering that starts a new cycle while a farrowing is
									// open sets this flag back to true.
									isCoveringDuringLactation = false;
									// A covering already marked as dated before entry takes its
									// parity from the GetLastParity range around the entry date.
									// That date is DateTime.MinValue when no purchase entry was
									// seen.
									if (currentProcessingEventNature == BreedingEventNature.DeducedBeforeEntry)
									{
										DateTime referenceDate = refBirthdate.Value;
										DateTime evtDate = entryEventDate.GetValueOrDefault();
										DateTime? verifDate = currentProcessingEventDate;
										int[] array = BreederRule.GetLastParity(referenceDate, evtDate, verifDate, farrowingPregnancyDurationMax, giltFirstCoveringAgeMin, coveringFarrowingIntervalMin, coveringFarrowingIntervalMax, coveringFarrowingIntervalMid, weaningPigletsAgeMax, weaningPigletsAgeMin, ret, countToOneNotMyImputation, verifMargin, parityDateDifferenceMin, cyclesMaxNumber);
										shortCycleFirstParity = array[0];
										shortCycleLastParity = array[1];
										shortCycleInterventionParity = array[2];
										currentProcessingEventParity = (currentProcessingEventAge >= shortCycleFirstParity && currentProcessingEventAge <= shortCycleInterventionParity) ? currentProcessingEventAge : shortCycleLastParity;
									}
									else if (isCycleInProgress && (!isFarrowingFound || refEventKind == BreedingEventKind.Covering || refEventKind == BreedingEventKind.Heat || refEventKind == BreedingEventKind.PregnancyCheck))
									{
										// Repeat coverings, or a covering after heat or pregnancy
										// check, or any covering with no open farrowing, stay in
										// the current cycle's parity.
										currentProcessingEventParity = refEventParity;
									}
									else
									{
										// Reaching here with a farrowing open means the sow is
										// covered before her full weaning, for example straight
										// after a farrowing.
										isCoveringDuringLactation = isFarrowingFound;
										// Same purchase-bounded choice as for a heat; see the heat
										// branch for a worked case.
										if (refEventKind == BreedingEventKind.Entry && refEventNature == BreedingEventNature.Purchase)
										{
											DateTime referenceDate = refBirthdate.Value;
											DateTime evtDate = entryEventDate.Value;
											DateTime? verifDate = currentProcessingEventDate;
											int[] array = BreederRule.GetLastParity(referenceDate, evtDate, verifDate, farrowingPregnancyDurationMax, giltFirstCoveringAgeMin, coveringFarrowingIntervalMin, coveringFarrowingIntervalMax, coveringFarrowingIntervalMid, weaningPigletsAgeMax, weaningPigletsAgeMin, ret, countToOneNotMyImputation, verifMargin, parityDateDifferenceMin, cyclesMaxNumber);
											shortCycleFirstParity = array[0];
											shortCycleLastParity = array[1];
											shortCycleInterventionParity = array[2];
											int? candidateParity = currentProcessingEventAge > refEventParity + 1 ? currentProcessingEventAge : refEventParity + 1;
											if (candidateParity >= shortCycleFirstParity && candidateParity <= shortCycleInterventionParity)
											{
												currentProcessingEventParity = candidateParity;
											}
											else
											{
												currentProcessingEventParity = shortCycleLastParity > refEventParity + 1 ? shortCycleLastParity : refEventParity + 1;
											}
										}
										else
										{
											currentProcessingEventParity = refEventParity + 1;
										}
									}
									// Every covering, including a repeat one, becomes the
									// fertilising covering. The last covering of a cycle therefore
									// supplies the date, parity and boars.
									parentCloneFertilisingCoveringDate = currentProcessingEventDate;
									parentCloneParity = currentProcessingEventParity.GetValueOrDefault();
									parentCodeCloneNoBoar1 = item.CodeNoBoar1;
									parentCodeCloneBreedCodeBoar1 = item.BreedCodeBoar1;
									parentCloneIdNoBoar1 = item.IdNoBoar1;
									parentCodeCloneNoBoar2 = item.CodeNoBoar2;
									parentCodeCloneBreedCodeBoar2 = item.BreedCodeBoar2;
									parentCloneIdNoBoar2 = item.IdNoBoar2;
									parentCodeCloneNoBoar3 = item.CodeNoBoar3;
									parentCodeCloneBreedCodeBoar3 = item.BreedCodeBoar3;
									parentCloneIdNoBoar3 = item.IdNoBoar3;
									parentCodeCloneNoBoar4 = item.CodeNoBoar4;
									parentCodeCloneBreedCodeBoar4 = item.BreedCodeBoar4;
									parentCloneIdNoBoar4 = item.IdNoBoar4;
									isCycleInProgress = true;
									isCoveringFound = true;
								}
								else if (currentProcessingEventKind == BreedingEventKind.PregnancyCheck)
								{
									// Only checks kept by the earlier filter get here, so when no
									// cycle is open the sow was covered during lactation and the
									// check counts for the next parity.
									currentProcessingEventParity = isCycleInProgress ? refEventParity : refEventParity + 1;
									isCycleInProgress = true;
								}
								else if (currentProcessingEventKind == BreedingEventKind.Abortion)
								{
									// Parity for an abortion follows the same three cases as for a
									// farrowing, but with a different look-back.
									if (isCycleInProgress)
									{
										currentProcessingEventParity = refEventParity;
									}
									else if (!refEventParity.HasValue)
									{
										DateTime referenceDate = refBirthdate.Value;
										DateTime evtDate = entryEventDate.GetValueOrDefault();
										// With the default of 29, the check date is 30 days before
										// the abortion. The result is never below parity 1.
										DateTime? verifDate = currentProcessingEventDate.Value.AddDays(-(abortionParityMin + 1));
										int[] array = BreederRule.GetLastParity(referenceDate, evtDate, verifDate, farrowingPregnancyDurationMax, giltFirstCoveringAgeMin, coveringFarrowingIntervalMin, coveringFarrowingIntervalMax, coveringFarrowingIntervalMid, weaningPigletsAgeMax, weaningPigletsAgeMin, ret, countToOneNotMyImputation, verifMargin, parityDateDifferenceMin, cyclesMaxNumber);
										currentProcessingEventParity = array[1] > 1 ? array[1] : 1;
									}
									else
									{
										currentProcessingEventParity = refEventParity + 1;
									}
									// A covering is deduced when the cycle has none, or its
									// covering is more than coveringAbortionIntervalMax (default
									// 106) days before the abortion at the same parity.
									// Short-circuiting means .Value is only read after a covering
									// set the date.
									if (!isCoveringFound || (currentProcessingEventParity == parentCloneParity && (currentProcessingEventDate.Value - parentCloneFertilisingCoveringDate.Value).Days > coveringAbortionIntervalMax))
									{
										isCoveringDuringLactation = false;
										ImportBreedingEvent deducedCovering = new ImportBreedingEvent();
										deducedCovering.EventKind = BreedingEventKind.Covering;
										// The deduced covering is placed 96 days before the
										// abortion.
										deducedCovering.EventDate = currentProcessingEventDate.Value.AddDays(-96);
										if (DateHelper.IsLessThan(deducedCovering.EventDate, entryEventDate, DateComparisonType.DateOnly))
										{
											deducedCovering.EventNature = BreedingEventNature.DeducedBeforeEntry;
											// A covering before the purchase entry means the sow
											// arrived already in this parity, so the entry event
											// takes it.
											imports[indEntryEvent].EventParity = currentProcessingEventParity;
										}
										else if (currentProcessingEventParity > 1 && currentProcessingEventParity == weaningParity + 1 && DateHelper.IsGreaterThanOrEqualTo(deducedCovering.EventDate, weanedFarrowingDate, DateComparisonType.DateOnly) && DateHelper.IsLessThanOrEqualTo(deducedCovering.EventDate, weaningDate, DateComparisonType.DateOnly))
										{
											// Example: weaningParity=2, parity 3, and the deduced
											// date between the weaned farrowing and the weaning.
											// The covering is placed in lactation and Exit then
											// uses its parity.
											deducedCovering.EventNature = BreedingEventNature.Deduced;
											isCoveringDuringLactation = true;
										}
										else if (isCoveringFound)
										{
											// Reached only when a covering existed but was too
											// early, and the 96-day date is kept as is.
											deducedCovering.EventNature = BreedingEventNature.Deduced;
										}
										else
										{
											deducedCovering.EventNature = BreedingEventNature.Deduced;
											// With no covering in the cycle, the deduced date is
											// not allowed to fall before the previous event.
											deducedCovering.EventDate = DateHelper.IsGreaterThan(deducedCovering.EventDate, refEventDate, DateComparisonType.DateOnly) ? deducedCovering.EventDate : refEventDate;
										}
										// The deduced event gets a fresh id and copies the
										// animal's identity fields. It is marked non-real so any
										// later pass with this rule skips it.
										deducedCovering.BreedingEventId = Guid.NewGuid();
										deducedCovering.FarmId = item.FarmId;
										deducedCovering.CodeAnimal = item.CodeAnimal;
										deducedCovering.BreederId = item.BreederId;
										deducedCovering.Sex = item.Sex;
										deducedCovering.Birthdate = item.Birthdate;
										deducedCovering.SequenceNumberForSorting = 1;
										deducedCovering.EventParity = currentProcessingEventParity;
										deducedCovering.ProductionUnitId = item.ProductionUnitId;
										deducedCovering.IsReal = false;
										ImportBreedingEventIndex deducedIndex = default(ImportBreedingEventIndex);
										deducedIndex.FarmId = deducedCovering.FarmId.GetValueOrDefault();
										deducedIndex.BreederId = deducedCovering.BreederId;
										deducedIndex.EventDate = deducedCovering.EventDate.GetValueOrDefault();
										deducedIndex.Kind = deducedCovering.EventKind;
										// Dictionary.Add throws if an event with the same farm,
										// breeder, date and Covering kind is already present.
										dicoEvents.Add(deducedIndex, deducedCovering);
										// The deduced covering becomes the fertilising covering
										// with no known boars, so a later tattooing farrowing
										// copies nulls.
										parentCloneFertilisingCoveringDate = deducedCovering.EventDate;
										parentCloneParity = currentProcessingEventParity.GetValueOrDefault();
										parentCodeCloneNoBoar1 = null;
										parentCodeCloneBreedCodeBoar1 = null;
										parentCloneIdNoBoar1 = null;
										parentCodeCloneNoBoar2 = null;
										parentCodeCloneBreedCodeBoar2 = null;
										parentCloneIdNoBoar2 = null;
										parentCodeCloneNoBoar3 = null;
										parentCodeCloneBreedCodeBoar3 = null;
										parentCloneIdNoBoar3 = null;
										parentCodeCloneNoBoar4 = null;
										parentCodeCloneBreedCodeBoar4 = null;
										parentCloneIdNoBoar4 = null;
									}
									// The cycle closes when the abortion is more than
									// abortionParityMin days after the fertilising covering at the
									// same parity. Example: covering on day 0 and abortion on day
									// 40 with the default 29 ends the cycle, while day 20 leaves
									// it open. The date is set by this point, by a real or a
									// deduced covering.
									isCycleInProgress = !(currentProcessingEventParity == parentCloneParity && (currentProcessingEventDate.Value - parentCloneFertilisingCoveringDate.Value).Days > abortionParityMin);
									// An abortion counts as an end of gestation, so a following
									// weaning takes this parity.
									lastEndOfGestationDate = currentProcessingEventDate;
									lastEndOfGestationParity = currentProcessingEventParity.GetValueOrDefault();
									isCoveringFound = false;
								}
								else if (currentProcessingEventKind == BreedingEventKind.Farrowing)
								{
									// Parity for a farrowing: same cycle keeps the previous
									// parity, no history asks GetLastParity, otherwise previous+1.
									if (isCycleInProgress)
									{
										currentProcessingEventParity = refEventParity;
									}
									else if (!refEventParity.HasValue)
									{
										DateTime referenceDate = refBirthdate.Value;
										DateTime evtDate = entryEventDate.GetValueOrDefault();
										// The look-back of 114 days equals the value passed as
										// coveringFarrowingIntervalMid.
										DateTime? verifDate = currentProcessingEventDate.Value.AddDays(-114);
										int[] array = BreederRule.GetLastParity(referenceDate, evtDate, verifDate, farrowingPregnancyDurationMax, giltFirstCoveringAgeMin, coveringFarrowingIntervalMin, coveringFarrowingIntervalMax, coveringFarrowingIntervalMid, weaningPigletsAgeMax, weaningPigletsAgeMin, ret, countToOneNotMyImputation, verifMargin, parityDateDifferenceMin, cyclesMaxNumber);
										currentProcessingEventParity = array[1] > 1 ? array[1] : 1;
									}
									else
									{
										currentProcessingEventParity = refEventParity + 1;
									}
									// Same rule as for an abortion, with the gestation limit taken
									// from Constants.JrsGesMaxIFIP.
									if (!isCoveringFound || (currentProcessingEventParity == parentCloneParity && (currentProcessingEventDate.Value - parentCloneFertilisingCoveringDate.Value).Days > Constants.JrsGesMaxIFIP))
									{
										isCoveringDuringLactation = false;
										ImportBreedingEvent deducedCovering = new ImportBreedingEvent();
										deducedCovering.EventKind = BreedingEventKind.Covering;
										// The deduced covering is placed 114 days before the
										// farrowing.
										deducedCovering.EventDate = currentProcessingEventDate.Value.AddDays(-114);
										if (DateHelper.IsLessThan(deducedCovering.EventDate, entryEventDate, DateComparisonType.DateOnly))
										{
											deducedCovering.EventNature = BreedingEventNature.DeducedBeforeEntry;
											imports[indEntryEvent].EventParity = currentProcessingEventParity;
										}
										else if (currentProcessingEventParity > 1 && currentProcessingEventParity == weaningParity + 1 && DateHelper.IsGreaterThanOrEqualTo(deducedCovering.EventDate, weanedFarrowingDate, DateComparisonType.DateOnly) && DateHelper.IsLessThanOrEqualTo(deducedCovering.EventDate, weaningDate, DateComparisonType.DateOnly))
										{
											// Here the nature is Deduced, as in the abortion
											// branch for the same case.
											deducedCovering.EventNature = BreedingEventNature.Deduced;
											isCoveringDuringLactation = true;
										}
										else if (isCoveringFound)
										{
											deducedCovering.EventNature = BreedingEventNature.Deduced;
										}
										else
										{
											deducedCovering.EventNature = BreedingEventNature.Deduced;
											// No covering in the cycle: the date is kept no
											// earlier than the previous event.
											deducedCovering.EventDate = DateHelper.IsGreaterThan(deducedCovering.EventDate, refEventDate, DateComparisonType.DateOnly) ? deducedCovering.EventDate : refEventDate;
										}
										deducedCovering.BreedingEventId = Guid.NewGuid();
										deducedCovering.FarmId = item.FarmId;
										deducedCovering.CodeAnimal = item.CodeAnimal;
										deducedCovering.BreederId = item.BreederId;
										deducedCovering.Sex = item.Sex;
										deducedCovering.Birthdate = item.Birthdate;
										deducedCovering.SequenceNumberForSorting = 1;
										deducedCovering.EventParity = currentProcessingEventParity;
										deducedCovering.ProductionUnitId = item.ProductionUnitId;
										deducedCovering.IsReal = false;
										ImportBreedingEventIndex deducedIndex = default(ImportBreedingEventIndex);
										deducedIndex.FarmId = deducedCovering.FarmId.GetValueOrDefault();
										deducedIndex.BreederId = deducedCovering.BreederId;
										deducedIndex.EventDate = deducedCovering.EventDate.GetValueOrDefault();
										deducedIndex.Kind = deducedCovering.EventKind;
										// A duplicate key throws here, as in the abortion branch.
										dicoEvents.Add(deducedIndex, deducedCovering);
										parentCloneFertilisingCoveringDate = deducedCovering.EventDate;
										parentCloneParity = currentProcessingEventParity.GetValueOrDefault();
										parentCodeCloneNoBoar1 = null;
										parentCodeCloneBreedCodeBoar1 = null;
										parentCloneIdNoBoar1 = null;
										parentCodeCloneNoBoar2 = null;
										parentCodeCloneBreedCodeBoar2 = null;
										parentCloneIdNoBoar2 = null;
										parentCodeCloneNoBoar3 = null;
										parentCodeCloneBreedCodeBoar3 = null;
										parentCloneIdNoBoar3 = null;
										parentCodeCloneNoBoar4 = null;
										parentCodeCloneBreedCodeBoar4 = null;
										parentCloneIdNoBoar4 = null;
									}
									// A farrowing with tattooing receives the fertilising
									// covering's date and boars, whether real or deduced.
									if (item.FarrowingWithTattooing)
									{
										item.FertilisingCoveringDate = parentCloneFertilisingCoveringDate;
										item.CodeNoBoar1 = parentCodeCloneNoBoar1;
										item.BreedCodeBoar1 = parentCodeCloneBreedCodeBoar1;
										item.IdNoBoar1 = parentCloneIdNoBoar1;
										item.CodeNoBoar2 = parentCodeCloneNoBoar2;
										item.BreedCodeBoar2 = parentCodeCloneBreedCodeBoar2;
										item.IdNoBoar2 = parentCloneIdNoBoar2;
										item.CodeNoBoar3 = parentCodeCloneNoBoar3;
										item.BreedCodeBoar3 = parentCodeCloneBreedCodeBoar3;
										item.IdNoBoar3 = parentCloneIdNoBoar3;
										item.CodeNoBoar4 = parentCodeCloneNoBoar4;
										item.BreedCodeBoar4 = parentCodeCloneBreedCodeBoar4;
										item.IdNoBoar4 = parentCloneIdNoBoar4;
									}
									// The cycle stays open through lactation until a full weaning,
									// and isFarrowingFound lets a covering in that time be seen as
									// during lactation.
									isCycleInProgress = true;
									lastEndOfGestationDate = currentProcessingEventDate;
									lastEndOfGestationParity = currentProcessingEventParity.GetValueOrDefault();
									isCoveringFound = false;
									isFarrowingFound = true;
								}
								else if (currentProcessingEventKind == BreedingEventKind.Weaning)
								{
									// A weaning belongs to the last farrowing or abortion, not to
									// the previous event.
									currentProcessingEventParity = lastEndOfGestationParity;
									// A partial weaning keeps the cycle and lactation open. Only a
									// full weaning closes them and records the window for later
									// deduced coverings.
									if (currentProcessingEventNature != BreedingEventNature.PartialWeaning)
									{
										isCycleInProgress = false;
										weanedFarrowingDate = lastEndOfGestationDate;
										weaningDate = currentProcessingEventDate;
										weaningParity = currentProcessingEventParity.GetValueOrDefault();
										isFarrowingFound = false;
									}
								}
								else if (currentProcessingEventKind == BreedingEventKind.Exit)
								{
									// After a covering during lactation, an exit belongs to that
									// covering's new parity rather than the previous event's.
									currentProcessingEventParity = isCoveringDuringLactation ? parentCloneParity : refEventParity;
								}
								// Every kept real female event gets the computed parity, which may
								// be null when no rule produced one.
								item.EventParity = currentProcessingEventParity;
							}
						}
					}
				}
			}
		}
	}
}
