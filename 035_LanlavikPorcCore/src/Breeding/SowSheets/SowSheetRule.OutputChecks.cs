/*
 * Validates the exit sections of a sow sheet and proposes which breeding event to enter next. The
 * two public weight checks compare a single weight with the preference limits. The private checks
 * for a breeder transfer and for a final output both run in the same way: the mandatory fields are
 * checked first, and then dates, nursing state and weight are checked against the entry, output
 * and event data. Each check collects its errors in a BusinessResult under resource keys and does
 * not throw for bad input. When a weight is out of range, it becomes an error only when
 * isInputBreederWeight is set; otherwise the weight is cleared on the object the caller passed in.
 * LoadLogicalEvent picks the next event from the events already saved, trying covering first, then
 * nursing, total weaning and multiple-parity weaning.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Data;
using Lanlavik.Data.Resources;
using PO = Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Breeding.Inputs.Outputs;
using BreedingEvent = Lanlavik.Porc.Core.Breeding.BreedingEvent;

namespace Lanlavik.Porc.Core.Breeding.SowSheets
{
    public static partial class SowSheetRule
    {
        /// <summary>
        /// Vérification des valeurs saisie de la fiche
        /// </summary>
        public static BusinessResult CheckBreedingEntryWeight(Decimal? weight, PreferenceLimit preferenceLimit)
        {
            // Only preferenceLimit must be non-null; a null weight is allowed and yields an empty,
            // successful result.
            if (preferenceLimit == null)
            {
                throw new ArgumentNullException("preferenceLimit");
            }

            BusinessResult result = new BusinessResult();

            if (weight.HasValue)
            {
                // The lower and upper bounds are tested independently rather than with else, so
                // one call can report both errors only if the minimum exceeds the maximum.
                if (weight.Value < preferenceLimit.GiltEntryWeightMin)
                {
                    result.AddError(BusinessErrorKindsCore.SowSheet.WeightInvalid, "Core.Breeding.SowSheets.Errors.WeightMinInvalid", preferenceLimit.GiltEntryWeightMin);
                }

                if (weight.Value > preferenceLimit.GiltEntryWeightMax)
                {
                    result.AddError(BusinessErrorKindsCore.SowSheet.WeightInvalid, "Core.Breeding.SowSheets.Errors.WeightMaxInvalid", preferenceLimit.GiltEntryWeightMax);
                }
            }

            return result;
        }

        /// <summary>
        /// Contrôle du poids pour la sortie de reproducteur
        /// </summary>
        public static BusinessResult CheckBreedingTransferWeight(Decimal? weight, PreferenceLimit preferenceLimit)
        {
            // Uses the gilt entry minimum as its lower bound but the cull sow maximum as its upper
            // bound. For example, with limits 100 and 350, a weight of 90 gives
            // TransferWeightMinInvalid and a weight of 360 gives TransferWeightMaxInvalid.
            if (preferenceLimit == null)
            {
                throw new ArgumentNullException("preferenceLimit");
            }

            BusinessResult result = new BusinessResult();

            if (weight.HasValue)
            {
                // A bound that is not set is skipped. Because of the else, at most one weight
                // error is added.
                if ((preferenceLimit.GiltEntryWeightMin != null) && (weight.Value < preferenceLimit.GiltEntryWeightMin))
                {
                    result.AddError(BusinessErrorKindsCore.SowSheet.WeightInvalid, "Core.Breeding.SowSheets.Errors.TransferWeightMinInvalid", preferenceLimit.GiltEntryWeightMin);
                }
                else if ((preferenceLimit.CullSowWeightMax != null) && (weight.Value > preferenceLimit.CullSowWeightMax))
                {
                    result.AddError(BusinessErrorKindsCore.SowSheet.WeightInvalid, "Core.Breeding.SowSheets.Errors.TransferWeightMaxInvalid", preferenceLimit.CullSowWeightMax);
                }
            }

            return result;
        }

        /// <summary>
        /// Contrôle de la fiche sortie de reproducteur
        /// </summary>
        private static BusinessResult CheckBreedingTransferOutput(
            SowSheetBreedingTransferOutput transfer,
            DateTime entryDate,
            DateTime? outputDate,
            Guid? outputProductionUnitId,
            List<SowSheetBreedingEvent> breedingEvents,
            List<SowSheetHealthTreatment> treatments,
            PreferenceLimit preferenceLimit,
            Boolean isInputBreederWeight)
        {
            if (transfer == null)
            {
                throw new ArgumentNullException("transfer");
            }

            if (breedingEvents == null)
            {
                throw new ArgumentNullException("breedingEvents");
            }

            if (preferenceLimit == null)
            {
                throw new ArgumentNullException("preferenceLimit");
            }

            // Later checks in this method run only while result.IsSuccess, so the first failing
            // group stops every check after it. A maintainer who adds a check should keep that
            // gate.
            BusinessResult result = new BusinessResult();

            #region obligatoire
            // The mandatory check guarantees that EventDate has a value and that a destination is
            // set; the Value access before CheckTransferOutputDate depends on this.
            result.Merge(CheckBreedingTransferOutputMandatoryValues(transfer));
            #endregion

            #region La Production Unit de sortie est mise à jour s'il y a un déplacement sur la fiche
            // Because && binds tighter than ||, the error is raised when an output date exists and
            // its production unit differs from the destination. It is also raised, independently,
            // when any breeding event lies in a unit that is neither the transfer's origin nor its
            // destination.
            if (result.IsSuccess)
            {
                // Pas de mise à jour, c'est pas bon le PU de destination est connu donc par sécurité
                if (outputDate.HasValue && !transfer.DestinationProductionUnitId.IsEqual(outputProductionUnitId) ||
                // Gestion de changement de destination impossible, car car il y a des event après
                breedingEvents.Any(item =>
                        (!item.ProductionUnitId.IsEqual(transfer.ProductionUnitId)) &&
                        (!item.ProductionUnitId.IsEqual(transfer.DestinationProductionUnitId))))
                {
                    result.AddError(() => transfer.DestinationProductionUnitId, BusinessErrorKindsCore.SowSheet.DestinationProductionUnitIdInvalid, "Core.Breeding.SowSheets.Errors.CantChangeDestinationProductionUnit");
                }
            }
            #endregion

            #region le UP de destination doit étant celle d'entrée, de sortie ou du dernier évenement
            // Applies the same origin-or-destination rule to health treatments, but reports it
            // under a separate resource key.
            if (result.IsSuccess &&
                treatments.Any(item =>
                        (!item.ProductionUnitId.IsEqual(transfer.ProductionUnitId)) &&
                        (!item.ProductionUnitId.IsEqual(transfer.DestinationProductionUnitId))))
            {
                result.AddError(() => transfer.DestinationProductionUnitId, BusinessErrorKindsCore.SowSheet.DestinationProductionUnitIdInvalid, "Core.Breeding.SowSheets.Errors.CantChangeDestinationProductionUnitTreatment");
            }
            #endregion

            #region Date Evenement : antérieur à la date d'entrée
            // Compares by day only and includes equality, so a transfer on the same day as the
            // entry is rejected; the transfer must come at least one day later.
            if (result.IsSuccess &&
                transfer.EventDate.IsLessThanOrEqualTo(entryDate, DateComparisonType.DateOnly))
            {
                result.AddError(() => transfer.EventDate, BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.TransferDateBeforeEntryDate", entryDate);
            }
            #endregion
            #region Date Evenement : supérieur à la date de sortie
            // Also inclusive: a transfer on the output day itself is rejected, so the transfer
            // must come strictly before the output.
            if (result.IsSuccess &&
                outputDate.HasValue &&
                transfer.EventDate.IsGreaterThanOrEqualTo(outputDate.Value, DateComparisonType.DateOnly))
            {
                result.AddError(() => transfer.EventDate, BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.TransferDateAfterOutputDate", outputDate);
            }
            #endregion

            #region La date doit être différente d'un évenement ou d'un traitement
            if (result.IsSuccess)
            {
                // The EventDate.Value here is safe only because the mandatory check passed.
                result.Merge(CheckTransferOutputDate(transfer.EventDate.Value, transfer.ProductionUnitId, breedingEvents, treatments));
            }
            #endregion

            #region Modification de la date ne doit pas se positionner au pendant de la lactation
            if (result.IsSuccess)
            {
                //Récuperation dernier évenement avant la sortie de reproducteur
                var itemEvent = breedingEvents.LastOrDefault(item => item.EventDate.IsLessThan(transfer.EventDate, DateComparisonType.DateOnly));
                // LastOrDefault keeps the last matching item in list order, so it gives the latest
                // earlier event only if breedingEvents is sorted by date.
                if (itemEvent != null)
                {
                    // The sow is still nursing when the preceding event is a nursing event or a
                    // partial weaning. A total weaning does not block the transfer.
                    if ((itemEvent.Kind == BreedingEventKind.Nursing) ||
                        (itemEvent.Kind == BreedingEventKind.Weaning && itemEvent.Nature == BreedingEventNature.PartialWeaning))
                    {
                        result.AddError(BusinessErrorKindsCore.SowSheet.OutputDuringNursing, "Core.Breeding.SowSheets.Errors.TransferDuringNursing");
                    }
                }
            }
            #endregion

            #region Poids
            // The same bounds as CheckBreedingTransferWeight, but how out-of-range values are
            // handled depends on isInputBreederWeight.
            if (result.IsSuccess && transfer.Weight != null)
            {
                if ((preferenceLimit.GiltEntryWeightMin != null) && (transfer.Weight < preferenceLimit.GiltEntryWeightMin))
                {
                    if (isInputBreederWeight)
                    {
                        result.AddError(BusinessErrorKindsCore.SowSheet.WeightInvalid, "Core.Breeding.SowSheets.Errors.TransferWeightMinInvalid", preferenceLimit.GiltEntryWeightMin);
                    }
                    else
                    {
                        // When breeder weights are not entered, an out-of-range weight is silently
                        // dropped on the caller's transfer object instead of failing the check.
                        transfer.Weight = null;
                    }
                }
                else if ((preferenceLimit.CullSowWeightMax != null) && (transfer.Weight > preferenceLimit.CullSowWeightMax))
                {
                    if (isInputBreederWeight)
                    {
                        result.AddError(BusinessErrorKindsCore.SowSheet.WeightInvalid, "Core.Breeding.SowSheets.Errors.TransferWeightMaxInvalid", preferenceLimit.CullSowWeightMax);
                    }
                    else
                    {
                        transfer.Weight = null;
                    }
                }
            }
            #endregion

            return result;
        }

        /// <summary>
        /// Contrôle de la fiche sortie
        /// </summary>
        private static BusinessResult CheckBreedingOutput(SowSheetBreedingOutput output, SowSheetBreedingEvent entry, SowSheetBreedingEvent lastEvent, PreferenceLimit preferenceLimit, Boolean isInputBreederWeight)
        {
            // Unlike the transfer check, every date, nursing and weight check below runs in one
            // block after the mandatory check, so several of these errors can be reported
            // together.
            if (preferenceLimit == null)
            {
                throw new ArgumentNullException("preferenceLimit");
            }

            if (output == null)
            {
                throw new ArgumentNullException("output");
            }

            if(entry == null)
            {
                throw new ArgumentNullException("entry");
            }

            BusinessResult result = new BusinessResult();

            #region Obligatoire
            // The mandatory check guarantees that EventDate has a value before the date
            // comparisons below use it.
            result.Merge(CheckBreedingOutputMandatoryValues(output));
            #endregion

            #region Date
            if (result.IsSuccess)
            {
                // After a first-farrow suckled entry, an output on the same day as the entry is
                // allowed; only an earlier day fails.
                if (entry.Nature == BreedingEventNature.FirstFarrowSuckled &&
                       output.EventDate.IsLessThan(entry.EventDate, DateComparisonType.DateOnly))
                {
                    result.AddError(() => output.EventDate, BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.OutputDateBeforeEntryDate");
                }
                // After a transfer entry, the comparison includes equality, so the output must
                // fall at least one day after the entry.
                if (entry.Nature == BreedingEventNature.TransferEntry &&
                    output.EventDate.IsLessThanOrEqualTo(entry.EventDate, DateComparisonType.DateOnly))
                {
                    result.AddError(() => output.EventDate, BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.OutputDateBeforeTransferEntryDate", entry.EventDate);
                }

                // lastEvent is optional. When it is given, an output on the same day as that event
                // is accepted, and the error names the event's kind and date.
                if (lastEvent != null && output.EventDate.IsLessThan(lastEvent.EventDate, DateComparisonType.DateOnly))
                {
                    result.AddError(() => output.EventDate, BusinessErrorKindsCore.SowSheet.EventDateInvalid,
                                    "Core.Breeding.SowSheets.Errors.OutputDateBeforeLastEventDate",
                                    Lanlavik.Data.EnumHelper.GetResourceString(lastEvent.Kind), lastEvent.EventDate);
                }

                #region Durant l'allaitement
                if (lastEvent != null)
                {
                    // Same nursing rule as for the transfer: the previous event must not be
                    // nursing or a partial weaning.
                    if ((lastEvent.Kind == BreedingEventKind.Nursing) ||
                        (lastEvent.Kind == BreedingEventKind.Weaning && lastEvent.Nature == BreedingEventNature.PartialWeaning))
                    {
                        result.AddError(BusinessErrorKindsCore.SowSheet.OutputDuringNursing, "Core.Breeding.SowSheets.Errors.OutputDuringNursing");
                    }
                }
                #endregion

                #region Poids
                // Uses the cull sow bounds on both sides, each bound checked only if it is set.
                if (output.Weight != null)
                {
                    if (preferenceLimit.CullSowWeightMin.HasValue)
                    {
                        if (output.Weight.Value < preferenceLimit.CullSowWeightMin.Value)
                        {
                            if (isInputBreederWeight)
                            {
                                result.AddError(() => output.Weight, BusinessErrorKindsCore.SowSheet.WeightInvalid, "Core.Breeding.SowSheets.Errors.OutputWeightMinInvalid", preferenceLimit.CullSowWeightMin.Value);
                            }
                            else
                            {
                                // Clearing the weight here makes the HasValue test below false, so
                                // the maximum is not checked. For example, with a minimum of 120
                                // and a weight of 110, the weight is simply removed.
                                output.Weight = null;
                            }
                        }
                    }
                    // Re-tests HasValue because the minimum check may have just set Weight to
                    // null.
                    if (output.Weight.HasValue)
                    {
                        if (preferenceLimit.CullSowWeightMax.HasValue)
                        {
                            if (output.Weight.Value > preferenceLimit.CullSowWeightMax.Value)
                            {
                                if (isInputBreederWeight)
                                {
                                    result.AddError(() => output.Weight, BusinessErrorKindsCore.SowSheet.WeightInvalid, "Core.Breeding.SowSheets.Errors.OutputWeightMaxInvalid", preferenceLimit.CullSowWeightMax.Value);
                                }
                                else
                                {
                                    output.Weight = null;
                                }
                            }
                        }
                    }
                }
                #endregion
            }
            #endregion

            return result;
        }


        /// <summary>
        /// Vérification que les valeurs obligatoire sont renseignée
        /// </summary>
        private static BusinessResult CheckBreedingOutputMandatoryValues(SowSheetBreedingOutput output)
        {
            // Every check below runs regardless of the others, so all missing fields are reported
            // at once.
            if (output == null)
            {
                throw new ArgumentNullException("output");
            }

            var result = new BusinessResult();

            if (!output.EventDate.HasValue)
            {
                result.AddError(() => output.EventDate, BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.EventDateMandatory");
            }

            // Violations from CheckCullingCause are re-attached to the CullingCauseId property so
            // that they point at that field.
            result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => output.CullingCauseId, CheckCullingCause(output.CullingCauseId)));

            // La raison d’abattage (Breeding.Entities.Inputs.Outputs.SaleReason) n'est obligatoire que pour la vente
            if (output.LeavingReason == LeavingMode.Sale)
            {
                // Other leaving modes may leave SaleReason empty.
                if (!output.SaleReason.HasValue)
                {
                    result.AddError(() => output.SaleReason, BusinessErrorKindsCore.SowSheet.SaleReasonInvalid, "Core.Breeding.SowSheets.Errors.SaleReasonMandatory");
                }
            }

            return result;
        }

        /// <summary>
        /// Vérification que les valeur obligatoire sont renseignée
        /// </summary>
        private static BusinessResult CheckBreedingTransferOutputMandatoryValues(SowSheetBreedingTransferOutput output)
        {
            if (output == null)
            {
                throw new ArgumentNullException("output");
            }

            var result = new BusinessResult();
            
            // All three checks run regardless of each other. The calling transfer check depends on
            // EventDate and DestinationProductionUnitId being validated here.
            if (!output.EventDate.HasValue)
            {
                result.AddError(() => output.EventDate, BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.EventDateMandatory");
            }

            if (output.DestinationProductionUnitId.IsNullOrEmpty())
            {
                result.AddError(() => output.DestinationProductionUnitId, BusinessErrorKindsCore.SowSheet.DestinationProductionUnitIdInvalid, "Core.Breeding.SowSheets.Errors.DestinationProductionUnitMandatory");
            }
            // A register number made only of whitespace counts as missing.
            if(String.IsNullOrWhiteSpace(output.RegisterNo))
            {
                result.AddError(() => output.RegisterNo, BusinessErrorKindsCore.SowSheet.RegisterNoInvalid, "Core.Breeding.SowSheets.Errors.RegisterNoMandatory");
            }
            return result;
        }

        /// <summary>
        /// Chargement de l'évenement à positionner après l'entrée sauvegardée
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "Pas plus lisible de découper")]
        public static BusinessResult<SowSheetNewEvent> LoadLogicalEvent(List<SowSheetBreedingEvent> events, PreferenceInputProductionUnit preferenceInput, PreferenceLimit preferenceLimit)
        {
            // Returns a proposal for the next event rather than an error. result.Value stays unset
            // when no rule applies.
            if (events == null)
            {
                throw new ArgumentNullException("events");
            }

            if (preferenceInput == null)
            {
                throw new ArgumentNullException("preferenceInput");
            }

            if (preferenceLimit == null)
            {
                throw new ArgumentNullException("preferenceLimit");
            }

            var result = new BusinessResult<SowSheetNewEvent>();

            // Ties on date are broken by Kind, so the event with the greatest kind on the latest
            // date is taken as the last one.
            var lastEvent = events.OrderBy(item => item.EventDate).ThenBy(item => item.Kind).LastOrDefault();
            // Cas ou il n'y a ni mise bas ni sevré on en créé un par défaut

            if (preferenceInput.IsInputCoveringEvent)
            {
                // Covering is proposed only when covering entry is enabled for the unit. It is
                // proposed when no covering exists yet, or when the last event is a pregnancy
                // status or a gilt entry.
                if (!events.Exists(item => item.Kind == BreedingEventKind.Covering) ||
                    ((lastEvent != null) && (lastEvent.Kind == BreedingEventKind.Pregnancystatus || (lastEvent.Kind == BreedingEventKind.TransferEntry && lastEvent.Nature == BreedingEventNature.GiltEntry))))
                {
                    result.Value = new SowSheetNewEvent() { Kind = BreedingEventKind.Covering, Nature = BreedingEventNature.Covering };

                    return result;
                }
            }

            // Either a nursing event or a first farrow counts as a farrowing already present. If
            // neither exists, nursing is proposed next.
            if (!events.Exists(item => item.Kind == BreedingEventKind.Nursing || item.Kind == BreedingEventKind.FirstFarrow))
            {
                result.Value = new SowSheetNewEvent() { Kind = BreedingEventKind.Nursing, Nature = BreedingEventNature.Nursing };
                return result;
            }
            // Si l'evenement Mise bas existe + mise bas en attente et le nb de sevré multi-parité < PoConstantsCore.AdoptiveWeaningParityNumberMax par porcelet = ajout de création de sevré adoptif
            else if (events.Exists(item => item.Kind == BreedingEventKind.Nursing))
            {
                // A total weaning is proposed once, after a nursing event. A sheet that has only a
                // first farrow skips this and goes to the multiple-parity count.
                if (!events.Exists(item => item.Kind == BreedingEventKind.Weaning && item.Nature == BreedingEventNature.TotalWeaning))
                {
                    result.Value = new SowSheetNewEvent() { Kind = BreedingEventKind.Weaning, Nature = BreedingEventNature.TotalWeaning };
                    return result;
                }
            }
            // For example, with a nursing event and a total weaning already saved, a
            // multiple-parity weaning is proposed while their count stays below
            // AdoptiveWeaningParityNumberMax; once the cap is reached, nothing is proposed.
            if (events.Count(item => item.Kind == BreedingEventKind.Weaning && item.Nature == BreedingEventNature.MultipleParity) < PO.Common.Constants.AdoptiveWeaningParityNumberMax)
            {
                result.Value = new SowSheetNewEvent() { Kind = BreedingEventKind.Weaning, Nature = BreedingEventNature.MultipleParity };
            }

            return result;
        }
    }
}
