using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Health;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Breeding.Inputs;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Breeding.PigletMortalityValues;
using Lanlavik.Porc.Core.Breeding.Inputs.Outputs;
using System.Windows;
using Lanlavik.Porc.Core.Breeding.Inputs.Transfers;
using Lanlavik.Porc.Core.Breeding.Inputs.Entries;
using Lanlavik.Porc.Core.Common.Preferences;

namespace Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet
{
    /// <summary>
    /// Cette classe décrit UISowSheetView
    /// </summary>
    public partial class UISowSheetView  : EntityViewBase<UISowSheet>
    {
        /// <summary>
        /// Gère l'évènement Validating sur un EntityInstanceView d'un UIEntity
        /// </summary>
        /// <param name="sender">Source de l'événement.</param>
        /// <param name="e">Les informations d'évènement qui illustrent la classe.</param>
        private void SowSheetBreedingAdoptiveWeaningViewInstance_Validating(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<SowSheetBreedingAdoptiveWeaning, SowSheetBreedingAdoptiveWeaningView> e)
        {
            // Déclaration du résultat
            var result = new BusinessResult();
            // Contrôle de cohérence de la Date d'événement, si le reste est valide
            if (result.IsSuccess)
            {
                // Le contrôle de cohérence de la date d'événement est géré par la règle métier
               result.Merge(SowSheetRule.CheckBreedingAdoptiveWeaning(e.EntityView.UpdatingEntity, PreferenceLimit, PreferenceInput, BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement(e.EntityView.ProductionUnitId),
                               Module.InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatchSchedule(UserContext.Current.Specification.Id, e.EntityView.ProductionUnitId).Value));
            }
            // Contrôle de la cohérence des compteurs de remarques de portée
            if (result.IsSuccess)
            {
                // Only counters the user filled in are passed, so CheckCategoryTotals compares
                // remark totals against entered fields alone; each key is added at most once, so
                // Add cannot meet a duplicate.
                var nbPigletsByRemarksCategoryControlField = new Dictionary<RemarksCategoryControlField, decimal>();
                if (e.EntityView.AdoptedNumber != null)
                {
                    nbPigletsByRemarksCategoryControlField.Add(RemarksCategoryControlField.NbAdoptedPigletsRemark, e.EntityView.AdoptedNumber.Value);
                }
                if (e.EntityView.DeadNumber != null)
                {
                    nbPigletsByRemarksCategoryControlField.Add(RemarksCategoryControlField.NbDeadPigletsRemark, e.EntityView.DeadNumber.Value);
                }
                if (e.EntityView.RemovedNumber != null)
                {
                    nbPigletsByRemarksCategoryControlField.Add(RemarksCategoryControlField.NbRemovedPigletsRemark, e.EntityView.RemovedNumber.Value);
                }
                if (e.EntityView.WeanedByNumber != null)
                {
                    nbPigletsByRemarksCategoryControlField.Add(RemarksCategoryControlField.NbWeanedPigletsRemark, e.EntityView.WeanedByNumber.Value);
                }
                // Runs only if the date rule passed; a failure there skips these counter totals
                // and every later check.
                result.Merge(e.EntityView.PigletsRemarkValues.CheckCategoryTotals(nbPigletsByRemarksCategoryControlField));
            }
            // Contrôle de cohérence du poids sevré moyen
            if (result.IsSuccess)
            {
                if (e.EntityView.WeanedTotalWeight.HasValue)
                {
                    // When WeanedByNumber is 0 the average is taken as 0 rather than dividing, so
                    // a total weight with no weaned piglets is tested only against the minimum
                    // threshold.
                    decimal averageWeight = (e.EntityView.WeanedByNumber ?? 0) == 0 ? 0 : e.EntityView.WeanedTotalWeight.Value / e.EntityView.WeanedByNumber.Value;
                    // A missing limit preference falls back to -1; any average weight, including
                    // 0, is then above it, so an unset maximum always raises the warning and an
                    // unset minimum never does.
                    if (averageWeight > (PreferenceLimit.WeanedWeightMaxWarning ?? -1))
                    {
                        result.AddWarning(() => e.EntityView.WeanedTotalWeight, BusinessErrorKindsCore.SowSheet.WeanedTotalWeightInvalid, "Core.Breeding.SowSheets.Errors.WeanedAverageWeightMaxWarningInvalid",  (PreferenceLimit.WeanedWeightMaxWarning ?? -1));
                    }
                    else if (averageWeight < (PreferenceLimit.WeanedWeightMinWarning ?? -1))
                    {
                        result.AddWarning(() => e.EntityView.WeanedTotalWeight, BusinessErrorKindsCore.SowSheet.WeanedTotalWeightInvalid, "Core.Breeding.SowSheets.Errors.WeanedAverageWeightMinWarningInvalid", (PreferenceLimit.WeanedWeightMinWarning ?? -1));
                    }
                }
            }
            //Contrôle de cohérence avec une date de traitement est dans la limite autorisée en mode avec warning sur les limites
            if (result.IsSuccess && e.Entity.EventDate.IsEqualTo(e.EntityView.EventDate))
            {
                // The check runs only when the event date is unchanged, so treatments are compared
                // against the balance of the saved weaning date.
                SowSheetPigletHealthTreatment selectedPigletTreatment = null;
                bool isTreatmentFindWithQuantityToNull = false;
                foreach (SowSheetPigletHealthTreatment pigletTreatment in this.Entity.PigletHealthTreatments.Where(item => item.PigletNumber != null && !item.IsItemDeleted))
                {
                    DateTime treatmentDate = pigletTreatment.TreatmentDate.Value;
                    // Only the adopted count and the mortality values feed the balance; the other
                    // arguments are passed as null, so the balance at each treatment date rests on
                    // those two inputs alone.
                    int pigletBalanceAtTreatmentDate = HealthRule.GetPigletBalanceAtTreatmentDate(treatmentDate, e.EntityView.UpdatingEntity.PigletMortalityValues, null, e.EntityView.AdoptedNumber ?? 0, null, null);
                    if (pigletBalanceAtTreatmentDate == 0)
                    {
                        // Once any treatment meets a zero balance, the flag stays set for the
                        // whole loop and selects the "number zero" confirmation instead of the
                        // "adjust" one.
                        isTreatmentFindWithQuantityToNull = true;
                    }
                    // Récupération du plus petit nombre de Porcelet
                    if (pigletTreatment.PigletNumber > pigletBalanceAtTreatmentDate && selectedPigletTreatment == null)
                    {
                        selectedPigletTreatment = pigletTreatment;
                    }
                    else if (selectedPigletTreatment != null && (pigletTreatment.PigletNumber < selectedPigletTreatment.PigletNumber || (pigletTreatment.PigletNumber == selectedPigletTreatment.PigletNumber && pigletTreatment.TreatmentDate.IsGreaterThan(selectedPigletTreatment.TreatmentDate))))
                    {
                        selectedPigletTreatment = pigletTreatment;
                    }
                }
                // Si une erreur est détectée
                if (selectedPigletTreatment != null)
                {
                    // The user is asked only when a conflicting treatment was found; confirming
                    // with OK accepts the entry and no error is added.
                    MessageBoxResult resultConfirm = MessageBoxResult.None;
                    if (isTreatmentFindWithQuantityToNull)
                    {
                        resultConfirm = Lanlavik.Windows.DialogBox.Confirm("Core.Breeding.SowSheets.InputSowSheetForm.PigletTreatmentNumberZeroConfirmMessage");
                    }
                    else
                    {
                        resultConfirm = Lanlavik.Windows.DialogBox.Confirm("Core.Breeding.SowSheets.InputSowSheetForm.PigletTreatmentNumberAdjustConfirmMessage");
                    }
                    if (resultConfirm != MessageBoxResult.OK)
                    {
                        // The error is attached to AdoptedNumber because the adopted count is the
                        // input that drives the piglet balance used above; its message reports the
                        // selected treatment's count and date.
                        result.AddError(() => e.EntityView.AdoptedNumber, BusinessErrorKindsCore.SowSheet.AdoptedNumberInvalid, "Core.Breeding.SowSheets.Errors.PigletTreatmentRemainingNumber", new object[] { selectedPigletTreatment.PigletNumber, selectedPigletTreatment.TreatmentDate });
                    }
                }
            }

            // Affectation du résultat
            e.EntityView.CheckBusinessResult(result);
        }

