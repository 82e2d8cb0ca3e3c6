/*
 * Validates a combined farrowing and weaning entry for a sow against her dated events, her
 * presences on production units and the unit's preference limits, and adjusts the related covering
 * data along the way. Check is the main path. It checks mandatory values, presence, same-day
 * duplicates and order against neighbouring events first, then finds, re-dates or estimates the
 * fertilizing covering, then checks counts, weights, mortality and the piglet balance. Most stages
 * run only while the result is still a success, so an early error hides later ones. Check also
 * changes its inputs: sow.Events, the entry's Parity and, through CheckBalance, its piglet counts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Inputs.Coverings;
using Lanlavik.Porc.Core.Breeding.Inputs.Farrowings;
using Lanlavik.Porc.Core.Breeding.Inputs.Weanings;
using Lanlavik.Porc.Core.Breeding.PigletMortalityValues;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings
{
    /// <summary>
    /// Règles métier sur la mise-bas sevrage
    /// </summary>
    public static class BreedingFarrowingWeaningRule
    {
        #region Calcul et recalcul

        /// <summary>
        /// Récupérer la dernière saillie fécondante par rapport à la date de mise-bas et à l'idée de la mise-bas
        /// </summary>
        public static BreedingEvent GetFertilizeCovering(BreedingFarrowingWeaning farrowingWeaning, FarrowingWeaningSow sow)
        {
            // The event carrying this entry's FarrowingId is removed before the herd state is
            // computed, so an edited farrowing is not judged against itself. With a farrowing
            // date, the state is taken at that date; otherwise the dateless overload is used. The
            // result stays null unless the state is gestating or the positive-ultrasonography case
            // below applies.
            if (farrowingWeaning == null)
            {
                throw new ArgumentNullException("farrowingWeaning");
            }
            if (sow == null)
            {
                throw new ArgumentNullException("sow");
            }
            BreedingEvent result = null;

            PhysiologicalHerdResult herd = null;
            if (farrowingWeaning.FarrowingDate.HasValue)
            {
                herd = SowRule.GetPhysiologicalHerd(sow.Events.Where(item => !GuidHelper.IsEqual(item.Id, farrowingWeaning.FarrowingId)).ToList(), farrowingWeaning.FarrowingDate.Value);
            }
            else
            {
                herd = SowRule.GetPhysiologicalHerd(sow.Events.Where(item => !GuidHelper.IsEqual(item.Id, farrowingWeaning.FarrowingId)).ToList());
            }

            // In the gestating state, the herd's reference event is returned as the fertilizing
            // covering without any further test on its kind.
            if (herd.PhysiologicalHerd == PhysiologicalHerd.Gestating)
            {
                result = herd.ReferenceEvent;
            }
            else if (herd.PhysiologicalHerd == PhysiologicalHerd.Null && (herd.ReferenceEvent != null && herd.ReferenceEvent.Kind == BreedingEventKind.Ultrasonography && herd.ReferenceEvent.Nature == BreedingEventNature.Positive))
            {
                // State Null with a positive ultrasonography as reference: the latest covering
                // dated strictly before that ultrasonography is taken. For example, coverings on 2
                // and 9 May and an ultrasonography on 30 May give the 9 May covering.
                result = sow.Events.OrderByDescending(item => item.EventDate).FirstOrDefault(item => item.Kind == BreedingEventKind.Covering && DateHelper.IsLessThan(item.EventDate, herd.ReferenceEvent.EventDate));
            }
            return result;
        }

        /// <summary>
        /// Vérifier les valeurs de défaut de la mise-bas sevrage
        /// </summary>
        /// <param name="entity">Entité de défaut de la mise-bas sevrage</param>
        /// <param name="preferenceLimit">Limites sur les préférences de l'unité de production</param>
        /// <returns>Les valeurs remplies sont-elles valides?</returns>
        public static BusinessResult CheckDefaultValueBreedingFarrowingWeaning(DefaultValueBreedingFarrowingWeaning entity, PreferenceLimit preferenceLimit)
        {
            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }
            BusinessResult result = new BusinessResult();
            // The delegated weight rule's violations are merged under the property named by the
            // lambda, so each message lands on the matching default-value field.
            result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => entity.LivebornAverageWeight, BreedingFarrowingRule.CheckDefaultValueWeight(entity.LivebornAverageWeight, preferenceLimit)));
            // The trailing true sits in the same position where Check passes checkWarning, so
            // warnings are always requested when default values are checked.
            result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => entity.WeanedAverageWeight, BreedingWeaningRule.CheckWeanedWeight(entity.WeanedAverageWeight, preferenceLimit, true)));

            // A farrowing and a weaning on the same day pass; only a weaning strictly earlier than
            // the farrowing is an error.
            if (entity.FarrowingDate.HasValue && entity.WeaningDate.HasValue && DateHelper.IsGreaterThan(entity.FarrowingDate.Value, entity.WeaningDate.Value))
            {
                result.AddError(() => entity.WeaningDate, BusinessErrorKindsCore.WeaningDateInvalid, "Core.Breeding.Inputs.Weanings.Errors.WeaningDateBeforeFarrowingDate");
            }

            if (entity.FarrowingDate.HasValue && entity.WeaningDate.HasValue)
            {
                // Age in whole days between the two dates: a farrowing on 1 June and a weaning on
                // 29 June give 28. This block does not depend on the previous one, so a weaning
                // before the farrowing also reaches the maximum-age rule, with a negative age such
                // as -3.
                int pigletsAge = (entity.WeaningDate.Value - entity.FarrowingDate.Value).Days;
                result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => entity.WeaningDate, BreedingWeaningRule.CheckPigletsAgeMax(pigletsAge, preferenceLimit)));
            }
            return result;
        }

        #endregion

        #region Checks

        /// <summary>
        /// Vérifier la validité de la mise-bas sevrage
        /// </summary>
        /// <param name="farrowingWeaning"></param>
        /// <param name="sow">Mère concernée</param>
        /// <param name="productionUnitId">Identifiant de l'unité de production (site) en cours</param>
        /// <param name="preferenceInput">Saisies sur les préférences de l'unité de production</param>
        /// <param name="preferenceLimit">Limites sur les préférences de l'unité de production</param>
        /// <param name="preferenceAverage">Valeurs moyennes sur les préférences de l'unité de production</param>
        /// <param name="batchSchedules">Lots concernés par la mise-bas / sevrage</param>
        /// <param name="checkWarning">Doit on vérifier les warnings</param>
        /// <returns>La mise-bas est-elle valide?</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Faux positif. Le paramètre Sow est bien testé")]
        public static BusinessResult Check(BreedingFarrowingWeaning farrowingWeaning, FarrowingWeaningSow sow, Guid productionUnitId, PreferenceInputProductionUnit preferenceInput, PreferenceLimit preferenceLimit,
            PreferenceAverageValue preferenceAverage, Dictionary<Guid, BatchSchedule> batchSchedules = null, bool checkWarning = true)
        {
            // sow is not among the arguments tested here; it is tested only after the mandatory
            // values pass. When they fail, presence stays null and every later stage is skipped,
            // so a null sow then yields just the mandatory errors instead of an exception.
            BusinessResult result = new BusinessResult();
            if (farrowingWeaning == null)
            {
                throw new ArgumentNullException("farrowingWeaning");
            }
            if (preferenceInput == null)
            {
                throw new ArgumentNullException("preferenceInput");
            }
            if (preferenceLimit == null)
            {
                throw new ArgumentNullException("preferenceLimit");
            }
            if (preferenceAverage == null)
            {
                throw new ArgumentNullException("preferenceAverage");
            }
            // The mandatory checks gate everything else: every later stage either tests
            // result.IsSuccess or needs presence, which is only set inside the success branch.
            // This is also what makes each later .Value read on FarrowingDate and WeaningDate
            // hold.
            result.Merge(CheckMandatoryValues(farrowingWeaning, preferenceInput));
            BreederRangePresence presence = null;
            if (result.IsSuccess)
            {
                if (sow == null)
                {
                    throw new ArgumentNullException("sow");
                }
                // The open presence on the current unit is preferred. Only when there is none does
                // BreederRule.GetPresence pick one for the unit from all presences. The presence
                // found here is reused for the weaning window test and for EntryParity when a
                // covering parity is computed further down.
                presence = sow.Presences.FirstOrDefault(item => item.ProductionUnitId.Equals(productionUnitId) && !item.OutputDate.HasValue) ?? BreederRule.GetPresence(productionUnitId, sow.Presences);
                // The farrowing must fall within the presence on the current unit, the open one
                // when there is one: on or after entry, and on or before exit when there is one.
                // No presence means no error here.
                if (presence != null && (DateHelper.IsGreaterThan(presence.EntryDate, farrowingWeaning.FarrowingDate) || (presence.OutputDate.HasValue && DateHelper.IsLessThan(presence.OutputDate, farrowingWeaning.FarrowingDate))))
                {
                    result.AddError(() => farrowingWeaning.FarrowingDate, BusinessErrorKindsCore.BreederNotPresent,
                                    "Core.Breeding.Inputs.FarrowingWeanings.Errors.BreederNotPresentFarrowingProductionUnit", sow.RegisterNo);
                }
            }

            // Tester la présence de la truie lors de la mise-bas sevrage 
            if (presence != null && (DateHelper.IsGreaterThan(presence.EntryDate, farrowingWeaning.WeaningDate) || (presence.OutputDate.HasValue && DateHelper.IsLessThan(presence.OutputDate, farrowingWeaning.WeaningDate))))
            {
                // The weaning date gets the same window rule as the farrowing date. This test is
                // not guarded by result.IsSuccess, so a farrowing and a weaning both outside the
                // presence are reported in one pass. When no presence was found, nothing is
                // tested.
                result.AddError(() => farrowingWeaning.WeaningDate, BusinessErrorKindsCore.BreederNotPresent,
                                "Core.Breeding.Inputs.FarrowingWeanings.Errors.BreederNotPresentWeaningProductionUnit",
                                sow.RegisterNo);
            }

            // Tester le jour de la mise-bas :
            // ce n'est pas le même jour que le jour de la précédente mise-bas
            if (result.IsSuccess && sow.Events.Exists(item => !item.Id.Equals(farrowingWeaning.FarrowingId) && (item.Kind == BreedingEventKind.Farrowing && DateHelper.IsEqualTo(item.EventDate, farrowingWeaning.FarrowingDate))))
            {
                result.AddError(() => farrowingWeaning.FarrowingDate, BusinessErrorKindsCore.FarrowingWeaning.FarrowingAtSameDate,
                                "Core.Breeding.Inputs.FarrowingWeanings.Errors.FarrowingAtSameDate");
            }
            // Tester le jour du sevrage :
            // ce n'est pas le même jour que le jour du précédent sevrage
            if (result.IsSuccess && sow.Events.Exists(item => !item.Id.Equals(farrowingWeaning.WeaningId) && (item.Kind == BreedingEventKind.Weaning && DateHelper.IsEqualTo(item.EventDate, farrowingWeaning.WeaningDate))))
            {
                result.AddError(() => farrowingWeaning.WeaningDate, BusinessErrorKindsCore.FarrowingWeaning.WeaningAtSameDate,
                                "Core.Breeding.Inputs.FarrowingWeanings.Errors.WeaningAtSameDate");
            }

            // Tester la date de la mise-bas s'il n'y a pas déjà eu une modification
            if (result.IsSuccess)
            {
                // Tester la date de la mise-bas : dernier événement
                if (!sow.Events.Any(item => item.Id.Equals(farrowingWeaning.FarrowingId)))
                {
                    // Ce n'est pas une modification : récupérer le dernier événement trié
                    BreedingEvent lastEvent = GetLastEvent(sow, farrowingWeaning.FarrowingId);

                    // Tester la date de la mise-bas: saillie fécondée
                    if (lastEvent != null)
                    {
                        // The three rules differ only at equality. After a covering, the farrowing
                        // must be strictly later, so a covering and a farrowing both on 10 March
                        // is an error. After an adoptive weaning, or after any other kind, the
                        // same day is accepted. The last branch takes every remaining kind and
                        // names it in the message.
                        if (lastEvent.Kind == BreedingEventKind.Covering)
                        {
                            if (DateHelper.IsLessThanOrEqualTo(farrowingWeaning.FarrowingDate.Value, lastEvent.EventDate))
                            {
                                result.AddError(() => farrowingWeaning.FarrowingDate, BusinessErrorKindsCore.FarrowingWeaning.FarrowingDateInvalid,
                                                "Core.Breeding.Inputs.FarrowingWeanings.Errors.FarrowingDateBeforeCovering");
                            }
                        }
                        else if (lastEvent.Kind == BreedingEventKind.Weaning && lastEvent.Nature == BreedingEventNature.Adoptive)
                        {
                            if (DateHelper.IsLessThan(farrowingWeaning.FarrowingDate.Value, lastEvent.EventDate))
                            {
                                result.AddError(() => farrowingWeaning.FarrowingDate, BusinessErrorKindsCore.FarrowingWeaning.FarrowingDateInvalid,
                                                "Core.Breeding.Inputs.FarrowingWeanings.Errors.FarrowingDateBeforeAdoptiveWeaning");
                            }
                        }
                        else if (lastEvent.Kind != BreedingEventKind.Covering)
                        {
                            if (DateHelper.IsLessThan(farrowingWeaning.FarrowingDate.Value, lastEvent.EventDate))
                            {
                                result.AddError(() => farrowingWeaning.FarrowingDate, BusinessErrorKindsCore.FarrowingWeaning.FarrowingDateInvalid,
                                                "Core.Breeding.Inputs.FarrowingWeanings.Errors.FarrowingDateBeforeLastEvent", EnumHelper.GetResourceString(lastEvent.Kind));
                            }
                        }
                    }
                }
                else
                {
                    // Modification : tester la date de la mise-bas vis à vis de l'événement $précédent
                    BreedingEvent previousEvent = GetPreviousEvent(farrowingWeaning, sow);

                    // Tester la date de la mise-bas vis à vis de l'événement $précédent
                    if (previousEvent != null)
                    {
                        // Tester la date de la mise-bas: saillie fécondée
                        if (previousEvent.Kind == BreedingEventKind.Covering)
                        {
                            // For an edit, previousEvent comes from GetPreviousEvent, which looks
                            // around the farrowing date already stored in sow.Events, not the new
                            // one. The same rules as for a new entry are then applied to the new
                            // date.
                            if (DateHelper.IsLessThanOrEqualTo(farrowingWeaning.FarrowingDate.Value, previousEvent.EventDate))
                            {
                                result.AddError(() => farrowingWeaning.FarrowingDate, BusinessErrorKindsCore.FarrowingWeaning.FarrowingDateInvalid,
                                                "Core.Breeding.Inputs.FarrowingWeanings.Errors.FarrowingDateBeforeCovering");
                            }
                        }
                        else if (previousEvent.Kind == BreedingEventKind.Weaning && previousEvent.Nature == BreedingEventNature.Adoptive)
                        {
                            if (DateHelper.IsLessThan(farrowingWeaning.FarrowingDate.Value, previousEvent.EventDate))
                            {
                                result.AddError(() => farrowingWeaning.FarrowingDate, BusinessErrorKindsCore.FarrowingWeaning.FarrowingDateInvalid,
                                                "Core.Breeding.Inputs.FarrowingWeanings.Errors.FarrowingDateBeforeAdoptiveWeaning");
                            }
                        }
                        else if (previousEvent.Kind != BreedingEventKind.Covering)
                        {
                            if (DateHelper.IsLessThan(farrowingWeaning.FarrowingDate.Value, previousEvent.EventDate))
                            {
                                result.AddError(() => farrowingWeaning.FarrowingDate, BusinessErrorKindsCore.FarrowingWeaning.FarrowingDateInvalid,
                                                "Core.Breeding.Inputs.FarrowingWeanings.Errors.FarrowingDateBeforeLastEvent", EnumHelper.GetResourceString(previousEvent.Kind));
                            }
                        }
                    }

                    // Modification : tester la date de la mise-bas vis à vis de l'événement $suivant
                    BreedingEvent nextEvent = GetNextEvent(farrowingWeaning, sow);

                    // Tester la date de la mise-bas vis à vis de l'événement $suivant
                    if (nextEvent != null)
                    {
                        // Tester la date de la mise-bas vis à vis du dernier sevrage partiel
                        if (nextEvent.Kind == BreedingEventKind.Weaning && nextEvent.Nature == BreedingEventNature.Partial)
                        {
                            // The next event is found after the stored farrowing, leaving out this
                            // farrowing and its weaning. A partial weaning must come strictly
                            // after the farrowing: a partial weaning on 12 April rejects a
                            // farrowing moved to 12 April. Any other next event only rejects a
                            // farrowing dated after it.
                            if (DateHelper.IsGreaterThanOrEqualTo(farrowingWeaning.FarrowingDate.Value, nextEvent.EventDate))
                            {
                                result.AddError(() => farrowingWeaning.FarrowingDate, BusinessErrorKindsCore.FarrowingWeaning.FarrowingDateInvalid,
                                                "Core.Breeding.Inputs.FarrowingWeanings.Errors.FarrowingDateAfterPartialWeaning", nextEvent.EventDate);
                            }
                        }
                        else if(DateHelper.IsGreaterThan(farrowingWeaning.FarrowingDate.Value, nextEvent.EventDate))
                        {
                            result.AddError(() => farrowingWeaning.FarrowingDate, BusinessErrorKindsCore.FarrowingWeaning.FarrowingDateInvalid,
                                            "Core.Breeding.Inputs.FarrowingWeanings.Errors.FarrowingDateAfterLastEvent", EnumHelper.GetResourceString(nextEvent.Kind));
                        }
                    }

                    // For edits only: the farrowing may not move past TattooingsMortalityMinDate.
                    // A date equal to it is accepted, and the message carries that minimum date.
                    if (farrowingWeaning.FarrowingDate.HasValue
                        && farrowingWeaning.TattooingsMortalityMinDate.HasValue
                        && DateHelper.IsGreaterThan(farrowingWeaning.FarrowingDate.Value, farrowingWeaning.TattooingsMortalityMinDate))
                    {
                        result.AddError(() => farrowingWeaning.FarrowingDate, BusinessErrorKindsCore.Farrowing.FarrowingDateInvalid,
                                        "Core.Breeding.Inputs.Farrowings.Errors.FarrowingDateBeforeTattoingMortalityMinDate", farrowingWeaning.TattooingsMortalityMinDate.Value);
                    }
                }
            }

            // Tester la date du sevrage
            if (result.IsSuccess)
            {
                // A weaning on the farrowing day passes. A weaning strictly before the farrowing
                // is an error, and then the comparison with earlier events is skipped.
                if (DateHelper.IsGreaterThan(farrowingWeaning.FarrowingDate.Value, farrowingWeaning.WeaningDate.Value))
                {
                    result.AddError(() => farrowingWeaning.WeaningDate, BusinessErrorKindsCore.FarrowingWeaning.WeaningDateInvalid,
                                    "Core.Breeding.Inputs.FarrowingWeanings.Errors.WeaningDateInvalid");
                }
                else
                {
                    // Tester la date du sevrage : sevrage partiel
                    BreedingEvent lastEvent = GetLastEvent(sow, farrowingWeaning.WeaningId);

                    // Tester la date du sevrage vis à vis de l'événement $précédent
                    if (lastEvent != null)
                    {
                        // The reference is the sow's latest event of any kind other than this
                        // entry's own weaning. For a new entry the farrowing is not yet in
                        // sow.Events, so this is often the event before it; for an edit it can be
                        // the stored farrowing itself. After a partial weaning the weaning must be
                        // strictly later; after any other event the same day is allowed.
                        if (lastEvent.Kind == BreedingEventKind.Weaning && lastEvent.Nature == BreedingEventNature.Partial)
                        {
                            if (DateHelper.IsLessThanOrEqualTo(farrowingWeaning.WeaningDate.Value, lastEvent.EventDate))
                            {
                                result.AddError(() => farrowingWeaning.WeaningDate, BusinessErrorKindsCore.FarrowingWeaning.WeaningDateInvalid,
                                                "Core.Breeding.Inputs.FarrowingWeanings.Errors.WeaningDateBeforePartialWeaning", lastEvent.EventDate);
                            }
                        }
                        else if (DateHelper.IsLessThan(farrowingWeaning.WeaningDate.Value, lastEvent.EventDate))
                        {
                            result.AddError(() => farrowingWeaning.WeaningDate, BusinessErrorKindsCore.FarrowingWeaning.WeaningDateInvalid,
                                            "Core.Breeding.Inputs.FarrowingWeanings.Errors.WeaningDateBeforeLastEvent", EnumHelper.GetResourceString(lastEvent.Kind));
                        }
                    }
                }
            }

            // This farrowing is excluded so that an edit is judged on the sow's other events. The
            // presence used is the open one on this unit.
            if (result.IsSuccess && !CanAddFarrowing(sow.Events.Where(item => !item.Id.Equals(farrowingWeaning.FarrowingId)).ToList(), sow.Presences.FirstOrDefault(item => item.ProductionUnitId.Equals(productionUnitId) && !item.OutputDate.HasValue)))
            {
                // Only the open presence on this unit is given to CanAddFarrowing; the fallback
                // from BreederRule.GetPresence used above is not. A sow with no open presence on
                // this unit therefore always fails here, and the error is bound to SowId.
                result.AddError(() => farrowingWeaning.SowId, BusinessErrorKindsCore.Farrowing.CannotAddFarrowingSow, "Core.Breeding.Inputs.Farrowings.Errors.CantAddFarrowing1", sow.RegisterNo);
            }

            if (result.IsSuccess)
            {
                // Coverings with IsReal false, such as the estimated one added further down, are
                // removed from sow.Events and the lookup is repeated. An earlier estimate
                // therefore never counts as the fertilizing covering, and a fresh one can be
                // derived from the current farrowing date. The caller's event list is changed in
                // place.
                BreedingEvent fertilizedCovering = GetFertilizeCovering(farrowingWeaning, sow);
                if (fertilizedCovering != null && !fertilizedCovering.IsReal)
                {
                    // On supprime la saillie fécondée alimentée par l'idée
                    sow.Events.Remove(fertilizedCovering);

                    // On calcul la date de la dernière saillie non réelle
                    fertilizedCovering = GetFertilizeCovering(farrowingWeaning, sow);
                }

                // Récupérer le dernier événement antérieur à la date de mise-bas
                BreedingEvent lastEvent = GetPreviousEventLastParity(farrowingWeaning, sow);

                // lastEvent, from GetPreviousEventLastParity, is the latest event of the highest
                // parity dated before the farrowing. It feeds the parity computation and the
                // add-covering decision below. Recalculation runs only when the unit re-derives
                // covering dates from farrowing dates and a fertilizing covering is known.
                if (result.IsSuccess && preferenceInput.IsCoveringDateRecalculateFromFarrowingDate && fertilizedCovering != null)
                {
                    // RecalculateFertilizedCoveringDate returns either the estimated date or the
                    // covering's current date, so an unchanged date means nothing below needs to
                    // happen.
                    DateTime newCoveringDate = RecalculateFertilizedCoveringDate(farrowingWeaning, sow, preferenceAverage, preferenceLimit);

                    if (!DateHelper.IsEqualTo(newCoveringDate, fertilizedCovering.EventDate))
                    {
                        // The covering is re-dated in place on the object held in sow.Events, so
                        // later lookups in this method see the new date.
                        fertilizedCovering.EventDate = newCoveringDate;

                        // Si la truie n'est pas sur le bon site, il faut recalculer la date de saillie
                        if (!GuidHelper.IsEqual(fertilizedCovering.ProductionUnitId, productionUnitId)
                            && !GuidHelper.IsNullOrEmpty(fertilizedCovering.BatchId)
                            && batchSchedules != null && batchSchedules.ContainsKey(fertilizedCovering.ProductionUnitId))
                        {
                            // Récupérer le planning de lot du site de la saillie
                            List<Batch> batches = batchSchedules[fertilizedCovering.ProductionUnitId].Batches;
                            // Récupérer le lot de la saillie fécondée
                            Batch batch = batches.FirstOrDefault(item => GuidHelper.IsEqual(item.Id, fertilizedCovering.BatchId));
                            // Batches are reassigned only for a covering recorded on another unit
                            // that already has a batch and whose unit schedule was supplied. If
                            // its batch id is not in that schedule, the batch is left as is.
                            // batchId starts null, so when no batch fits the new date, the
                            // covering and its ultrasonographies end up with no batch.
                            Guid? batchId = null;
                            if (batch != null)
                            {
                                // Si saillie non incluse dans le lot attribué, chercher un autre lot où elle est ok
                                if (DateHelper.IsLessThan(newCoveringDate, batch.CoveringAllowedDateMin) || DateHelper.IsGreaterThan(newCoveringDate, batch.CoveringAllowedDateMax))
                                {
                                    // The new date is outside the current batch's allowed window,
                                    // whose bounds count as inside. An expected window is tried
                                    // first, then an allowed window, each with an exclusive lower
                                    // and an inclusive upper bound. For example, with allowed
                                    // dates 1 to 7 May and a new date of 9 May, a batch expecting
                                    // coverings after 8 May up to 14 May is chosen. The first
                                    // match in list order wins.
                                    batch = batches.FirstOrDefault(item => DateHelper.IsGreaterThan(newCoveringDate, item.CoveringExpectedDateMin) && DateHelper.IsLessThanOrEqualTo(newCoveringDate, item.CoveringExpectedDateMax));
                                    if (batch != null)
                                    {
                                        batchId = batch.Id;
                                    }
                                    else
                                    {
                                        batch = batches.FirstOrDefault(item => DateHelper.IsGreaterThan(newCoveringDate, item.CoveringAllowedDateMin) && DateHelper.IsLessThanOrEqualTo(newCoveringDate, item.CoveringAllowedDateMax));
                                        if (batch != null)
                                        {
                                            batchId = batch.Id;
                                        }
                                    }
                                    // This is written even when neither search matched, in which
                                    // case the covering loses its batch.
                                    fertilizedCovering.BatchId = batchId;

                                    // Chercher les événements suivant cette saillie fécondée pour leur affecter le même lot
                                    List<BreedingEvent> turnsCovering = sow.Events.Where(
                                        item => item.Kind == BreedingEventKind.Ultrasonography 
                                        && GuidHelper.IsEqual(item.ProductionUnitId, fertilizedCovering.ProductionUnitId)
                                        && item.Parity == farrowingWeaning.Parity
                                        && DateHelper.IsGreaterThan(item.EventDate, fertilizedCovering.EventDate)
                                        && DateHelper.IsLessThanOrEqualTo(item.EventDate, farrowingWeaning.FarrowingDate)).ToList();
                                    // Ultrasonographies of this parity on the covering's unit,
                                    // dated after the already updated covering date and up to the
                                    // farrowing date inclusive, follow the covering into the same
                                    // batch, or into the same absence of batch.
                                    if (EnumerableHelper.IsNotNullOrEmpty(turnsCovering))
                                    {
                                        // Affecter le même lot que la saillie fécondée
                                        foreach (BreedingEvent turnCovering in turnsCovering)
                                        {
                                            turnCovering.BatchId = batchId;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Tester l'intervalle saillie fécondée / mise-bas
                if (result.IsSuccess)
                {
                    // An estimated covering is sought when there is no fertilizing covering or it
                    // lies too far back. A farrowing on 20 June after a covering on 1 January is
                    // 170 days, over a maximum of 125. With CoveringFarrowingIntervalMax unset,
                    // the limit is 0, so any covering dated before the farrowing counts as too far
                    // back.
                    if (fertilizedCovering == null
                        || (farrowingWeaning.FarrowingDate.Value - fertilizedCovering.EventDate.Value).Days > preferenceLimit.CoveringFarrowingIntervalMax.GetValueOrDefault(0))
                    {
                        // The candidate date comes from SowRule.CalculateCoveringDate, given the
                        // farrowing date and the unit's average covering-to-farrowing interval,
                        // which is 0 when unset.
                        DateTime estimatedCoveringDate = SowRule.CalculateCoveringDate(farrowingWeaning.FarrowingDate.Value, preferenceAverage.CoveringFarrowingAverageValue.GetValueOrDefault(0));

                        BreedingEvent previousCovering = GetPreviousCovering(farrowingWeaning, sow);
                        // The parity the estimated covering would carry, computed by
                        // SowRule.CalculateNewParity. Its inputs are the presence's entry parity,
                        // the last event of the last parity (all nulls when there is none), the
                        // previous covering's date, and the minimum covering-abortion interval for
                        // a new parity.
                        int parity = 0;
                        if (lastEvent == null)
                        {
                            parity = SowRule.CalculateNewParity(presence.EntryParity, null, null, null, null, BreedingEventKind.Covering, previousCovering == null ? (DateTime?)null : previousCovering.EventDate, preferenceLimit.CoveringAbortionNewParityIntervalMin.GetValueOrDefault(0));
                        }
                        else
                        {
                            parity = SowRule.CalculateNewParity(presence.EntryParity, lastEvent.Kind, lastEvent.Nature, lastEvent.EventDate, lastEvent.Parity, BreedingEventKind.Covering, previousCovering == null ? (DateTime?)null : previousCovering.EventDate, preferenceLimit.CoveringAbortionNewParityIntervalMin.GetValueOrDefault(0));
                        }
                        // All covering rules are run on the candidate date, but only their overall
                        // success is used. Any failure is reported as one CantCreateCovering error
                        // on FarrowingDate rather than as the individual messages.
                        BusinessResult checkEffectiveCoveringResult = CheckCoveringDate(estimatedCoveringDate, parity, farrowingWeaning, sow, preferenceLimit);
                        if (checkEffectiveCoveringResult.IsSuccess)
                        {
                            // Suppose the sow, leaving out this farrowing, is in state Null at the
                            // farrowing date and the last event is not a positive ultrasonography.
                            // Then the estimate is added unless coverings are entered by hand and
                            // the entry does not force creation, which raises
                            // NoFertilizedCovering. In every other state it is added only when
                            // coverings are not entered by hand. When it is not added,
                            // fertilizedCovering keeps its earlier value, possibly null.
                            bool isAddFertilizedCovering = true;
                            List<BreedingEvent> breedingEventsWithoutLastEvent = sow.Events.Where(item => !item.Id.Equals(farrowingWeaning.FarrowingId)).ToList();
                            if (SowRule.GetPhysiologicalHerd(breedingEventsWithoutLastEvent, farrowingWeaning.FarrowingDate.Value).PhysiologicalHerd == PhysiologicalHerd.Null
                                && (lastEvent == null || lastEvent.Kind != BreedingEventKind.Ultrasonography || lastEvent.Nature != BreedingEventNature.Positive))
                            {
                                if (preferenceInput.IsInputCoveringEvent && !farrowingWeaning.ForceCoveringCreation)
                                {
                                    result.AddError(() => farrowingWeaning.FarrowingDate, BusinessErrorKindsCore.FarrowingWeaning.CannotCreateCoveringWithoutForced, "Core.Breeding.Inputs.FarrowingWeanings.Errors.NoFertilizedCovering");
                                    isAddFertilizedCovering = false;
                                }
                            }
                            else
                            {
                                isAddFertilizedCovering = !preferenceInput.IsInputCoveringEvent;
                            }

                            if (isAddFertilizedCovering)
                            {
                                // The entry takes the estimated parity, which GetPreviousFarrowing
                                // and CheckFarrowingDate then use below.
                                farrowingWeaning.Parity = parity;
                                // The estimate is marked Estimated and IsReal false, with no
                                // batch. A later Check that finds it as the fertilizing covering
                                // removes and recomputes it instead of treating it as real.
                                fertilizedCovering = new BreedingEvent
                                {
                                    Id = Guid.NewGuid(),
                                    BreederId = farrowingWeaning.SowId,
                                    EventDate = estimatedCoveringDate,
                                    Kind = BreedingEventKind.Covering,
                                    Nature = BreedingEventNature.Estimated,
                                    Parity = parity,
                                    BatchId = null,
                                    IsReal = false
                                };

                                sow.Events.Add(fertilizedCovering);
                                // sow.Events is replaced by a new list sorted by date, so the
                                // added covering sits in date order.
                                // RecalculateFertilizedCoveringDate reads neighbours by list index
                                // and depends on that order. OrderBy is stable, so events on the
                                // same day keep their relative order. Code holding the old list
                                // reference does not see this change.
                                sow.Events = sow.Events.OrderBy(item => item.EventDate).ToList();
                            }
                        }
                        else
                        {
                            result.AddError(() => farrowingWeaning.FarrowingDate, BusinessErrorKindsCore.FarrowingWeaning.CannotCreateCovering,
                                            "Core.Breeding.Inputs.FarrowingWeanings.Errors.CantCreateCovering");
                        }
                    }

                    // This runs against whichever covering is now known: real, re-dated or
                    // estimated. With none, the farrowing-date rule is skipped. The previous
                    // farrowing is the one of the parity below, so parity 4 is compared with the
                    // parity 3 farrowing.
                    if (farrowingWeaning.FarrowingDate.HasValue && fertilizedCovering != null)
                    {
                        BreedingEvent lastFarrowing = GetPreviousFarrowing(farrowingWeaning, sow);

                        // Tester la date de la mise-bas
                        result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => farrowingWeaning.FarrowingDate,
                                                                                         BreedingFarrowingRule.CheckFarrowingDate(farrowingWeaning.FarrowingDate.Value,
                                                                                             farrowingWeaning.Parity,
                                                                                             sow.BirthDate,
                                                                                             fertilizedCovering,
                                                                                             lastFarrowing == null ? (DateTime?)null : lastFarrowing.EventDate,
                                                                                             preferenceLimit,
                                                                                             true,
                                                                                             preferenceInput.IsInputCoveringEvent,
                                                                                             checkWarning)));
                    }

                    // Counts, weights and mortality are checked even when the covering estimation
                    // above added an error, since nothing inside this block re-tests the result.
                    result.Merge(CheckNumbers(farrowingWeaning, preferenceInput, preferenceLimit, checkWarning));
                    result.Merge(CheckWeights(farrowingWeaning, preferenceLimit, checkWarning));

                    // Mortality values are checked over the farrowing-to-weaning period with the
                    // live, adopted, removed and partially weaned counts. A null is passed between
                    // the removed and partially weaned counts.
                    result.Merge(PigletMortalityValueRule.CheckPigletMortalityValuesAtWeaning(farrowingWeaning.PigletMortalityValues, preferenceLimit, preferenceInput.AdoptedRemovedDeadInputMode, farrowingWeaning.FarrowingDate.Value, farrowingWeaning.LivebornNumber, farrowingWeaning.AdoptedNumber, farrowingWeaning.RemovedNumber, null, farrowingWeaning.PartialWeanedByNumber, farrowingWeaning.WeaningDate.Value));

                    // PigletsAge is read from the entry, not recomputed from the dates here; a
                    // null age counts as 0.
                    result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => farrowingWeaning.WeaningDate, BreedingWeaningRule.CheckPigletsAgeMax(farrowingWeaning.PigletsAge.GetValueOrDefault(), preferenceLimit)));
                    // A weaning that weans piglets needs them to be at least one day old. A
                    // same-day farrowing and weaning with 8 weaned and PigletsAge 0 is rejected; a
                    // weaning of 0 piglets skips this test.
                    if (farrowingWeaning.WeanedByNumber > 0)
                    {
                        // Vérifier l'âge des porcelets
                        if (farrowingWeaning.PigletsAge.GetValueOrDefault() < 1)
                        {
                            result.AddError(() => farrowingWeaning.WeaningDate, BusinessErrorKindsCore.FarrowingWeaning.WeaningPigletsAgeMin,
                                            "Core.Breeding.Inputs.FarrowingWeanings.Errors.WeaningPigletsAgeMin");
                        }
                    }
                }

                // This runs whenever every stage up to the CanAddFarrowing test passed, even if
                // the covering or count checks failed. CheckBalance may rewrite DeadNumber,
                // RemovedNumber or AdoptedNumber, which CheckNumbers already checked with their
                // old values. Its errors are bound to WeanedByNumber.
                result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => farrowingWeaning.WeanedByNumber, CheckBalance(farrowingWeaning, preferenceInput)));

                result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => farrowingWeaning.WeanedByNumber, BreedingWeaningRule.CheckWeanedByNumber(farrowingWeaning.WeanedByNumber, preferenceLimit, checkWarning)));
                // The average weaned weight is derived from the count and the total weight, then
                // checked against the weaning weight limits with checkWarning passed through.
                decimal? averageWeight = BreedingWeaningRule.GetWeanedAverageWeight(farrowingWeaning.WeanedByNumber, farrowingWeaning.WeanedTotalWeight);
                result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => farrowingWeaning.WeanedTotalWeight, BreedingWeaningRule.CheckWeanedWeight(averageWeight, preferenceLimit, checkWarning)));
                // A total weight with no weaned piglets is an error; a null or zero total passes.
                if (farrowingWeaning.WeanedByNumber == 0 && farrowingWeaning.WeanedTotalWeight.HasValue && farrowingWeaning.WeanedTotalWeight != 0)
                {
                    result.AddError(() => farrowingWeaning.WeanedTotalWeight, BusinessErrorKindsCore.FarrowingWeaning.WeanedTotalWeightInvalid, "Core.Breeding.Inputs.FarrowingWeanings.Errors.WeanedTotalWeightInvalid");
                }
            }

            return result;
        }

        /// <summary>
        /// Vérifier la validité de la truie
        /// </summary>
        public static BusinessResult CheckSow(FarrowingWeaningSow sow)
        {
            // Looks at the sow's whole current history, with no date, and only ever adds a
            // warning. The case is state Null with a positive ultrasonography as reference, which
            // is the same case GetFertilizeCovering resolves by searching before that
            // ultrasonography. The warning carries the ultrasonography date.
            if (sow == null)
            {
                throw new ArgumentNullException("sow");
            }
            BusinessResult result = new BusinessResult();
            PhysiologicalHerdResult herd = SowRule.GetPhysiologicalHerd(sow.Events);
            if (herd.PhysiologicalHerd == PhysiologicalHerd.Null && (herd.ReferenceEvent != null && herd.ReferenceEvent.Kind == BreedingEventKind.Ultrasonography && herd.ReferenceEvent.Nature == BreedingEventNature.Positive))
            {
                result.AddWarning(BusinessErrorKindsCore.Farrowing.NegativeUltrasonography,
                                "Core.Breeding.Inputs.Farrowings.Errors.NegativeUltrasonography", herd.ReferenceEvent.EventDate.Value);
            }
            return result;
        }

        /// <summary>
        /// Vérifier les valeurs obligatoires
        /// </summary>
        public static BusinessResult CheckMandatoryValues(BreedingFarrowingWeaning farrowingWeaning, PreferenceInputProductionUnit preferenceInput)
        {
            // The three tests are independent, so a missing farrowing date, sow and weaning date
            // are all reported together. Check relies on this result before reading either date's
            // value.
            if (farrowingWeaning == null)
            {
                throw new ArgumentNullException("farrowingWeaning");
            }
            if (preferenceInput == null)
            {
                throw new ArgumentNullException("preferenceInput");
            }
            BusinessResult result = new BusinessResult();
            if (!farrowingWeaning.FarrowingDate.HasValue)
            {
                result.AddError(() => farrowingWeaning.FarrowingDate, BusinessErrorKindsCore.FarrowingWeaning.FarrowingDateMandatory,
                                "Core.Breeding.Inputs.FarrowingWeanings.Errors.FarrowingDateMandatory");
            }
            if (GuidHelper.IsNullOrEmpty(farrowingWeaning.SowId))
            {
                result.AddError(() => farrowingWeaning.SowId, BusinessErrorKindsCore.FarrowingWeaning.RegisterNoMandatory,
                                "Core.Breeding.Inputs.FarrowingWeanings.Errors.RegisterNoMandatory");
            }
            if (!farrowingWeaning.WeaningDate.HasValue)
            {
                result.AddError(() => farrowingWeaning.WeaningDate, BusinessErrorKindsCore.FarrowingWeaning.WeaningDateMandatory,
                                "Core.Breeding.Inputs.FarrowingWeanings.Errors.WeaningDateMandatory");
            }
            return result;
        }

        /// <summary>
        /// Récupérer l'événement précédent la mise-bas/sevrage
        /// </summary>
        public static BreedingEvent GetPreviousEvent(BreedingFarrowingWeaning farrowingWeaning, FarrowingWeaningSow sow)
        {
            // The reference date is the farrowing date already stored in sow.Events when the
            // entry's FarrowingId is found there; otherwise it is the entry's FarrowingDate, which
            // must then have a value. A farrowing stored on 3 May and moved to 8 May is thus
            // judged against events up to 3 May.
            if (farrowingWeaning == null)
            {
                throw new ArgumentNullException("farrowingWeaning");
            }
            if (sow == null)
            {
                throw new ArgumentNullException("sow");
            }
            DateTime farrowingDate;
            if (!sow.Events.Exists(item => item.Id.Equals(farrowingWeaning.FarrowingId)))
            {
                farrowingDate = farrowingWeaning.FarrowingDate.Value;
            }
            else
            {
                // First cannot fail here, because Exists has just found the id.
                BreedingEvent farrowingEvent = sow.Events.OrderByDescending(item => item.EventDate).First(item => item.Id.Equals(farrowingWeaning.FarrowingId));
                farrowingDate = farrowingEvent.EventDate.Value;
            }
            // Returns the latest event dated on or before the reference date, other than the
            // farrowing itself; an event on that very day qualifies. The result is null when
            // nothing is that early.
            return sow.Events.OrderByDescending(item => item.EventDate).FirstOrDefault(item => !item.Id.Equals(farrowingWeaning.FarrowingId) && DateHelper.IsLessThanOrEqualTo(item.EventDate, farrowingDate));
        }

        /// <summary>
        /// Retourner le dernier événement selon les critères
        /// </summary>
        private static BreedingEvent GetLastEvent(FarrowingWeaningSow sow, Guid excludeEventId)
        {
            // Leaves out one event by id and no kinds. Check uses it with the farrowing id for a
            // new entry and with the weaning id for the weaning-date test.
            return GetLastEvent(sow, excludeEventId, new List<BreedingEventKind>());
        }

        /// <summary>
        /// Retourner le dernier événement
        /// </summary>
        public static BreedingEvent GetLastEvent(FarrowingWeaningSow sow)
        {
            return GetLastEvent(sow, Guid.Empty, new List<BreedingEventKind>());
        }

        /// <summary>
        /// Retourner le dernier événement selon les critères
        /// </summary>
        private static BreedingEvent GetLastEvent(FarrowingWeaningSow sow, Guid excludeEventId, List<BreedingEventKind> excludeEventKinds)
        {
            // Returns the latest event by date once the excluded id and kinds are removed.
            // OrderByDescending is stable, so among events sharing the latest date, the one
            // earlier in sow.Events is returned. The result is null for an empty or fully excluded
            // list.
            return sow.Events.OrderByDescending(item => item.EventDate).FirstOrDefault(item => !item.Id.Equals(excludeEventId) && !excludeEventKinds.Contains(item.Kind));
        }

        /// <summary>
        /// Récupérer l'événement suivant la mise-bas/sevrage
        /// </summary>
        public static BreedingEvent GetNextEvent(BreedingFarrowingWeaning farrowingWeaning, FarrowingWeaningSow sow)
        {
            if (farrowingWeaning == null)
            {
                throw new ArgumentNullException("farrowingWeaning");
            }
            if (sow == null)
            {
                throw new ArgumentNullException("sow");
            }
            DateTime farrowingDate;
            // The reference date is resolved exactly as in GetPreviousEvent: the stored farrowing
            // date for an edit, the entered date otherwise.
            if (!sow.Events.Exists(item => item.Id.Equals(farrowingWeaning.FarrowingId)))
            {
                farrowingDate = farrowingWeaning.FarrowingDate.Value;
            }
            else
            {
                BreedingEvent farrowingEvent = sow.Events.OrderByDescending(item => item.EventDate).First(item => item.Id.Equals(farrowingWeaning.FarrowingId));
                farrowingDate = farrowingEvent.EventDate.Value;
            }
            // Returns the earliest event dated on or after the reference date, skipping both this
            // farrowing and its weaning so the entry's own pair is never its neighbour. A same-day
            // event counts, and Check then allows equality except for a partial weaning.
            return sow.Events.OrderBy(item => item.EventDate).FirstOrDefault(item => (item.Id.Equals(farrowingWeaning.FarrowingId) == false) && (item.Id.Equals(farrowingWeaning.WeaningId) == false) && (DateHelper.IsGreaterThanOrEqualTo(item.EventDate, farrowingDate)));
        }

        /// <summary>
        /// Indique si la ferme peut faire mise-bas
        /// </summary>
        /// <param name="events">Evénements de la truie</param>
        /// <param name="presence">Présence de truie</param>
        /// <returns>Fait-on intervenir la ferme peut faire mise-bas ?</returns>
        public static bool CanAddFarrowing(List<BreedingEvent> events, BreederRangePresence presence)
        {
            // A farrowing can be added only while the sow has an open presence (given and without
            // an output date). In addition, the last event of her last parity must be absent, an
            // insemination, a covering, an ultrasonography, an abortion, or a nurse or adoptive
            // weaning. A last farrowing, or a weaning of any other nature, refuses it. A null
            // presence gives false.
            if (events == null)
            {
                throw new ArgumentNullException("events");
            }
            //Récupérer le dernier événement 
            BreedingEvent lastEvent = GetLastEventLastParity(events);

            //Tester la date de la mise-bas: présence
            return presence != null && presence.OutputDate.HasValue == false && (lastEvent == null || lastEvent.Kind == BreedingEventKind.Insemination || lastEvent.Kind == BreedingEventKind.Covering || lastEvent.Kind == BreedingEventKind.Ultrasonography || lastEvent.Kind == BreedingEventKind.Abortion ||
                   (lastEvent.Kind == BreedingEventKind.Weaning && (lastEvent.Nature == BreedingEventNature.Nurse || lastEvent.Nature == BreedingEventNature.Adoptive)));
        }

        /// <summary>
        /// Récupérer le dernier événement de la dernière portée
        /// </summary>
        /// <param name="events"></param>
        /// <returns></returns>
        public static BreedingEvent GetLastEventLastParity(List<BreedingEvent> events)
        {
            if (events == null)
            {
                throw new ArgumentNullException("events");
            }
            // Sorts by highest parity first, then latest date, then highest Kind value, so a
            // parity 3 event from January beats a parity 2 event from March. On equal parity and
            // date, the Kind with the larger enum value wins. The result is null for an empty
            // list.
            return events.OrderByDescending(item => item.Parity).ThenByDescending(item => item.EventDate).
                ThenByDescending(item => item.Kind).FirstOrDefault();
        }

        /// <summary>
        /// Initialiser les valeurs de défaut dans la mise-bas
        /// </summary>
        /// <param name="farrowingWeaning">Entité métier de la mise-bas</param>
        /// <param name="preferenceInput">Préférences sur les saisies</param>
        public static void InitializeFarrowingNumbers(BreedingFarrowingWeaning farrowingWeaning, PreferenceInputProductionUnit preferenceInput)
        {
            if (farrowingWeaning == null)
            {
                throw new ArgumentNullException("farrowingWeaning");
            }
            if (preferenceInput == null)
            {
                throw new ArgumentNullException("preferenceInput");
            }
            // The six core counts are always reset to 0. Mummified, kept and the male and female
            // liveborn counts are reset only when the unit inputs them, otherwise they keep their
            // value. Both sex counts are reset together when either is input.
            farrowingWeaning.TotalBornNumber = 0;
            farrowingWeaning.LivebornNumber = 0;
            farrowingWeaning.StillbornNumber = 0;
            farrowingWeaning.AdoptedNumber = 0;
            farrowingWeaning.RemovedNumber = 0;
            farrowingWeaning.DeadNumber = 0;
            if (preferenceInput.IsInputMummified)
            {
                farrowingWeaning.MummifiedNumber = 0;
            }
            if (preferenceInput.IsInputKept)
            {
                farrowingWeaning.KeptNumber = 0;
            }
            if (preferenceInput.IsInputMaleLiveborn || preferenceInput.IsInputFemaleLiveborn)
            {
                farrowingWeaning.MaleLivebornNumber = 0;
                farrowingWeaning.FemaleLivebornNumber = 0;
            }
        }

        /// <summary>
        /// Récupérer l'événement précédent la mise-bas et sur le dernier cycle
        /// </summary>
        public static BreedingEvent GetPreviousEventLastParity(BreedingFarrowingWeaning farrowingWeaning, FarrowingWeaningSow sow)
        {
            if (farrowingWeaning == null)
            {
                throw new ArgumentNullException("farrowingWeaning");
            }
            if (sow == null)
            {
                throw new ArgumentNullException("sow");
            }
            BreedingEvent lastEvent = null;
            if (farrowingWeaning.FarrowingDate.HasValue)
            {
                // Sorts by parity before date, so the result is the latest eligible event of the
                // highest parity, not simply the latest event. An event is eligible when it is not
                // this farrowing and is dated before the farrowing date, or on the same day with a
                // Kind value below Farrowing. Without a farrowing date, the result is null.
                lastEvent = sow.Events.OrderByDescending(item => item.Parity).ThenByDescending(item => item.EventDate).FirstOrDefault(item => !item.Id.Equals(farrowingWeaning.FarrowingId)
                    && (DateHelper.IsLessThan(item.EventDate, farrowingWeaning.FarrowingDate.Value) || (DateHelper.IsEqualTo(item.EventDate, farrowingWeaning.FarrowingDate.Value) && item.Kind < BreedingEventKind.Farrowing)));
            }
            return lastEvent;
        }

        /// <summary>
        /// Recalculer la saillie fécondante à partir de la date de la mise-bas
        /// </summary>
        private static DateTime RecalculateFertilizedCoveringDate(BreedingFarrowingWeaning farrowingWeaning, FarrowingWeaningSow sow, PreferenceAverageValue preferenceAverage,
            PreferenceLimit preferenceLimit)
        {
            // The final return reads the fertilizing covering's date, so one must exist; Check
            // calls this only after finding one. The candidate comes from
            // SowRule.CalculateCoveringDate as in Check, with the average interval defaulting to
            // 0.
            DateTime estimatedCoveringDate = SowRule.CalculateCoveringDate(farrowingWeaning.FarrowingDate.Value, preferenceAverage.CoveringFarrowingAverageValue.GetValueOrDefault());

            BreedingEvent fertilizedCovering = GetFertilizeCovering(farrowingWeaning, sow);

            bool isCoveringDateReestimated = false;
            if (fertilizedCovering != null)
            {
                // Tester la date calculée

                /**
                 * La saillie fécondée n'est ni pleine ni gestante à la date $estimatedCoveringDate
                 */
                int fertilizedCoveringIndex = sow.Events.IndexOf(fertilizedCovering);
                // Neighbours are taken by position in sow.Events, so this relies on the list being
                // in date order. IndexOf locates the same object that GetFertilizeCovering
                // returned.
                BreedingEvent previousEvent = null;
                BreedingEvent nextEvent = null;
                if (fertilizedCoveringIndex > 0)
                {
                    previousEvent = sow.Events[fertilizedCoveringIndex - 1];
                }
                if (fertilizedCoveringIndex < sow.Events.Count - 1)
                {
                    nextEvent = sow.Events[fertilizedCoveringIndex + 1];
                }
                // The candidate must fit between its neighbours. It must be strictly after a
                // previous covering, on or after the day of any other previous event, and strictly
                // before the next event; a missing neighbour imposes nothing. A previous covering
                // on 5 April rejects a candidate of 5 April, while a previous ultrasonography on 5
                // April accepts it.
                isCoveringDateReestimated = previousEvent == null || (previousEvent.Kind == BreedingEventKind.Covering && DateHelper.IsLessThan(previousEvent.EventDate.Value, estimatedCoveringDate)) || (previousEvent.Kind != BreedingEventKind.Covering && DateHelper.IsLessThanOrEqualTo(previousEvent.EventDate.Value, estimatedCoveringDate))
                    ? nextEvent == null || DateHelper.IsLessThan(estimatedCoveringDate, nextEvent.EventDate.Value)
                    : false;

                // A Transferred covering keeps its date whenever the candidate falls on or after
                // the farm entry date from BreederRule.GetFarmEntryDate. Any other covering keeps
                // its date when the candidate lands in a different presence range than the current
                // date. A range includes its entry date, excludes its output date, and is
                // unbounded when the output date is missing.
                if (fertilizedCovering.Nature == BreedingEventNature.Transferred)
                {
                    if (DateHelper.IsGreaterThanOrEqualTo(estimatedCoveringDate, BreederRule.GetFarmEntryDate(sow.Presences)))
                    {
                        isCoveringDateReestimated = false;
                    }
                }
                else
                {
                    BreederRangePresence fertilizedPresence = sow.Presences.FirstOrDefault(item => DateHelper.IsLessThanOrEqualTo(item.EntryDate, fertilizedCovering.EventDate) && DateHelper.IsGreaterThan(item.OutputDate.GetValueOrDefault(DateTime.MaxValue), fertilizedCovering.EventDate));
                    BreederRangePresence estimatedPresence = sow.Presences.FirstOrDefault(item => DateHelper.IsLessThanOrEqualTo(item.EntryDate, estimatedCoveringDate) && DateHelper.IsGreaterThan(item.OutputDate.GetValueOrDefault(DateTime.MaxValue), estimatedCoveringDate));

                    // The two FirstOrDefault results are compared by reference, so the same
                    // presence object means the same range, and two lookups that both find nothing
                    // also count as the same.
                    if (fertilizedPresence != estimatedPresence)
                    {
                        isCoveringDateReestimated = false;
                    }
                }

                // Récupérer la saillie précédente du même rang
                BreedingEvent parityFarrowing = sow.Events.OrderByDescending(item => item.EventDate).FirstOrDefault(item => item.Kind == BreedingEventKind.Covering && DateHelper.IsLessThan(item.EventDate, fertilizedCovering.EventDate) && item.Parity == fertilizedCovering.Parity);
                // parityFarrowing is the latest covering of the same parity dated before the
                // current covering. When one exists, the candidate must lie within
                // BetweenTwoCoveringsIntervalMin to BetweenTwoCoveringsIntervalMax days of it,
                // bounds included. For example, a previous covering on 1 March with limits of 18
                // and 25 days allows 19 to 26 March. Without one, this test passes.
                if (isCoveringDateReestimated)
                {
                    // La date $estimatedCoveringDate doit respecter l'intervalle entre deux saillies
                    if (parityFarrowing != null
                        && (DateHelper.IsLessThanOrEqualTo(parityFarrowing.EventDate.Value.AddDays(preferenceLimit.BetweenTwoCoveringsIntervalMin.GetValueOrDefault(0)), estimatedCoveringDate)
                            && DateHelper.IsGreaterThanOrEqualTo(parityFarrowing.EventDate.Value.AddDays(preferenceLimit.BetweenTwoCoveringsIntervalMax.GetValueOrDefault(0)), estimatedCoveringDate))
                        || parityFarrowing == null)
                    {
                        isCoveringDateReestimated = true;
                    }
                    else
                    {
                        isCoveringDateReestimated = false;
                    }

                    // La date $estimatedCoveringDate doit respecter l'intervalle maximal avec l'événement précédent
                    if (isCoveringDateReestimated
                        && (previousEvent == null
                            || DateHelper.IsGreaterThan(previousEvent.EventDate.Value.AddDays(preferenceLimit.EventCoveringIntervalMax.GetValueOrDefault(0)), estimatedCoveringDate)))
                    {
                        // The candidate must also lie strictly less than EventCoveringIntervalMax
                        // days after the list neighbour before the covering. With a previous event
                        // on 1 March and a 30-day limit, up to 30 March is accepted but not 31
                        // March.
                        isCoveringDateReestimated = true;
                    }
                    else
                    {
                        isCoveringDateReestimated = false;
                    }

                    // Last, when the birth date is known, the sow's age at the candidate date must
                    // pass the covering age rule for the entry's current Parity.
                    isCoveringDateReestimated = isCoveringDateReestimated && (!sow.BirthDate.HasValue || SowRule.CheckAgeAtEvent(sow.BirthDate.Value, farrowingWeaning.Parity, estimatedCoveringDate, BreedingEventKind.Covering, preferenceLimit).IsSuccess);
                }
            }

            // Any failed condition keeps the covering's existing date, so Check then sees no
            // change and leaves the covering and its batch alone.
            return isCoveringDateReestimated ? estimatedCoveringDate : fertilizedCovering.EventDate.Value;
        }

        /// <summary>
        /// Récupérer l'événement précédent qui est une saillie
        /// </summary>
        /// <param name="farrowingWeaning"></param>
        /// <param name="sow"></param>
        /// <returns></returns>
        public static BreedingEvent GetPreviousCovering(BreedingFarrowingWeaning farrowingWeaning, FarrowingWeaningSow sow)
        {
            if (farrowingWeaning == null)
            {
                throw new ArgumentNullException("farrowingWeaning");
            }
            if (sow == null)
            {
                throw new ArgumentNullException("sow");
            }
            BreedingEvent lastEvent = null;
            if (farrowingWeaning.FarrowingDate.HasValue)
            {
                // Because && binds tighter than ||, an event qualifies when it is dated before the
                // farrowing, or on the same day with a Kind value below Farrowing. The latest
                // qualifying Covering is returned. Parity plays no part, and the result is null
                // without a farrowing date.
                lastEvent = sow.Events.Where(item => DateHelper.IsLessThan(item.EventDate, farrowingWeaning.FarrowingDate.Value) || DateHelper.IsEqualTo(item.EventDate, farrowingWeaning.FarrowingDate.Value) && item.Kind < BreedingEventKind.Farrowing).OrderByDescending(item => item.EventDate).FirstOrDefault(item => item.Kind == BreedingEventKind.Covering);
            }
            return lastEvent;
        }

        /// <summary>
        /// Vérifier la date de la saillie effective
        /// </summary>
        private static BusinessResult CheckCoveringDate(DateTime coveringDate, int coveringParity, BreedingFarrowingWeaning farrowingWeaning, FarrowingWeaningSow sow, PreferenceLimit preferenceLimit)
        {
            // Runs the covering rules on a candidate estimated covering against the sow's current
            // events. Check uses only the overall success, so these errors are not bound to any
            // property.
            BusinessResult result = new BusinessResult();

            // Tester la présence de la truie
            if (BreederRule.GetPresence(coveringDate, sow.Presences) == null)
            {
                // The sow must have a presence range that covers the candidate date, as found by
                // BreederRule.GetPresence.
                result.AddError(BusinessErrorKindsCore.BreederNotPresent, "Core.Breeding.Errors.BreederNotPresent", coveringDate);
            }

            // Tester la date : pas d'événement posterieur à la date de la mise-bas excepté les sevrages
            BreedingEvent lastEvent = GetLastEvent(sow, farrowingWeaning.FarrowingId, new List<BreedingEventKind> { BreedingEventKind.Weaning });
            // Every event other than weanings and this farrowing must be on or before the
            // candidate date. A later one, such as an ultrasonography after the estimate, is an
            // error.
            if (lastEvent != null && DateHelper.IsLessThan(coveringDate, lastEvent.EventDate))
            {
                result.AddError(BusinessErrorKindsCore.BreedingEventAfterExist, "Core.Breeding.Errors.BreedingEventAfterExist");
            }

            // Tester le nombre de saillies pour le rang
            int farrowingCount = sow.Events.Count(item => item.Parity == coveringParity && item.Kind == BreedingEventKind.Covering);
            // farrowingCount counts the existing coverings of the candidate parity, before the
            // candidate is added, and is passed to the per-parity maximum rule.
            result.Merge(BreedingCoveringRule.CheckCoveringParityMax(farrowingCount, preferenceLimit));

            // Tester l'intervalle entre deux saillies pour le même rang
            BreedingEvent lastCovering = sow.Events.OrderByDescending(item => item.EventDate).FirstOrDefault(item => item.Kind == BreedingEventKind.Covering && item.Parity == coveringParity && DateHelper.IsLessThan(item.EventDate, coveringDate));
            if (lastCovering != null)
            {
                // The interval rule runs against the latest earlier covering of the same parity,
                // with both parities passed; it is skipped when there is none.
                result.Merge(BreedingCoveringRule.CheckIntervalMinMaxCovering(coveringDate, coveringParity, lastCovering.EventDate, lastCovering.Parity, preferenceLimit));
            }

            // Tester l'âge à la date de la saillie
            if (sow.BirthDate.HasValue)
            {
                result.Merge(SowRule.CheckAgeAtEvent(sow.BirthDate.Value, coveringParity, coveringDate, BreedingEventKind.Covering, preferenceLimit));
            }

            // Tester la date par rapport au dernier événement
            lastEvent = GetLastEvent(sow, farrowingWeaning.FarrowingId);
            if (lastEvent != null)
            {
                // lastEvent is recomputed here without the weaning exclusion, so the maximum
                // interval is measured from the sow's latest event of any kind other than this
                // farrowing. After this, the candidate parity is checked against CyclesMaxNumber,
                // which is 0 when unset.
                result.Merge(BreedingCoveringRule.CheckIntervalMaxEvtCovering(coveringDate, lastEvent.EventDate, preferenceLimit));
            }

            // Test cycle / rang
            result.Merge(SowRule.CheckParityMax(coveringParity, preferenceLimit.CyclesMaxNumber.GetValueOrDefault(0)));
            return result;
        }

        /// <summary>
        /// Récupérer la dernière mise-bas/sevrage
        /// </summary>
        /// <param name="farrowingWeaning"></param>
        /// <param name="sow"></param>
        /// <returns></returns>
        public static BreedingEvent GetPreviousFarrowing(BreedingFarrowingWeaning farrowingWeaning, FarrowingWeaningSow sow)
        {
            if (farrowingWeaning == null)
            {
                throw new ArgumentNullException("farrowingWeaning");
            }
            if (sow == null)
            {
                throw new ArgumentNullException("sow");
            }
            // Uses the entry's Parity, which Check may have just set from an estimated covering.
            // Returns the latest farrowing of the parity one below, so parity 1 looks for parity
            // 0, and null when there is none.
            return sow.Events.OrderByDescending(item => item.EventDate).FirstOrDefault(item => (item.Kind == BreedingEventKind.Farrowing && item.Parity == (farrowingWeaning.Parity - 1)));
        }

        /// <summary>
        /// Vérifier les valeurs numériques de la mise-bas
        /// <param name="farrowingWeaning"></param>
        /// <param name="preferenceInput"></param>
        /// <param name="preferenceLimit"></param>
        /// <param name="checkWarning"></param>
        /// </summary>
        private static BusinessResult CheckNumbers(BreedingFarrowingWeaning farrowingWeaning, PreferenceInputProductionUnit preferenceInput, PreferenceLimit preferenceLimit, bool checkWarning = true)
        {
            // notValidNumber chains the cross-count groups: once one group fails, the later groups
            // are skipped. The per-field rules from KeptNumber down always run. Within a group,
            // every test is evaluated and each failure is added.
            BusinessResult result = new BusinessResult();

            bool notValidNumber = false;
            // A litter that is empty by either count is an error: total born plus mummified equal
            // to 0, or live plus still plus mummified equal to 0. The error goes on
            // TotalBornNumber when the unit inputs total born, otherwise on LivebornNumber.
            if (!notValidNumber && ((farrowingWeaning.TotalBornNumber + farrowingWeaning.MummifiedNumber.GetValueOrDefault(0)) == 0 || (farrowingWeaning.LivebornNumber + farrowingWeaning.StillbornNumber + farrowingWeaning.MummifiedNumber.GetValueOrDefault(0)) == 0))
            {
                notValidNumber = true;

                // Tester TotalNé et nés vivants, mort-nés, momifiés n'ont pas été saisis ou sont égaux à 0
                if (preferenceInput.IsInputTotalBorn)
                {
                    result.AddError(() => farrowingWeaning.TotalBornNumber, BusinessErrorKindsCore.FarrowingWeaning.TotalBornNumberInvalid,
                                    "Core.Breeding.Inputs.FarrowingWeanings.Errors.TotalBornNumberAndMummifiedNumberEqualZero");
                }
                else
                {
                    result.AddError(() => farrowingWeaning.LivebornNumber, BusinessErrorKindsCore.FarrowingWeaning.LivebornNumberInvalid,
                                    "Core.Breeding.Inputs.FarrowingWeanings.Errors.StillbornNumberAndLivebornNumberAndMummifiedNumberEqualZero");
                }
            }

            // Tester que la somme de Total né et Momifié ou la somme de Total né vivants et Mort-nés et Momifiés ne dépasse pas le maximum
            if (!notValidNumber && ((farrowingWeaning.TotalBornNumber + farrowingWeaning.MummifiedNumber.GetValueOrDefault(0)) > preferenceLimit.TotalBornAndMummifiedNumberMax
                || (farrowingWeaning.LivebornNumber + farrowingWeaning.StillbornNumber + farrowingWeaning.MummifiedNumber.GetValueOrDefault(0)) > preferenceLimit.TotalBornAndMummifiedNumberMax))
            {
                // Either sum above TotalBornAndMummifiedNumberMax fails, for example 18 total born
                // plus 2 mummified is 20 against a maximum of 19. The message receives the
                // maximum, the parts and their sum, and is added without a property binding.
                notValidNumber = true;

                if (preferenceInput.IsInputTotalBorn)
                {
                    result.AddError(BusinessErrorKindsCore.FarrowingWeaning.TotalBornNumberInvalid,
                                    "Core.Breeding.Inputs.FarrowingWeanings.Errors.TotalBornNumberAndMummifiedNumberMax",
                                    preferenceLimit.TotalBornAndMummifiedNumberMax, farrowingWeaning.TotalBornNumber,
                                    farrowingWeaning.MummifiedNumber ?? 0,
                                    (farrowingWeaning.TotalBornNumber + farrowingWeaning.MummifiedNumber.GetValueOrDefault(0)));
                }
                else
                {
                    result.AddError(BusinessErrorKindsCore.FarrowingWeaning.LivebornNumberInvalid,
                                    "Core.Breeding.Inputs.FarrowingWeanings.Errors.StillbornNumberAndLivebornNumberAndMummifiedNumberMax",
                                    preferenceLimit.TotalBornAndMummifiedNumberMax, farrowingWeaning.LivebornNumber, farrowingWeaning.StillbornNumber,
                                    farrowingWeaning.MummifiedNumber ?? 0,
                                    (farrowingWeaning.LivebornNumber + farrowingWeaning.StillbornNumber + farrowingWeaning.MummifiedNumber.GetValueOrDefault(0)));
                }
            }

            // Tester la cohérence entre : total nés et total nés vifs
            if (!notValidNumber)
            {
                // Total born below liveborn is tested only when the unit inputs total born. The
                // male and female liveborn counts are each tested against liveborn when they have
                // a value, and all three can fail together.
                if (preferenceInput.IsInputTotalBorn && farrowingWeaning.TotalBornNumber < farrowingWeaning.LivebornNumber)
                {
                    notValidNumber = true;

                    result.AddError(() => farrowingWeaning.TotalBornNumber, BusinessErrorKindsCore.FarrowingWeaning.TotalBornNumberInvalid,
                                    "Core.Breeding.Inputs.FarrowingWeanings.Errors.TotalBornNumberLowerThanLivebornNumber");
                }

                // Tester la cohérence entre : total nés et mâle vif
                if (farrowingWeaning.MaleLivebornNumber.HasValue && farrowingWeaning.MaleLivebornNumber.Value > farrowingWeaning.LivebornNumber)
                {
                    notValidNumber = true;

                    result.AddError(() => farrowingWeaning.MaleLivebornNumber, BusinessErrorKindsCore.FarrowingWeaning.MaleLivebornNumberInvalid,
                                    "Core.Breeding.Inputs.FarrowingWeanings.Errors.MaleLivebornNumberUpperThanLivebornNumber");
                }
                // Tester la cohérence entre : total nés et femelle vif
                if (farrowingWeaning.FemaleLivebornNumber.HasValue && farrowingWeaning.FemaleLivebornNumber.Value > farrowingWeaning.LivebornNumber)
                {
                    notValidNumber = true;

                    result.AddError(() => farrowingWeaning.FemaleLivebornNumber, BusinessErrorKindsCore.FarrowingWeaning.FemaleLivebornNumberInvalid,
                                    "Core.Breeding.Inputs.FarrowingWeanings.Errors.FemaleLivebornNumberUpperThanLivebornNumber");
                }
            }

            // Tester la cohérence entre : total vivants et nombre tatoué
            if (!notValidNumber && farrowingWeaning.LivebornNumber < farrowingWeaning.MalesTattooingNumber + farrowingWeaning.FemalesTattooingNumber)
            {
                // Tattooed males plus tattooed females may not exceed liveborn, so 6 plus 5
                // tattooed with 10 liveborn fails.
                notValidNumber = true;

                result.AddError(() => farrowingWeaning.LivebornNumber, BusinessErrorKindsCore.Farrowing.LivebornNumberInvalid,
                                "Core.Breeding.Inputs.Farrowings.Errors.LivebornNumberLowerThanTattooingNumber");
            }
            if (!notValidNumber)
            {
                // Each sex count, when given, must be at least its tattooed count; both can fail
                // together.
                if (farrowingWeaning.MaleLivebornNumber.HasValue && farrowingWeaning.MaleLivebornNumber.Value < farrowingWeaning.MalesTattooingNumber)
                {
                    notValidNumber = true;

                    result.AddError(() => farrowingWeaning.MaleLivebornNumber, BusinessErrorKindsCore.Farrowing.MaleLivebornNumberInvalid,
                                    "Core.Breeding.Inputs.Farrowings.Errors.MaleLivebornNumberLowerThanMaleTattooingNumber");
                }
                // Tester la cohérence entre : femelles vifs et femelles tatouées
                if (farrowingWeaning.FemaleLivebornNumber.HasValue && farrowingWeaning.FemaleLivebornNumber.Value < farrowingWeaning.FemalesTattooingNumber)
                {
                    notValidNumber = true;

                    result.AddError(() => farrowingWeaning.FemaleLivebornNumber, BusinessErrorKindsCore.Farrowing.FemaleLivebornNumberInvalid,
                                    "Core.Breeding.Inputs.Farrowings.Errors.FemaleLivebornNumberLowerThanFemaleTattooingNumber");
                }
            }

            // Tester les porcelets gardés pour la ferme
            if (farrowingWeaning.KeptNumber.HasValue)
            {
                // KeptNumber is checked against liveborn and adopted only when it has a value.
                result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => farrowingWeaning.KeptNumber,
                                                                           BreedingFarrowingRule.CheckKeptNumber(farrowingWeaning.KeptNumber.Value,
                                                                                                                 farrowingWeaning.LivebornNumber, farrowingWeaning.AdoptedNumber, preferenceLimit)));
            }
            result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => farrowingWeaning.DeadNumber, BreedingFarrowingRule.CheckDeadNumber(farrowingWeaning.DeadNumber, preferenceLimit)));
            result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => farrowingWeaning.LivebornNumber, BreedingFarrowingRule.CheckLivebornNumber(farrowingWeaning.LivebornNumber, preferenceLimit, checkWarning)));
            result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => farrowingWeaning.StillbornNumber, BreedingFarrowingRule.CheckStillbornNumber(farrowingWeaning.StillbornNumber, preferenceInput, preferenceLimit, checkWarning)));
            // Unlike the earlier tattooing tests, this stillborn test is not chained to
            // notValidNumber and always runs.
            if (farrowingWeaning.StillbornNumber < farrowingWeaning.StillbornsTattooingNumber)
            {
                result.AddError(() => farrowingWeaning.StillbornNumber, BusinessErrorKindsCore.Farrowing.StillbornNumberInvalid,
                                "Core.Breeding.Inputs.Farrowings.Errors.StillbornNumberLowerThanStillbornTattooingNumber");
            }
            result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => farrowingWeaning.AdoptedNumber, BreedingFarrowingRule.CheckAdoptedNumber(farrowingWeaning.AdoptedNumber, preferenceLimit)));
            result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => farrowingWeaning.RemovedNumber, BreedingFarrowingRule.CheckRemovedNumber(farrowingWeaning.RemovedNumber, preferenceLimit)));

            // The per-reason mortality entries are checked against DeadNumber. This sees
            // DeadNumber before CheckBalance may rewrite it in Check.
            result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => farrowingWeaning.DeadNumber, PigletMortalityValueRule.CheckPigletMortalityValuesTotalDeadNumber(farrowingWeaning.PigletMortalityValues, farrowingWeaning.DeadNumber)));

            return result;
        }

        /// <summary>
        /// Vérifier les valeurs de poids de la mise-bas
        /// <param name="farrowingWeaning"></param>
        /// <param name="preferenceLimit"></param>
        /// <param name="checkWarning"></param>
        /// </summary>
        private static BusinessResult CheckWeights(BreedingFarrowingWeaning farrowingWeaning, PreferenceLimit preferenceLimit, bool checkWarning = true)
        {
            BusinessResult result = new BusinessResult();
            // Weights are tested only when a total liveborn weight was entered, and the average
            // comes from BreedingFarrowingRule.GetLivebornAverageWeight. An unset maximum becomes
            // decimal.MaxValue and an unset warning minimum becomes decimal.MinValue, so those
            // tests never fire without a limit.
            if (farrowingWeaning.LivebornTotalWeight.HasValue)
            {
                decimal livebornAverageWeight = BreedingFarrowingRule.GetLivebornAverageWeight(farrowingWeaning.LivebornNumber, farrowingWeaning.LivebornTotalWeight.Value);
                if (livebornAverageWeight > preferenceLimit.LivebornWeightMax.GetValueOrDefault(decimal.MaxValue))
                {
                    result.AddError(() => farrowingWeaning.LivebornTotalWeight, BusinessErrorKindsCore.FarrowingWeaning.LivebornAverageWeightMax,
                                    "Core.Breeding.Inputs.Farrowings.Errors.LivebornAverageWeightMax", preferenceLimit.LivebornWeightMax.Value);
                }
                // A total weight with no liveborn piglets is an error; a total of 0 passes.
                if (farrowingWeaning.LivebornNumber == 0 && farrowingWeaning.LivebornTotalWeight != 0)
                {
                    result.AddError(() => farrowingWeaning.LivebornTotalWeight, BusinessErrorKindsCore.FarrowingWeaning.LivebornTotalWeightInvalid,
                                    "Core.Breeding.Inputs.Farrowings.Errors.LivebornTotalWeightInvalid");
                }
                // The warnings are added only when no error was found above and checkWarning is
                // set.
                if (result.IsSuccess && checkWarning)
                {
                    if (livebornAverageWeight > preferenceLimit.LivebornWeightMaxWarning.GetValueOrDefault(decimal.MaxValue))
                    {
                        result.AddWarning(() => farrowingWeaning.LivebornTotalWeight, BusinessErrorKindsCore.FarrowingWeaning.LivebornAverageWeightMaxWarning,
                                        "Core.Breeding.Inputs.Farrowings.Errors.LivebornAverageWeightMaxWarning", preferenceLimit.LivebornWeightMaxWarning.Value);
                    }
                }
                if (result.IsSuccess && checkWarning)
                {
                    if (livebornAverageWeight < preferenceLimit.LivebornWeightMinWarning.GetValueOrDefault(decimal.MinValue))
                    {
                        result.AddWarning(() => farrowingWeaning.LivebornTotalWeight, BusinessErrorKindsCore.FarrowingWeaning.LivebornAverageWeightMinWarning,
                                        "Core.Breeding.Inputs.Farrowings.Errors.LivebornAverageWeightMinWarning", preferenceLimit.LivebornWeightMinWarning.Value);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Vérifier la cohérence sur le calcul du sevrage standard
        /// </summary>
        /// <param name="farrowingWeaning">Entité métier de la mise-bas sevrage</param>
        /// <param name="preferenceInput">Saisies sur les préférences de l'unité de production</param>
        /// <returns>La valeur de sevrage est-elle valide?</returns>
        public static BusinessResult CheckBalance(BreedingFarrowingWeaning farrowingWeaning, PreferenceInputProductionUnit preferenceInput)
        {
            // Compares the counts through BreedingWeaningRule.CalculateBalanceStandardWeaning, and
            // a balance of 0 passes untouched. Otherwise the unit's input mode decides whether a
            // count on the entry is recomputed or an error is raised, so this method can change
            // farrowingWeaning.
            if (farrowingWeaning == null)
            {
                throw new ArgumentNullException("weaning");
            }
            if (preferenceInput == null)
            {
                throw new ArgumentNullException("preferenceInput");
            }
            BusinessResult result = new BusinessResult();

            //Calculer le nombre de sevrés
            int balance = BreedingWeaningRule.CalculateBalanceStandardWeaning(farrowingWeaning.LivebornNumber,
                                                                              farrowingWeaning.DeadNumber,
                                                                              farrowingWeaning.AdoptedNumber,
                                                                              farrowingWeaning.RemovedNumber,
                                                                              farrowingWeaning.WeanedByNumber,
                                                                              farrowingWeaning.PartialWeanedByNumber);
            if (balance != 0)
            {
                switch (preferenceInput.AdoptedRemovedDeadInputMode)
                {
                    // ByDead: when the balance is positive, or the entered dead count is at least
                    // its magnitude, DeadNumber is recomputed from the other counts. For example,
                    // 12 liveborn plus 1 adopted, minus 0 removed, 10 weaned and 0 partial, gives
                    // 3 dead. Otherwise an error is raised.
                    case AdoptedRemovedDeadInputMode.ByDead:
                        /**
                         * Morts calculés à partir des vivants + adoptés – enlevés – sevrés – partiels
                         */
                        if (balance > 0 || farrowingWeaning.DeadNumber >= Math.Abs(balance))
                        {
                            // On recalcule le nombre de morts
                            farrowingWeaning.DeadNumber = farrowingWeaning.LivebornNumber + farrowingWeaning.AdoptedNumber - farrowingWeaning.RemovedNumber - farrowingWeaning.WeanedByNumber - farrowingWeaning.PartialWeanedByNumber;
                        }
                        else
                        {
                            // The message form depends on whether there was a partial weaning;
                            // both forms receive balance plus WeanedByNumber as their last
                            // argument.
                            if (farrowingWeaning.PartialWeanedByNumber == 0)
                            {
                                result.AddError(BusinessErrorKindsCore.FarrowingWeaning.IncorrectBalanceWithoutPartialWeaning, "Core.Breeding.Inputs.FarrowingWeanings.Errors.IncorrectBalanceWithoutPartialWeaning",
                                                farrowingWeaning.WeanedByNumber, farrowingWeaning.LivebornNumber, farrowingWeaning.AdoptedNumber, farrowingWeaning.RemovedNumber,
                                                farrowingWeaning.DeadNumber, balance + farrowingWeaning.WeanedByNumber);
                            }
                            else
                            {
                                result.AddError(BusinessErrorKindsCore.FarrowingWeaning.IncorrectBalanceWithPartialWeaning, "Core.Breeding.Inputs.FarrowingWeanings.Errors.IncorrectBalanceWithPartialWeaning",
                                                farrowingWeaning.WeanedByNumber, farrowingWeaning.PartialWeanedByNumber, farrowingWeaning.LivebornNumber, farrowingWeaning.AdoptedNumber,
                                                farrowingWeaning.RemovedNumber, farrowingWeaning.DeadNumber, balance + farrowingWeaning.WeanedByNumber);
                            }
                        }
                        break;

                    case AdoptedRemovedDeadInputMode.ByRemoved:
                        /**
                         * Enlevés = vivants + adoptés – morts – sevrés – sevrés partiels
                         */
                        if (balance > 0)
                        {
                            // ByRemoved: a positive balance recomputes RemovedNumber, while any
                            // other balance recomputes AdoptedNumber instead. For example, 1 dead
                            // plus 11 weaned plus 0 removed plus 0 partial, minus 10 liveborn,
                            // gives 2 adopted. This mode never raises an error.
                            farrowingWeaning.RemovedNumber = farrowingWeaning.LivebornNumber + farrowingWeaning.AdoptedNumber - farrowingWeaning.DeadNumber - farrowingWeaning.WeanedByNumber - farrowingWeaning.PartialWeanedByNumber;
                        }
                        else
                        {
                            farrowingWeaning.AdoptedNumber = farrowingWeaning.RemovedNumber + farrowingWeaning.DeadNumber + farrowingWeaning.WeanedByNumber + farrowingWeaning.PartialWeanedByNumber - farrowingWeaning.LivebornNumber;
                        }
                        break;

                    default:
                        /**
                         * AdoptedRemovedDeadInputMode.ByNone
                         */
                        if (farrowingWeaning.PartialWeanedByNumber == 0)
                        {
                            // Any other mode, including the ByNone named above, only reports the
                            // imbalance and changes no count.
                            result.AddError(BusinessErrorKindsCore.FarrowingWeaning.IncorrectBalanceWithoutPartialWeaning, "Core.Breeding.Inputs.FarrowingWeanings.Errors.IncorrectBalanceWithoutPartialWeaning",
                                            farrowingWeaning.WeanedByNumber, farrowingWeaning.LivebornNumber, farrowingWeaning.AdoptedNumber, farrowingWeaning.RemovedNumber,
                                            farrowingWeaning.DeadNumber, balance + farrowingWeaning.WeanedByNumber);
                        }
                        else
                        {
                            result.AddError(BusinessErrorKindsCore.FarrowingWeaning.IncorrectBalanceWithPartialWeaning, "Core.Breeding.Inputs.FarrowingWeanings.Errors.IncorrectBalanceWithPartialWeaning",
                                            farrowingWeaning.WeanedByNumber, farrowingWeaning.PartialWeanedByNumber, farrowingWeaning.LivebornNumber, farrowingWeaning.AdoptedNumber,
                                            farrowingWeaning.RemovedNumber, farrowingWeaning.DeadNumber, balance + farrowingWeaning.WeanedByNumber);
                        }
                        break;
                }
            }

            return result;
        }

        #endregion
    }
}
