/*
 * Decides which breeding event may follow another for a sow, and builds the unrecorded natural
 * covering that a farrowing implies. The compatibility check maps the previous event's kind, and
 * for some kinds its nature, to the kinds and natures allowed next. The farrowing routine sorts
 * the sow's events and dates a covering back from the farrowing by its unit's average
 * covering-to-farrowing interval. It then runs a chain of limit checks that records only the first
 * failure, picks the production unit active on that date and assigns a batch. When no covering is
 * needed, it returns a successful result without setting a value.
 */
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Preferences;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Lanlavik.Porc.Core.Breeding.Boars;
using System.Data.Entity;
using System.Data;
using Lanlavik.Porc.Core.Breeding.SowSheets;

namespace Lanlavik.Porc.Core.Breeding.SowSheets
{
    public static partial class SowSheetRule
    {
        /// <summary>
        /// Returns whether an event of the given kind and nature may follow the previous event. Any
        /// previous kind without a case, such as a farrowing, leaves the result false.
        /// previousEventIsReal is read only when a covering is followed by a culling flag.
        /// </summary>
        private static bool IsBreedingEventCompatible(BreedingEventKind previousEventKind, BreedingEventNature previousEventNature, bool previousEventIsReal, BreedingEventKind eventKind, BreedingEventNature eventNature)
        {
            bool result = false;
            switch (previousEventKind)
            {
                case BreedingEventKind.Sign:
                    result = eventKind == BreedingEventKind.Palpation || eventKind == BreedingEventKind.Covering;
                    break;
                case BreedingEventKind.Palpation:
                    // && binds tighter than ||, so any palpation passes but a covering passes only
                    // with the natural nature. For example, Palpation then Covering/NaturalCovring
                    // is true, while Palpation then any other covering nature is false.
                    result = eventKind == BreedingEventKind.Palpation || eventKind == BreedingEventKind.Covering && eventNature == BreedingEventNature.NaturalCovring;
                    break;
                case BreedingEventKind.Covering:
                    // After a covering, a culling flag is accepted only if that covering was real.
                    // Weighing before weaning and abortion are accepted whatever their nature.
                    result = eventKind == BreedingEventKind.Palpation || eventKind == BreedingEventKind.Covering && eventNature == BreedingEventNature.NaturalCovring || eventKind == BreedingEventKind.CullingFlagging && previousEventIsReal || eventKind == BreedingEventKind.WeighingBeforeWeaning || eventKind == BreedingEventKind.Abortion;
                    break;
                case BreedingEventKind.CullingFlagging:
                    result = eventKind == BreedingEventKind.Palpation || eventKind == BreedingEventKind.Covering && eventNature == BreedingEventNature.NaturalCovring || eventKind == BreedingEventKind.CullingFlagging || eventKind == BreedingEventKind.WeighingBeforeWeaning || eventKind == BreedingEventKind.Abortion;
                    break;
                case BreedingEventKind.Abortion:
                    // After an abortion the allowed next event depends on its nature. A late abortion
                    // allows nothing, and natures not listed here also leave the result false.
                    switch (previousEventNature)
                    {
                        case BreedingEventNature.NotObserved:
                            result = eventKind == BreedingEventKind.Palpation || eventKind == BreedingEventKind.Covering && eventNature == BreedingEventNature.NaturalCovring;
                            break;
                        case BreedingEventNature.Abortion:
                            result = false;
                            break;
                        case BreedingEventNature.NonFarrowed:
                            // Only a compulsory-culling exit of the Breeder nature may follow this
                            // abortion nature.
                            result = eventKind == BreedingEventKind.ExitOnCompulsoryCulling && eventNature == BreedingEventNature.Breeder;
                            break;
                        default:
                            break;
                    }
                    break;
                case BreedingEventKind.WeighingBeforeWeaning:
                    // After weighing, only a compulsory-culling exit qualifying the sow as a bad
                    // or good puller is allowed.
                    result = eventKind == BreedingEventKind.ExitOnCompulsoryCulling && (eventNature == BreedingEventNature.BadPuller || eventNature == BreedingEventNature.GoodPuller);
                    break;
                case BreedingEventKind.ExitOnCompulsoryCulling:
                    // This switch has no default, so exit natures other than the three listed
                    // leave the result false.
                    switch (previousEventNature)
                    {
                        case BreedingEventNature.GoodPuller:
                            result = eventKind == BreedingEventKind.ExitOnCompulsoryCulling && eventNature == BreedingEventNature.BadPuller;
                            break;
                        case BreedingEventNature.BadPuller:
                            result = eventKind == BreedingEventKind.ExitOnCompulsoryCulling && eventNature == BreedingEventNature.Breeder;
                            break;
                        // A Breeder exit may be followed by another Breeder exit, while GoodPuller
                        // may only step to BadPuller and BadPuller only to Breeder.
                        case BreedingEventNature.Breeder:
                            result = eventKind == BreedingEventKind.ExitOnCompulsoryCulling && eventNature == BreedingEventNature.Breeder;
                            break;
                    }
                    break;
            }
            return result;
        }