        /// <summary>
        /// Gère l'évènement Changing de la date d'un événement de sortie sur une EntityView d'un UIEntity
        /// </summary>
        /// <param name="sender">Source de l'événement.</param>
        /// <param name="e">Les informations d'évènement qui illustrent la classe.</param>
        private void OutputEventDateProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<SowSheetBreedingOutput, SowSheetBreedingEventView<SowSheetBreedingOutput>, DateTime?> e)
        {
            // Déclaration du résultat
            var result = new BusinessResult();
            if (e.ProposedValue != null)
            {
                // Tolerances come from the preference specification; if loading it fails, its
                // errors are merged and the date and treatment checks are skipped.
                var preferenceResult = ((IObjectProvider)e.EntityView.Module).InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).LoadPreferenceSpecification();
                result.Merge(preferenceResult);
                if (result.IsSuccess)
                {
                    result.Merge(Lanlavik.Porc.Core.Common.CheckRule.CheckCurrentDate(e.ProposedValue.Value, preferenceResult.Value.OutputDateToleranceMax, preferenceResult.Value.OutputDateToleranceMaxWarning));
                }
                // Vérification de l'éligibilité de la date de Sortie par rapport au(x) traitement(s)
                if (result.IsSuccess)
                {
                    // Every date starts at DateTime.MinValue, so with no breeder treatment all
                    // four stay at MinValue, none can be after the exit date, and no confirmation
                    // is shown.
                    DateTime minStartDateHealthTreatment = DateTime.MinValue;      // Date initialisée pour la premiere date minimum des traitements
                    DateTime maxEndDateHealthTreatment = DateTime.MinValue;      // Date initialisée pour la derniere date maximum de fin des traitement
                    DateTime forbiddenScheduleDate = DateTime.MinValue;      // Date initialisée pour la date d'interdiction des traitements largage
                    DateTime forbiddenChineDate = DateTime.MinValue;      // Date initialisée pour la date d'interdiction des traitements chine
                    // Parcours du(es) traitement(s)
                    foreach (SowSheetBreederHealthTreatment healthTreatment in Entity.BreederHealthTreatments)
                    {
                        // Date minimum du premier traitement
                        if (healthTreatment.TreatmentDate.Value.IsGreaterThan(minStartDateHealthTreatment))
                        {
                            minStartDateHealthTreatment = healthTreatment.TreatmentDate.Value;
                        }
                        // Date maximum de fin de traitement
                        if (healthTreatment.TreatmentDate.Value.AddDays(healthTreatment.Duration.Value - 1).IsGreaterThan(maxEndDateHealthTreatment))
                        {
                            maxEndDateHealthTreatment = healthTreatment.TreatmentDate.Value.AddDays(healthTreatment.Duration.Value - 1);
                        }
                        // Recherche d'une date d'Apte Abattage (Largage)
                        var forbiddenScheduleTempDate = HealthRule.CalculateSlaughterDateMin(healthTreatment.WithdrawalPeriod, healthTreatment.TreatmentDate.Value, healthTreatment.Duration.Value);
                        if (forbiddenScheduleTempDate != null && forbiddenScheduleTempDate.Value.IsGreaterThan(forbiddenScheduleDate))
                        {
                            forbiddenScheduleDate = forbiddenScheduleTempDate.Value;
                        }
                        // Recherche d'une date d'Apte Abattage (Chine)
                        var forbiddenChineTempDate = HealthRule.CalculateSlaughterDateMin(healthTreatment.ChineWithdrawalPeriod, healthTreatment.TreatmentDate.Value, healthTreatment.Duration.Value);
                        if (forbiddenChineTempDate != null && forbiddenChineTempDate.IsGreaterThan(forbiddenChineDate))
                        {
                            forbiddenChineDate = forbiddenChineTempDate.Value;
                        }
                    }
                    // Si la date du premier traitement est postérieure à la date de Sortie
                    if (minStartDateHealthTreatment.IsGreaterThan(e.ProposedValue) && Lanlavik.Windows.DialogBox.Confirm("Core.Breeding.SowSheets.InputSowSheetForm.DeleteHealthTreatmentAfterOutputConfirmMessage") != MessageBoxResult.OK)
                    {
                        // "La de sortie ne peut-être inférieure au {0} (date de début du premier traitement)."
                        result.AddError(BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.OutputDateBeforeStartTreatmentDate", new object[] { minStartDateHealthTreatment });
                    }
                    // Contrôle la Date de sortie de la Truie et la Date de fin de traitement
                    if (result.IsSuccess)
                    {
                        result.Merge(BreedingOutputRule.CheckTreatmentDate(e.ProposedValue.Value, minStartDateHealthTreatment, maxEndDateHealthTreatment, forbiddenScheduleDate, forbiddenChineDate));
                    }
                }
            }
            // Liste des erreurs remontées
            e.BusinessResult.Merge(result);
        }

