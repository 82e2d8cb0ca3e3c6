using System;
using System.Linq;
using System.Collections.Generic;
using System.Linq.Expressions;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Common;
using System.Resources;

namespace Lanlavik.Porc.Core.Breeding.SowSheets
{
    /// <summary>
    /// Représente une classe de règles pour un groupe d'utilisations Cartes Truie (SowSheet)
    /// </summary>
    public static partial class SowSheetRule
    {
        #region  Public methods

        /// <summary>
        /// Créé et adapte un évènement de reproduction de type Couverture fictive présent suite à la modification d'un évènement sur l'onglet Avortements
        /// </summary>
        /// <param name="birthDate">La date de naissance de la truie</param>
        /// <param name="productionUnitIdentities">Les sous-cartes d'ateliers, insérables dans cette SowSheet, ansi que les évènements d'entrée/sortie qu'elles contiennent (par référence)</param>
        /// <param name="abortion">L'évènementde reproduction de type Avortement sur lequel porte la vérification</param>
        /// <param name="breedingEvents">Les évènements de la sous-carte, insérables, et en cours d'insertion dans la carte (par référence)</param>
        /// <param name="preferenceLimit">Les limites paramétrées</param>
        /// <exceptions cref="ArgumentNullException" paramName="preferenceLimit">Si preferenceLimit, preferenceAverageValues ou batchSchedules est null</exceptions>
        public static BusinessResult<SowSheetBreedingCovering>
            ManageAbortionFictiveCovering(
               DateTime birthDate
               , List<SowSheetProductionUnitIdentity> productionUnitIdentities
               , SowSheetBreedingEvent abortion
               , List<SowSheetBreedingEvent> breedingEvents
               , PreferenceLimit preferenceLimit
               , Dictionary<Guid, PreferenceAverageValue> preferenceAverageValues
               , Dictionary<Guid, BatchSchedule> batchSchedules)
        {
            #region Paramètres non valides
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
            #endregion

            #region Déclarations
            SowSheetProductionUnitIdentity productionUnitIdentity = null;
            BusinessResult<SowSheetBreedingCovering> result = new BusinessResult<SowSheetBreedingCovering>();
            #endregion

            #region Tri des évènements Porc par date et kind
            // The list is sorted by parity, then date, then kind, so that the "previous event" and
            // "last covering" lookups follow the sheet's order. Kind breaks ties between events on
            // the same day.
            List<SowSheetBreedingEvent> breedingEventsTmp = breedingEvents
                .OrderBy(item => item.Parity)
                .ThenBy(item => item.EventDate)
                .ThenBy(item => item.Kind)
                .ToList();
            #endregion

            #region Création nouvelle couverture fictive si couverture disparue après nouvelle saisie avortement
            // Only events of the same parity that come before the abortion are used. That means an
            // earlier day, or the same day with a lower kind. The herd state is therefore the one
            // the sow was in when she aborted.
            PhysiologicalHerdResult physiologicalHerd = SowRule.GetPhysiologicalHerd(
                breedingEventsTmp.Where(item => item.Parity == abortion.Parity
                               && (DateHelper.IsLessThan(item.EventDate, abortion.EventDate, DateComparisonType.DateOnly)
                                   || (DateHelper.IsEqualTo(item.EventDate, abortion.EventDate, DateComparisonType.DateOnly) && item.Kind < abortion.Kind)))
                .Select(item => ConvertSowSheetBreedingEventToBreedingEvent(item)).ToList());

            int sheetIndex = breedingEventsTmp.FindIndex(item => GuidHelper.IsEqual(item.Id, abortion.Id));
            SowSheetBreedingEvent eventFound = null;
            // An index of 0 means the abortion is first and has no predecessor. An index of -1
            // means it is not in the list. Both leave eventFound null.
            if (sheetIndex > 0)
            {
                eventFound = breedingEventsTmp[sheetIndex - 1];
            }
            SowSheetBreedingEvent farrowingPartGiltBefore = breedingEventsTmp.LastOrDefault(item => item.Kind == BreedingEventKind.FarrowingPartGilt && DateHelper.IsLessThan(item.EventDate, abortion.EventDate, DateComparisonType.DateOnly));
            SowSheetBreedingEvent fictiveCovering;

            // The fictive covering starts CoveringAbortionIntervalMax days before the abortion;
            // with no limit set it falls on the abortion date itself. Example: abortion on day 120
            // with a limit of 45 gives day 75.
            var fictiveCoveringDate = abortion.EventDate.Value.AddDays(-(preferenceLimit.CoveringAbortionIntervalMax.GetValueOrDefault()));

            if (eventFound != null
                && eventFound.EventDate.HasValue
                && eventFound.Kind != BreedingEventKind.FarrowingPartGilt)
            {
                // The estimate is never placed before the event just ahead of the abortion in the
                // sorted list. An earlier event on day 80 would move the day-75 estimate up to day
                // 80.
                fictiveCoveringDate = PODateHelper.Max(fictiveCoveringDate, eventFound.EventDate.Value);
            }

            if (farrowingPartGiltBefore != null
                && farrowingPartGiltBefore.EventDate.HasValue)
            {
                // After a gilt part-farrowing, the estimate is held back by the average weaning to
                // first covering interval, rounded. It is pushed to at least farrowing date + N
                // days. preferenceAverageValues must contain the abortion's production unit, or
                // the indexer throws KeyNotFoundException.
                fictiveCoveringDate = PODateHelper.Max(fictiveCoveringDate, farrowingPartGiltBefore.EventDate.Value.AddDays((int)Math.Round
                                                                       (Math.RoundKind.ToInferior
                                                                       , preferenceAverageValues[abortion.ProductionUnitId].Weaning1stCoveringIntervalAverageValue.GetValueOrDefault(), 0)));
            }

            fictiveCovering = breedingEventsTmp.LastOrDefault(item => item.Kind == BreedingEventKind.Covering
                                && item.Parity == abortion.Parity
                                && DateHelper.IsLessThan(item.EventDate, abortion.EventDate, DateComparisonType.DateOnly));

            // A fictive covering is only built when the sow is in a physiological herd, or when
            // her reference event is a negative ultrasonography. An earlier covering of the same
            // parity must also exist but lie further from the abortion than the allowed maximum.
            // Otherwise the result stays successful with a null Value.
            if ((physiologicalHerd.PhysiologicalHerd != PhysiologicalHerd.None || (physiologicalHerd.ReferenceEvent != null
                    && physiologicalHerd.ReferenceEvent.Kind == BreedingEventKind.Ultrasonography && physiologicalHerd.ReferenceEvent.Nature == BreedingEventNature.UltrasonographyNegative))
                    && fictiveCovering != null
                    && (abortion.EventDate.Value.Subtract(fictiveCovering.EventDate.Value).Days > preferenceLimit.CoveringAbortionIntervalMax.GetValueOrDefault()))
            {

                // Each check below runs only while the result is still successful, so at most one
                // CantCreateFictiveCovering error is ever reported.
                if (result.IsSuccess
                    && eventFound != null
                    && eventFound.Kind != BreedingEventKind.FarrowingPartGilt
                    && DateHelper.IsGreaterThan(eventFound.EventDate, fictiveCoveringDate, DateComparisonType.DateOnly))
                {
                    result.AddError(() => abortion.EventDate, BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.CantCreateFictiveCovering");
                }

                // The estimated covering must keep at least BetweenTwoCoveringsIntervalMin days
                // after the real covering of the same parity. An unset minimum counts as 0.
                if (result.IsSuccess
                    && fictiveCovering != null
                    && ((fictiveCoveringDate.Subtract(fictiveCovering.EventDate.Value).Days < preferenceLimit.BetweenTwoCoveringsIntervalMin.GetValueOrDefault())))
                {
                    result.AddError(() => abortion.EventDate, BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.CantCreateFictiveCovering");

                }

                // An unset maximum defaults to int.MaxValue, so this check is skipped when the
                // limit is not configured.
                if (result.IsSuccess
                   && fictiveCovering != null
                   && (fictiveCoveringDate.Subtract(fictiveCovering.EventDate.Value).Days > preferenceLimit.BetweenTwoCoveringsIntervalMax.GetValueOrDefault(int.MaxValue)))
                {
                    result.AddError(() => abortion.EventDate, BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.CantCreateFictiveCovering");
                }

                // An undated predecessor is skipped by this check.
                if (result.IsSuccess
                    && eventFound != null
                    && eventFound.EventDate.HasValue
                    && (fictiveCoveringDate.Subtract(eventFound.EventDate.Value).Days > preferenceLimit.EventCoveringIntervalMax.GetValueOrDefault(int.MaxValue)))
                {
                    result.AddError(() => abortion.EventDate, BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.CantCreateFictiveCovering");
                }

                if (result.IsSuccess
                    && !SowRule.CheckAgeAtEvent(birthDate, abortion.Parity, fictiveCoveringDate, BreedingEventKind.Covering, preferenceLimit).IsSuccess)
                {
                    result.AddError(() => abortion.EventDate, BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.CantCreateFictiveCovering");
                }

                // A new covering would go over the per-parity maximum once the existing count
                // already reaches it.
                if (result.IsSuccess
                    && breedingEventsTmp.Count(item => item.Parity == abortion.Parity && item.Kind == BreedingEventKind.Covering) >= preferenceLimit.CoveringsByParityMaxNumber)
                {
                    result.AddError(() => abortion.EventDate, BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.CantCreateFictiveCovering");
                }

                // The production unit chosen is the first one whose stay covers the estimated
                // date. Entry must be on or before it. Any dated output or transfer output must be
                // on or after it. The list order decides when stays overlap.
                productionUnitIdentity = productionUnitIdentities.FirstOrDefault(
                    item => DateHelper.IsLessThanOrEqualTo(item.Entry.EventDate, fictiveCoveringDate, DateComparisonType.DateOnly)
                        && (item.Output == null || !item.Output.EventDate.HasValue
                            || DateHelper.IsGreaterThanOrEqualTo(item.Output.EventDate, fictiveCoveringDate, DateComparisonType.DateOnly))
                        && (item.TransferOutput == null
                            || !item.TransferOutput.EventDate.HasValue
                            || DateHelper.IsGreaterThanOrEqualTo(item.TransferOutput.EventDate, fictiveCoveringDate, DateComparisonType.DateOnly)));

                if (result.IsSuccess
                        && productionUnitIdentity == null)
                {
                    result.AddError(() => abortion.EventDate, BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.CantCreateFictiveCovering");
                }

                if (result.IsSuccess)
                {
                    // IsReal false marks the covering as estimated. Its nature is left
                    // ToDetermine.
                    result.Value = new SowSheetBreedingCovering
                    {
                        Id = Guid.NewGuid(),
                        IsReal = false,
                        EventDate = fictiveCoveringDate,
                        Kind = BreedingEventKind.Covering,
                        Nature = BreedingEventNature.ToDetermine,
                        Parity = abortion.Parity,
                        ProductionUnitId = productionUnitIdentity.ProductionUnitId
                    };

                    result.Value.ProductionUnitId = productionUnitIdentity.ProductionUnitId;
                    // batchSchedules must hold the covering's production unit, or the indexer
                    // throws.
                    var resultBatch = BatchRule.GetDefaultBatch(new BatchBreedingEventParams
                    {
                        Id = result.Value.Id,
                        CoveringDate = result.Value.EventDate,
                        Kind = result.Value.Kind,
                        Nature = result.Value.Nature,
                        ProductionUnitId = result.Value.ProductionUnitId
                    }, batchSchedules[result.Value.ProductionUnitId]);

                    result.Merge(resultBatch);

                    if (result.IsSuccess)
                    {
                        // The batch is only assigned when lookup succeeded. A failed lookup leaves
                        // BatchId unset, but Value is still returned along with the errors.
                        result.Value.BatchId = resultBatch.Value;
                    }

                    // The abortion takes the same batch when both events are in one production
                    // unit. Otherwise a second batch is computed in the abortion's unit: it is
                    // stored as TransferBatchId and given to the abortion. The abortion is changed
                    // in place.
                    if (GuidHelper.IsEqual(result.Value.ProductionUnitId, abortion.ProductionUnitId))
                    {
                        abortion.BatchId = result.Value.BatchId;
                    }
                    else
                    {
                        resultBatch = BatchRule.GetDefaultBatch(new BatchBreedingEventParams
                        {
                            Id = result.Value.Id,
                            CoveringDate = result.Value.EventDate,
                            Kind = result.Value.Kind,
                            Nature = result.Value.Nature,
                            ProductionUnitId = abortion.ProductionUnitId
                        }, batchSchedules[abortion.ProductionUnitId]);

                        result.Merge(resultBatch);

                        if (result.IsSuccess)
                        {
                            result.Value.TransferBatchId = resultBatch.Value;
                            abortion.BatchId = resultBatch.Value;
                        }
                    }
                }
            }
            #endregion

            return result;
        }

        /// <summary>
        /// Permet, sur l'onglet Truie d'une fiche de reproduction en mode Création ou Modification, de vérifier les champs d'identification
        /// </summary>
        /// <remarks>
        /// <para>Cette rêgle réalise les vérifications suivantes :</para>
        /// <para>Si saisie d'une entrée :
        ///     - En tant qu'entrée truie nulle : obligatoire pour que l'atelier soit inséré ET si le numéro de boucle possède un format non respecté avec la configuration actuelle -> message d'alerte</para>
        /// <para>Toutes vérifications sur l'entrée sur une fiche truie (Par exemple, l'entrée a été saisie systématiquement dans le mode "Entrant et animal mis bas) -> cf. CheckBreedingEntry</para>
        /// <para>S'il s'agit d'une entrée de type transfert, faire toutes les vérifications sur le transfert d'entrée -> cf. CheckBreedingTransferEntry</para>
        /// <para>Si saisie d'une sortie hors animal mis bas -> contrôles sur la sortie -> cf. CheckBreedingOutput</para>
        /// <para>Si saisie d'une sortie de type transfert -> contrôles du transfert de sortie -> cf. CheckBreedingTransferOutput</para>
        /// </remarks>
        /// <param name="farmIdentity">Les informations d'identification partagées entre les ateliers existants</param>
        /// <param name="productionUnitIdentity">L'évènement d'identification truie</param>
        /// <param name="sowSheet">Le sowSheet courant (devra contenir à ce moment les évènements de reproduction hors entrées et sorties)</param>
        /// <param name="preferenceLimit">Les paramètres des limites de la campagne</param>
        /// <param name="preferenceInputFarm">Les paramètres de saisie propres à l'exploitation</param>
        /// <param name="preferenceInputProductionUnit">Les paramètres de saisie propres aux ateliers</param>
        /// <param name="preferenceAverageValue">Les paramètres de moyennes de l'exploitation</param>
        /// <param name="preferenceAlert">Les paramètres d'alertes des taux de perte</param>
        /// <returns>Un objet BusinessResult contenant l'état du résultat de la vérification</returns>
        /// <exceptions cref="ArgumentNullException" paramName="sowSheet">Si la sowSheet est null</exceptions>
        public static BusinessResult CheckIdentity(SowSheetFarmIdentity farmIdentity, SowSheetProductionUnitIdentity productionUnitIdentity, SowSheet sowSheet, PreferenceLimit preferenceLimit, PreferenceInputFarm preferenceInputFarm, PreferenceInputProductionUnit preferenceInputProductionUnit, PreferenceAverageValue preferenceAverageValue, PreferenceTargetAlert preferenceAlert)
        {
            if (sowSheet == null)
            {
                throw new ArgumentNullException("sowSheet");
            }

            BusinessResult result = new BusinessResult();
            SowSheetBreedingEntry farmEntry = null;
            // The farm entry is the sow's original entry into the farm. For a transfer entry it is
            // looked up among all production units, and First throws if none has Entry nature.
            if (productionUnitIdentity.Entry.Nature == BreedingEventNature.Entry)
            {
                farmEntry = productionUnitIdentity.Entry as SowSheetBreedingEntry;
            }
            else
            {
                farmEntry = sowSheet.ProductionUnitIdentities.First(item => item.Entry.Nature == BreedingEventNature.Entry).Entry as SowSheetBreedingEntry;
            }

            // Treatments from both breeders and piglets are gathered so the transfer checks can
            // see every treatment already on the sheet.
            var treatmentsAlreadyUsed = new List<SowSheetHealthTreatment>();
            treatmentsAlreadyUsed.AddRange(sowSheet.BreederHealthTreatments);
            treatmentsAlreadyUsed.AddRange(sowSheet.PigletHealthTreatments);

            // Tests sur les champs identification
            result.Merge(CheckFarmIdentity(farmIdentity, sowSheet, preferenceLimit, preferenceInputFarm));

            // Tests sur les evenements de l'atelier
            #region Controle methodes de saisie de l'identification
            result.Merge(CheckProdutionUnitIdentity(productionUnitIdentity));
            #endregion

            #region TU.  Controle du champ "Date d'entrée"

            // The parity and age checks on the entry need a birth date, so without one they are
            // skipped entirely.
            if (farmIdentity.BirthDate.HasValue)
            {
                // The first sold-or-dead event, if any, bounds the career used to estimate the
                // parity range.
                var eventFound = sowSheet.BreedingEvents.FirstOrDefault(item => item.Nature == BreedingEventNature.SoldOrDead);
                var result1 = BreederRule.GetLastParity(farmIdentity.BirthDate.Value, farmEntry.EventDate.Value, eventFound == null ? null : eventFound.EventDate,
                 preferenceAverageValue.AverageAgeInTheEntry.GetValueOrDefault(),
                 preferenceLimit.GiltFirstCoveringAgeMin.GetValueOrDefault(),
                 preferenceLimit.CoveringFarrowingIntervalMin.GetValueOrDefault(),
                 preferenceLimit.CoveringFarrowingIntervalMax.GetValueOrDefault(),
                  preferenceAverageValue.CoveringFarrowingAverageValue.GetValueOrDefault(),
                 preferenceLimit.WeaningPigletsAgeMax.GetValueOrDefault(),
                 preferenceAverageValue.AverageAgeInTheWeaning.GetValueOrDefault(),
                 preferenceAlert.CareerWeaningFertCoveringIntervalAlert.GetValueOrDefault(),
                 BreederRule.WeaningFertCoveringIntervalExcept(preferenceAlert),
                 preferenceAlert.CareerWeaningFertCoveringIntervalTarget.GetValueOrDefault(),
                  BreederRule.CoveringAbortionIntervalCurrentParityMax(preferenceLimit, preferenceAlert),
                 preferenceLimit.CyclesMaxNumber.GetValueOrDefault());
                // result1[0] and result1[2] are the lowest and highest parity the dates allow.
                // result1[1] is passed to the message as the estimated parity. A parity left empty
                // is not checked.
                if (farmEntry.Parity.HasValue
                   && (farmEntry.Parity < result1[0] || farmEntry.Parity > result1[2]))
                {
                    result.AddError(BusinessErrorKindsCore.ParityMinMaxInvalid, "Core.Breeding.Inputs.Entries.Errors.ParityMinMaxInvalid", result1[0], result1[2], result1[1]);
                }
                // Age violations are re-attached to the entry date property so the error points at
                // that field.
                result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => farmEntry.EventDate, BreederRule.CheckAgeAtEvent(farmIdentity.BirthDate.Value, Sex.Female, farmEntry.Parity, farmEntry.EventDate.Value, BreedingEventKind.InputOutput, preferenceLimit)));
            }
            #endregion

            if (productionUnitIdentity.Entry is SowSheetBreedingEntry)
            {
                result.Merge(CheckBreedingEntry(farmIdentity, productionUnitIdentity.Entry as SowSheetBreedingEntry, sowSheet, preferenceLimit, preferenceAverageValue, preferenceAlert, preferenceInputProductionUnit));
            }
            else if (productionUnitIdentity.Entry is SowSheetBreedingTransferEntry)
            {
                // A missing output gives a null date. A present output with no date also gives a
                // null date.
                var lastSortieForAnother = productionUnitIdentity.Output == null ? new DateTime?() : productionUnitIdentity.Output.EventDate;

                result.Merge(CheckBreedingTransferEntry(productionUnitIdentity.Entry as SowSheetBreedingTransferEntry,
                    farmEntry.EventDate.Value, lastSortieForAnother, sowSheet.BreedingEvents, treatmentsAlreadyUsed, preferenceLimit, preferenceInputProductionUnit.IsInputBreederWeight));
            }

            #region Controles sur la sortie de l'atelier
            if (productionUnitIdentity.Output != null)
            {
                #region Controle de la propriété PigBreedingOutput.ToCull
                // ToCull is reset whenever an output is entered, before the output checks run.
                farmIdentity.ToCull = false;
                #endregion

                // The latest breeding event, with ties broken by the highest kind, is what the
                // output date is checked against.
                var eventFound = sowSheet.BreedingEvents.OrderByDescending(item => item.EventDate).ThenByDescending(item => item.Kind).FirstOrDefault();
                result.Merge(CheckBreedingOutput(productionUnitIdentity.Output, productionUnitIdentity.Entry, eventFound, preferenceLimit, preferenceInputProductionUnit.IsInputBreederWeight));
            }
            else if (productionUnitIdentity.TransferOutput != null)
            {
                var lastEntryTransfer = productionUnitIdentity.Entry.EventDate.Value;
                // The first other production unit with a dated output supplies the date and next
                // unit that the transfer output is checked against.
                var productionUnitOtherThenTransferOutput = sowSheet.ProductionUnitIdentities.FirstOrDefault(item => item.Output != null && item.Output.EventDate.HasValue && !GuidHelper.IsEqual(item.ProductionUnitId, productionUnitIdentity.ProductionUnitId));
                DateTime? lastOutputForAnother = productionUnitOtherThenTransferOutput == null ? new DateTime?() : productionUnitOtherThenTransferOutput.Output.EventDate.Value;
                Guid? productionUnitIdNextByOtherThenTransferOutput = productionUnitOtherThenTransferOutput == null ? new Guid?() : productionUnitOtherThenTransferOutput.Output.ProductionUnitId;

                result.Merge(CheckBreedingTransferOutput(productionUnitIdentity.TransferOutput, lastEntryTransfer, lastOutputForAnother, productionUnitIdNextByOtherThenTransferOutput, sowSheet.BreedingEvents, treatmentsAlreadyUsed, preferenceLimit, preferenceInputProductionUnit.IsInputBreederWeight));
            }
            #endregion
            return result;
        }
        #endregion
    } // Fin classe SowSheetRule
}