        /// <summary>
        /// Gérer les événements fictifs de saillie.
        /// </summary>
        /// <param name="birthDate">La date de naissance de la truie.</param>
        /// <param name="productionUnitIdentities">Les identifiants de site et de bande de la truie.</param>
        /// <param name="farrowing">L'événement de mise-bas (fictif ou réel).</param>
        /// <param name="breedingEvents">Les événements de reproduction de la truie.</param>
        /// <param name="preferenceLimit">Les limites des durées des événements de reproduction.</param>
        /// <param name="preferenceAverageValues">Les moyennes des intervalles entre événements de reproduction.</param>
        /// <param name="batchSchedules">Les calendriers des bandes.</param>
        /// <returns>La saillie fictive à créer, le cas échéant.</returns>
        public static BusinessResult<SowSheetBreedingCovering> ManageFarrowingFictiveCovering(DateTime birthDate, List<SowSheetProductionUnitIdentity> productionUnitIdentities, SowSheetBreedingEvent farrowing, List<SowSheetBreedingEvent> breedingEvents, PreferenceLimit preferenceLimit, Dictionary<Guid, PreferenceAverageValue> preferenceAverageValues, Dictionary<Guid, BatchSchedule> batchSchedules)
        {
            if (preferenceLimit == null)
            {
                throw new ArgumentNullException("preferenceLimit");
            }
            if (preferenceAverageValues == null)
            {
                throw new ArgumentNullException("preferenceAverageValues");
            }
            if (batchSchedules == null)
            {
                throw new ArgumentNullException("batchSchedules");
            }

            SowSheetProductionUnitIdentity operatingProductionUnitIdentity = null;

            BusinessResult<SowSheetBreedingCovering> result = new BusinessResult<SowSheetBreedingCovering>();

            // Sorting by parity, then date, then kind gives the order that farrowingIndex and
            // previousEvent rely on. previousEvent may therefore belong to an earlier parity.
            List<SowSheetBreedingEvent> resultEvents = breedingEvents.OrderBy(item => item.Parity).ThenBy(item => item.EventDate).ThenBy(item => item.Kind).ToList();

            // Counts back the average interval of the farrowing's unit. For example, a farrowing
            // dated the 200th day of a year with an average of 115 gives the 85th day. A null
            // average counts back 0 days, giving the farrowing date itself. A missing unit key or
            // a null farrowing date throws here.
            DateTime fictiveCoveringDate = farrowing.EventDate.Value.AddDays(-preferenceAverageValues[farrowing.ProductionUnitId].CoveringFarrowingAverageValue.GetValueOrDefault());

            // The herd is computed only from same-parity events dated before the farrowing day, or
            // on that day with a lower Kind value.
            PhysiologicalHerdResult physiologicalHerdResult = SowRule.GetPhysiologicalHerd(resultEvents.Where(item => item.Parity == farrowing.Parity && (DateHelper.IsLessThan(item.EventDate, farrowing.EventDate, DateComparisonType.DateOnly) || (DateHelper.IsEqualTo(item.EventDate, farrowing.EventDate, DateComparisonType.DateOnly) && item.Kind < farrowing.Kind))).Select(item => ConvertSowSheetBreedingEventToBreedingEvent(item)).ToList<BreedingEvent>());
            // FindIndex gives -1 when the farrowing is absent from the list, and the check below
            // then leaves previousEvent null, as it does at index 0.
            int farrowingIndex = resultEvents.FindIndex((item => GuidHelper.IsEqual(item.Id, farrowing.Id)));
            SowSheetBreedingEvent previousEvent = null;

            if (farrowingIndex > 0)
            {
                previousEvent = resultEvents[farrowingIndex - 1];
            }

            // The latest covering of the same parity dated before the farrowing day. IsReal is not
            // tested, so a real covering also matches.
            SowSheetBreedingEvent previousFictiveCovering = resultEvents.LastOrDefault(item => item.Kind == BreedingEventKind.Covering && item.Parity == farrowing.Parity && DateHelper.IsLessThan(item.EventDate, farrowing.EventDate, DateComparisonType.DateOnly));

            // When the sow is already in a physiological herd, or her reference event is a culling
            // flag of the Mistake nature, a fictive covering is built only if an earlier covering
            // lies more than the maximum covering-to-farrowing interval before the farrowing.
            if (physiologicalHerdResult.PhysiologicalHerd != PhysiologicalHerd.None || (physiologicalHerdResult.ReferenceEvent != null && physiologicalHerdResult.ReferenceEvent.Kind == BreedingEventKind.CullingFlagging && physiologicalHerdResult.ReferenceEvent.Nature == BreedingEventNature.Mistake))
            {
                // TimeSpan.Days counts whole days and drops the remainder, so an interval of 2
                // days and 23 hours counts as 2.
                if (previousFictiveCovering == null || !(farrowing.EventDate.Value.Subtract(previousFictiveCovering.EventDate.Value).Days > preferenceLimit.CoveringFarrowingIntervalMax))
                {
                    // Pas de saillie précédente, ou l'intervalle avec la date de mise bas ne dépasse pas le maximum.
                    return result;
                }
            }

            // Every following check is gated on IsSuccess, so only the first failing rule adds its
            // error, and all of them share the same message key. A previous compulsory-culling
            // exit is exempt from this date-order rule.
            if (result.IsSuccess && previousEvent != null && previousEvent.Kind != BreedingEventKind.ExitOnCompulsoryCulling && DateHelper.IsGreaterThan(previousEvent.EventDate, fictiveCoveringDate, DateComparisonType.DateOnly))
            {
                // On ne peut pas créer le fictif car l'événement précédent se trouve après la date du fictif.
                result.AddError<System.DateTime?>(() => farrowing.EventDate, BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.CantCreateFictiveCovering");
            }

            // A null minimum becomes 0. For example, a previous covering 10 days before the
            // fictive date fails against a minimum of 21.
            if (result.IsSuccess && previousFictiveCovering != null && (fictiveCoveringDate.Subtract(previousFictiveCovering.EventDate.Value).Days < preferenceLimit.BetweenTwoCoveringsIntervalMin.GetValueOrDefault()))
            {
                // L'intevalle entre la date de chaleurs est inférieur au minimum avec la précédente.
                result.AddError<System.DateTime?>(() => farrowing.EventDate, BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.CantCreateFictiveCovering");
            }
            // A null maximum becomes int.MaxValue, which turns this check off.
            if (result.IsSuccess && previousFictiveCovering != null && (fictiveCoveringDate.Subtract(previousFictiveCovering.EventDate.Value).Days > preferenceLimit.BetweenTwoCoveringsIntervalMax.GetValueOrDefault(int.MaxValue)))
            {
                // L'intevalle entre la date de chaleurs est supérieure au maximum avec la précédente.                              
                result.AddError<System.DateTime?>(() => farrowing.EventDate, BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.CantCreateFictiveCovering");
            }
            // Measured from the event just before the farrowing in sort order, whatever its kind.
            // A null limit also turns the check off.
            if (result.IsSuccess && previousEvent != null && (fictiveCoveringDate.Subtract(previousEvent.EventDate.Value).Days > preferenceLimit.EventCoveringIntervalMax.GetValueOrDefault(int.MaxValue)))
            {
                // L'intevalle entre la date de chaleurs est supérieure au maximum avec l'événement le précédent.
                result.AddError<System.DateTime?>(() => farrowing.EventDate, BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.CantCreateFictiveCovering");
            }
            // The age rule is applied at the fictive date and for a covering, so a sow old enough
            // to farrow can still fail here.
            if (result.IsSuccess && !SowRule.CheckAgeAtEvent(birthDate, farrowing.Parity, fictiveCoveringDate, BreedingEventKind.Covering, preferenceLimit).IsSuccess)
            {
                // L'âge  de la truie est inférieur à l'âge minimal pour cet événement.
                result.AddError<System.DateTime?>(() => farrowing.EventDate, BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.CantCreateFictiveCovering");
            }
            // Counts every covering of the parity, real or fictive. For example, with a maximum of
            // 2 and two coverings already listed, no further covering is built.
            if (result.IsSuccess && resultEvents.Count(item => item.Parity == farrowing.Parity && item.Kind == BreedingEventKind.Covering) >= preferenceLimit.CoveringsByParityMaxNumber)
            {
                result.AddError<System.DateTime?>(() => farrowing.EventDate, BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.CantCreateFictiveCovering");
            }

            // Takes the first unit, in list order, whose entry is on or before the fictive date
            // and whose output and transfer output are missing, undated, or not before it. This
            // lookup runs even after a failed check, and an identity without an Entry throws here.
            operatingProductionUnitIdentity = productionUnitIdentities.FirstOrDefault((item) =>
            {
                if (DateHelper.IsLessThanOrEqualTo(item.Entry.EventDate, fictiveCoveringDate, DateComparisonType.DateOnly) &&
                    (item.Output == null || item.Output.EventDate == null || DateHelper.IsGreaterThanOrEqualTo(item.Output.EventDate, fictiveCoveringDate, DateComparisonType.DateOnly)) &&
                    (item.TransferOutput == null || item.TransferOutput.EventDate == null || DateHelper.IsGreaterThanOrEqualTo(item.TransferOutput.EventDate, fictiveCoveringDate, DateComparisonType.DateOnly)))
                {
                    return true;
                }
                return false;
            });

            if (result.IsSuccess && operatingProductionUnitIdentity == null)
            {   // Aucun site de la truie n'est opérant à la date du fictif.
                result.AddError<System.DateTime?>(() => farrowing.EventDate, BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.CantCreateFictiveCovering");
            }


            if (result.IsSuccess)
            {
                // The covering is built only after every check has passed, and it carries the
                // farrowing's parity.
                result.Value = new SowSheetBreedingCovering
                {
                    Id = Guid.NewGuid(),
                    IsReal = false,
                    EventDate = fictiveCoveringDate,
                    Kind = BreedingEventKind.Covering,
                    Nature = BreedingEventNature.NaturalCovring,
                    Parity = farrowing.Parity,
                    ProductionUnitId = operatingProductionUnitIdentity.ProductionUnitId
                };

                // The comparison is made against the unit found active on the fictive date, not
                // against the farrowing's unit.
                if (GuidHelper.IsEqual(result.Value.ProductionUnitId, farrowing.ProductionUnitId))
                {// Sur un même site, la mise-bas et le fictif sont dans le même lot de saillie

                    result.Value.BatchId = farrowing.BatchId;
                }
                else
                {   // Sur deux sites différents, la mise-bas est dans un lot de saillie solidaire de l'autre site, mais sur le site opérant le fictif, le lot défini est dans un lot différent.
                    // The farrowing's batch is kept as the transfer batch, while BatchId is
                    // resolved from the operating unit's schedule below.
                    result.Value.TransferBatchId = farrowing.BatchId;

                    {
                        // The schedule is read by the operating unit's id, so a missing key throws
                        // KeyNotFoundException.
                        BusinessResult<Guid?> businessResult = BatchRule.GetDefaultBatch(new BatchBreedingEventParams { Id = result.Value.Id, CoveringDate = result.Value.EventDate, Kind = result.Value.Kind, Nature = result.Value.Nature, ProductionUnitId = result.Value.ProductionUnitId },
                                                                                          batchSchedules[result.Value.ProductionUnitId]);

                        // Merging brings the batch lookup's errors into the result. On failure,
                        // BatchId stays unset on the covering already placed in Value.
                        result.Merge(businessResult);

                        if (result.IsSuccess)
                        {
                            result.Value.BatchId = businessResult.Value;
                        }
                    }
                }
            }

            return result;
        }
    }
}