        /// <summary>
        /// Gère l'évènement Changed de la date d'un événement de sortie sur une EntityView d'un UIEntity
        /// </summary>
        /// <param name="sender">Source de l'événement.</param>
        /// <param name="e">Les informations d'évènement qui illustrent la classe.</param>
        private void OutputEventDateProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<SowSheetBreedingOutput, SowSheetBreedingEventView<SowSheetBreedingOutput>, DateTime?> e)
        {
            // Comportement lors du changement de la date d'un event sortie truie
            var outputView = e.EntityView as SowSheetBreedingOutputView;
            if (e.CurrentValue.HasValue)
            {
                // A pregnancy state already set is never overwritten; it is filled only on the
                // first dated exit.
                if (outputView.PregnancyState == null)
                {
                    // The last event is chosen by highest parity, then latest date within that
                    // parity, so a later date in an earlier parity does not win.
                    var lastbreedingEvent = this.UpdatingEntity.BreedingEvents.OrderByDescending(item => item.Parity).ThenByDescending(item => item.EventDate).FirstOrDefault();
                    if (lastbreedingEvent != null)
                    {
                        outputView.PregnancyState = BreedingOutputRule.GetPregnancyState(lastbreedingEvent.Kind, lastbreedingEvent.Nature, Sex.Female);
                    }
                    else
                    {
                        // With no breeding event at all, the state is still derived, from a null
                        // kind and nature.
                        outputView.PregnancyState = BreedingOutputRule.GetPregnancyState(null, null, Sex.Female);
                    }
                }
            }
            // Raised even when the date is cleared, so views bound to the last event refresh in
            // both cases.
            this.RaisePropertyChangedLastEventUP();
        }

        /// <summary>
        /// Gère l'évènement Changed de la date d'un événement de sortie par transfert sur une EntityView d'un UIEntity
        /// </summary>
        /// <param name="sender">Source de l'événement.</param>
        /// <param name="e">Les informations d'évènement qui illustrent la classe.</param>
        private void TransferOutputEventDateProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<SowSheetBreedingTransferOutput, SowSheetBreedingEventView<SowSheetBreedingTransferOutput>, DateTime?> e)
        {
            // Comportement lors du changement de la date d'un event sortie truie
            if (e.CurrentValue.HasValue)
            {
                // A view of another type leaves the identifiers untouched but still raises the
                // last-event change below.
                var outputView = e.EntityView as SowSheetBreedingTransferOutputView;
                if (outputView != null)
                {
                    // Blank or whitespace identifiers are filled from the current unit identity;
                    // values the user typed are kept.
                    if (string.IsNullOrWhiteSpace(outputView.RegisterNo))
                    {
                        outputView.RegisterNo = CurrentPUIdentity.RegisterNo;
                    }
                    if (string.IsNullOrWhiteSpace(outputView.EarTagNo))
                    {
                        outputView.EarTagNo = CurrentPUIdentity.EarTagNo;
                    }
                }
            }
            this.RaisePropertyChangedLastEventUP();
        }

        /// <summary>
        /// Gère l'évènement Changed de la date d'un événement d'entrée par transfert sur une EntityView d'un UIEntity
        /// </summary>
        /// <param name="sender">Source de l'événement.</param>
        /// <param name="e">Les informations d'évènement qui illustrent la classe.</param>
        private void TransferEntryEventDateProperty_Changed(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<SowSheetBreedingTransferEntry, SowSheetBreedingEventView<SowSheetBreedingTransferEntry>, DateTime?> e)
        {
            // Only refreshes the last-event bindings; no validation is attached to the transfer
            // entry date.
            RaisePropertyChangedLastEventUP();
        }

        /// <summary>
        /// Gère le comportement métier lors du changement de la date d'un event sortie truie
        /// </summary>
        /// <param name="sender">Source de l'événement.</param>
        /// <param name="e">Les informations d'évènement qui illustrent la classe.</param>
        private void TransferOutputEventDateProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<SowSheetBreedingTransferOutput, SowSheetBreedingEventView<SowSheetBreedingTransferOutput>, DateTime?> e)
        {
            // Déclaration du résultat
            var result = new BusinessResult();
            // Pas de date transfert
            if (e.ProposedValue == null)
            {
                // Récupération de la vue productionUnitIdentity qui n'est pas l'identité en cours
                var pUIdentity = this.UpdatingEntity.ProductionUnitIdentities.FirstOrDefault(item => !item.ProductionUnitId.IsEqual(e.EntityView.ProductionUnitId));
                // l'événement ou modèle suivant existe doit comporter une date d'évenement pour savoir le quel, pas de String vide ou null
                if (this.UpdatingEntity.BreedingEvents.Any(item => !item.ProductionUnitId.IsEqual(e.EntityView.ProductionUnitId)) || (pUIdentity != null && pUIdentity.Output != null && pUIdentity.Output.EventDate != null))
                {
                    result.AddError(BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.TransferDateMandatory");
                }
            }

            // Only one of the two branches can run, so the tolerance check below applies only to a
            // proposed date that is present.
            if (result.IsSuccess)
            {
                if (e.ProposedValue != null)
                {
                    Lanlavik.Data.BusinessResult<PreferenceSpecification> preferenceResult = ((IObjectProvider)e.EntityView.Module).InstanceFor<Lanlavik.Porc.Core.Common.PreferenceDataProvider>
                    (Lanlavik.Porc.Core.Common.PreferenceDataProvider.Description).LoadPreferenceSpecification();

                    result.Merge(preferenceResult);
                    if (result.IsSuccess)
                    {
                        // une valeur de date de transfert est saisie alors verification du delta par rapport à la date courante --> start
                        result.Merge(Lanlavik.Porc.Core.Common.CheckRule.CheckCurrentDate(e.ProposedValue.Value, preferenceResult.Value.TransferDateToleranceMax, preferenceResult.Value.TransferDateToleranceMaxWarning));
                    }
                }

            }
            // Contrôle de la date de transfert par rapport aux événements et aux traitements
            if (result.IsSuccess)
            {
                if (e.ProposedValue != null)
                {
                    // Breeder and piglet treatments are merged into one list so the transfer date
                    // is checked against both kinds in a single rule call.
                    var healthList = new List<SowSheetHealthTreatment>();
                    healthList.AddRange(this.Entity.BreederHealthTreatments);
                    healthList.AddRange(this.Entity.PigletHealthTreatments);
                    result.Merge(SowSheetRule.CheckTransferOutputDate(e.ProposedValue.Value, e.EntityView.ProductionUnitId, this.UpdatingEntity.BreedingEvents, healthList));
                }
            }
            // Liste des erreurs remontées
            e.EntityView.CheckBusinessResult(result);
        }
    }
}
