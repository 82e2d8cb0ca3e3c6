/*
 * Validates and applies the date typed for a farrowing event on a sow sheet. The Changing handler
 * runs before the value is stored and checks it in steps. Each step after the preference load runs
 * only while e.BusinessResult.IsSuccess still holds, so the first failing step hides every later
 * check. The Changed handler runs after the value is stored and sets the batch, the piglet
 * mortality dates and possibly the localization. GetDefaultBatchFarrowing is shared by both
 * handlers, so the batch a date would get is computed the same way in each.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using UIContext = Lanlavik.Porc.Core.Breeding.Preferences.BreedingPreferenceContext;
namespace Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet
{
    /// <summary>
    /// Interface utilisateur pour <see cref="UISowSheet"/>.
    /// </summary>
    public partial class UISowSheetView
    {
        /// <summary>
        /// A null proposal returns at once with nothing checked, so clearing the date is never
        /// blocked here. Errors added below block the value, while AddWarning calls only warn.
        /// </summary>
        private void FarrowingEventDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowSheetBreedingFarrowing, SowSheetBreedingEventView<SowSheetBreedingFarrowing>, DateTime?> e)
        {
            //Règle de planification : impossible d’afficher la date mini de mise bas + date maxi, interdire ensuite l’enregistrer
            if (!e.ProposedValue.HasValue) //je ne peux pas mettre de la conditions sur la règle de planification parce que celle ci est faite coté serveur
                return;

            // These three are declared up front so the warning block can reuse the neighbours
            // found in the interval block; if that block is skipped, they stay null.
            SowSheetBreedingEvent fertilizedCovering = null;
            SowSheetBreedingEvent previousFarrowing = null;
            SowSheetBreedingEvent nextFarrowing = null;
            //Récupération des préférences
            var businessresult = ((IObjectProvider)e.EntityView.Module).InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).LoadPreferenceSpecification();
            // If the preferences fail to load, the merge makes IsSuccess false, so the tolerance
            // check, which reads businessresult.Value, is never reached with a failed load.
            e.BusinessResult.Merge(businessresult);

            //Contrôle de saisie : Date de la mise bas supérieur à la date du jour et à la tolérance max ou passé
            if (e.BusinessResult.IsSuccess)
                e.BusinessResult.Merge(CheckRule.CheckCurrentDate(e.ProposedValue.Value, businessresult.Value.FarrowingDateToleranceMax, businessresult.Value.FarrowingDateToleranceMaxWarning, null));

            // Passes the event's kind and nature, the proposed date and the identity's
            // UpdatingEntity to SowSheetRule.CheckPresent.
            if (e.BusinessResult.IsSuccess)
                e.BusinessResult.Merge(SowSheetRule.CheckPresent(e.EntityView.Kind, e.EntityView.Nature, e.ProposedValue.Value, CurrentPUIdentity.UpdatingEntity));

            // Leaves the edited event out by Id, so no comparison below can match the event
            // against its own stored date.
            var allSowSheetBreedingEvents = base.UpdatingEntity.BreedingEvents.
                Where(item => !item.Id.IsEqual(e.EntityView.Id)).ToList();

            // The comparison ignores time, so two farrowings at 08:00 and 20:00 on the same day
            // count as a duplicate.
            if (e.BusinessResult.IsSuccess && allSowSheetBreedingEvents.Any(item => item.Kind == e.EntityView.Kind && item.EventDate.IsEqualTo(e.ProposedValue, DateComparisonType.WithoutTime)))
                e.BusinessResult.AddError(BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.TwoFarrowingSameDateError");

            // Checks the sow's age on the proposed date from the farm birth date, the event's
            // parity and kind, and PreferenceLimit.
            if (e.BusinessResult.IsSuccess)
                e.BusinessResult.Merge(SowRule.CheckAgeAtEvent(FarmIdentity.BirthDate.Value, e.EntityView.Parity, e.ProposedValue.Value, e.EntityView.Kind, PreferenceLimit));

            //Duree entre deux sevrage / deux mises bas / IA Fécondantes ou Saillies fécondantes et mises bas
            if (e.BusinessResult.IsSuccess)
            {
                SowSheetBreedingEvent eventWhenning = null;

                // Takes the last weaning of the previous parity in list order; with no such
                // weaning the check is skipped.
                eventWhenning = allSowSheetBreedingEvents.LastOrDefault(item => item.Parity == e.EntityView.Parity - 1 && item.Kind == BreedingEventKind.Weaning);
                // Uses <= on dates without time, so a farrowing on the weaning day itself is also
                // rejected.
                if (eventWhenning != null)
                {
                    // 088 - Contrôle de saisie : Date de la mise bas supérieur à la date du sevrage
                    if (e.ProposedValue.Value.IsLessThanOrEqualTo(eventWhenning.EventDate.Value, DateComparisonType.WithoutTime))
                        e.BusinessResult.AddError(BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.FarrowingBeforeWeaningInvalid", eventWhenning.EventDate.Value);
                }
            }

            if (e.BusinessResult.IsSuccess)
            {
                // on cherche le premiere mise bas de la truie pour la parite - 1
                previousFarrowing = allSowSheetBreedingEvents.FirstOrDefault(item => item.Parity == e.EntityView.Parity - 1 && item.Kind == BreedingEventKind.Farrowing);
                // Both neighbours use FirstOrDefault, so only the first farrowing per adjacent
                // parity is compared.
                nextFarrowing = allSowSheetBreedingEvents.FirstOrDefault(item => item.Parity == e.EntityView.Parity + 1 && item.Kind == BreedingEventKind.Farrowing);

                if (previousFarrowing != null)
                {
                    // TimeSpan.Days truncates. With a minimum of 100, a gap of 99 days 23 hours
                    // gives 99 and fails. If the preference is unset, the minimum is 0, and only a
                    // proposed date before the previous farrowing, which gives a negative gap,
                    // fails.
                    if ((e.ProposedValue.Value - previousFarrowing.EventDate.Value).Days < PreferenceLimit.BetweenTwoFarrowingsIntervalMin.GetValueOrDefault())
                        e.BusinessResult.AddError(BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.IntervalFarrowingFarrowingMinInvalid", PreferenceLimit.BetweenTwoFarrowingsIntervalMin.GetValueOrDefault());
                }

                if (nextFarrowing != null)
                {
                    // Mirrors the previous check against the next parity's farrowing, with the
                    // subtraction reversed so a normal order gives a positive gap.
                    if ((nextFarrowing.EventDate.Value - e.ProposedValue.Value).Days < PreferenceLimit.BetweenTwoFarrowingsIntervalMin.GetValueOrDefault())
                        e.BusinessResult.AddError(BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.IntervalFarrowingFarrowingMinInvalid", PreferenceLimit.BetweenTwoFarrowingsIntervalMin.GetValueOrDefault());
                }
            }

            if (e.BusinessResult.IsSuccess)
            {
                // Finds the fertilizing covering from CurrentParity rather than the event's own
                // parity, using the proposed date and the filtered event list. The result is
                // reused for the batch at the end.
                fertilizedCovering = SowSheetRule.GetFertilizedCovering(CurrentParity, e.ProposedValue, allSowSheetBreedingEvents);

                if (fertilizedCovering != null)
                {
                    // An unset maximum defaults to Int32.MaxValue, so no gap can exceed it and no
                    // warning is raised.
                    if ((e.ProposedValue.Value - fertilizedCovering.EventDate.Value).Days > PreferenceLimit.CoveringFarrowingIntervalMaxWarning.GetValueOrDefault(Int32.MaxValue))
                        e.BusinessResult.AddWarning(BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.IntervalCoveringFarrowingMaxWarning", PreferenceLimit.CoveringFarrowingIntervalMaxWarning.GetValueOrDefault(Int32.MaxValue));

                    // An unset minimum defaults to 0, so only a covering dated after the proposed
                    // farrowing warns.
                    if ((e.ProposedValue.Value - fertilizedCovering.EventDate.Value).Days < PreferenceLimit.CoveringFarrowingIntervalMinWarning.GetValueOrDefault())
                        e.BusinessResult.AddWarning(BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.IntervalCoveringFarrowingMinWarning", PreferenceLimit.CoveringFarrowingIntervalMinWarning.GetValueOrDefault());
                }
                // These maximum checks only add warnings, unlike the minimum checks above, which
                // add errors.
                if (previousFarrowing != null)
                {
                    if ((e.ProposedValue.Value - previousFarrowing.EventDate.Value).Days > PreferenceLimit.BetweenTwoFarrowingsIntervalMaxWarning.GetValueOrDefault(Int32.MaxValue))
                        e.BusinessResult.AddWarning(BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.IntervalFarrowingFarrowingMaxWarning", PreferenceLimit.BetweenTwoFarrowingsIntervalMaxWarning.GetValueOrDefault(Int32.MaxValue));
                }

                if (nextFarrowing != null)
                {
                    if ((nextFarrowing.EventDate.Value - e.ProposedValue.Value).Days > PreferenceLimit.BetweenTwoFarrowingsIntervalMaxWarning.GetValueOrDefault(Int32.MaxValue))
                        e.BusinessResult.AddWarning(BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.IntervalFarrowingFarrowingMaxWarning", PreferenceLimit.BetweenTwoFarrowingsIntervalMaxWarning.GetValueOrDefault(Int32.MaxValue));
                }

                // Contrôle de saisie : Vide échographique avec la découverte de la remise en chaleur
                var eventBefoure = allSowSheetBreedingEvents.OrderByDescending(item => item.EventDate).ThenByDescending(item => item.Kind).FirstOrDefault(item => item.EventDate.IsLessThan(e.ProposedValue.Value, DateComparisonType.WithoutTime));
                // The event just before takes the latest date strictly earlier than the proposal,
                // ignoring time; ties on date go to the highest Kind. A warning is raised only
                // when that event is an empty covering of nature EmptyUltrasonography.
                if (eventBefoure != null && eventBefoure.Kind == BreedingEventKind.EmptyCovering && eventBefoure.Nature == BreedingEventNature.EmptyUltrasonography)
                    e.BusinessResult.AddWarning(BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.HasEmptyUltrasonographyWarning", eventBefoure.EventDate);

                // Contrôle de saisie : Traitement des porcelets non fait pour la mise bas avant la saisie de la mise bas
                if (base.Entity.PigletHealthTreatments.Any(item => item.BreedingEventId.IsEqual(e.EntityView.Id) && item.TreatmentDate.IsLessThan(e.ProposedValue, DateComparisonType.WithoutTime)))
                    e.BusinessResult.AddWarning(BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.PigletTreatmentBeforeFarrowing");
                // The batch for the proposed date is checked here by the view's
                // CheckBusinessResult, not merged into e.BusinessResult, so it does not decide
                // IsSuccess for this change.
                e.EntityView.CheckBusinessResult(GetDefaultBatchFarrowing(e.EntityView.UpdatingEntity, fertilizedCovering, e.ProposedValue.Value));
            }
        }

        /// <summary>
        /// The covering is dropped when the preference recalculates covering dates from farrowing,
        /// or when it is not real. A real covering is also dropped when covering input is off and
        /// the covering-to-farrowing gap in days exceeds CoveringFarrowingIntervalMax. Once
        /// dropped, only the farrowing date and the farrowing's own batch feed the default batch.
        /// </summary>
        private BusinessResult<Guid?> GetDefaultBatchFarrowing(SowSheetBreedingEvent farrowing, SowSheetBreedingEvent fertilizedCovering, DateTime farrowingDate)
        {
            var result = new BusinessResult<Guid?>();
            //Si on a une préférence qui calcul la date de saillie depuis la date de mise bas (avancé) alors on ne se sert pas de saillie pour calculer la bande
            if (this.PreferenceInput.IsCoveringDateRecalculateFromFarrowingDate || fertilizedCovering is { IsReal: false })
                fertilizedCovering = null;

            //si on a une préférence qui est paramétré pour ne pas saisir de date de saillie dans le formulaire d'entrée
            if (this.PreferenceInput.IsInputCoveringEvent == false && fertilizedCovering != null && fertilizedCovering.IsReal && (farrowingDate - fertilizedCovering.EventDate.Value).Days > PreferenceLimit.CoveringFarrowingIntervalMax)
                fertilizedCovering = null;

            // Passes covering date and batch as null when the covering was dropped, with kind
            // Farrowing and nature Undefined, the production unit's batch management mode, the
            // average preference values and the licence country.
            result = BatchHelper.GetDefaultBatch(Module, UserContext.Current.Specification.Id, farrowing.ProductionUnitId, fertilizedCovering?.EventDate, farrowingDate, null, BreedingEventKind.Farrowing, BreedingEventNature.Undefined, farrowing.BatchId, fertilizedCovering?.BatchId, UIContext.DefaultContext.GetPreferenceBatchesManagement(farrowing.ProductionUnitId).BatchesManagementMode, PreferenceAverageValue, ClientContext.Current.InstalledLicence.Country);

            return result;
        }

        /// <summary>
        /// Runs after the value is stored. A non-null date recomputes the batch and may default the
        /// localization; a null date only clears the batch.
        /// </summary>
        private void FarrowingEventDateProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<SowSheetBreedingFarrowing, SowSheetBreedingEventView<SowSheetBreedingFarrowing>, DateTime?> e)
        {
            if (e.CurrentValue != null)
            {
                // Unlike the Changing handler, this uses the stored EventDate and the full event
                // list, including this event itself.
                var fertilizedCovering = SowSheetRule.GetFertilizedCovering(CurrentParity, e.EntityView.EventDate, base.UpdatingEntity.BreedingEvents);
                var result = GetDefaultBatchFarrowing(e.EntityView.UpdatingEntity, fertilizedCovering, e.CurrentValue.Value);

                // The batch and mortality dates change only when the view accepts the batch
                // result.
                if (e.EntityView.CheckBusinessResult(result))
                {
                    e.EntityView.BatchId = result.Value;
                    // Only an event at or beyond LastParity raises the last-event notification.
                    if (e.EntityView.Parity >= LastParity)
                        RaisePropertyChangedLastEventUP();

                    var breedingEvent = e.EntityView as SowSheetBreedingFarrowingView;
                    //on met ŕ jour les dates de chaque valeurs de mortalité des porcelets
                    if (!(breedingEvent.PigletMortalityValues.IsNullOrEmpty()))
                    {
                        foreach (var item in breedingEvent.PigletMortalityValues)
                        {
                            // Each mortality value takes the event date, or FarrowingDateInit when
                            // the event date is null.
                            item.PigletMortalityValueDateInit = breedingEvent.EventDate == null ? breedingEvent.FarrowingDateInit : e.EntityView.EventDate.Value;
                        }
                    }
                }

                // A localization is defaulted only when the event has none, the identity has one,
                // and neither an output nor a transfer output date is recorded.
                if (e.EntityView.LocalizationId.IsNullOrEmpty() && !this.CurrentPUIdentity.LocalizationId.IsNullOrEmpty())
                {
                    if (!CurrentPUIdentity.Output.EventDate.HasValue)
                    {
                        if (!CurrentPUIdentity.TransferOutput.EventDate.HasValue)
                        {
                            var resultLocalization = GetDefaultLocalization(e.EntityView.UpdatingEntity, base.UpdatingEntity.BreedingEvents, CurrentPUIdentity.LocalizationId.Value);
                            if (e.EntityView.CheckBusinessResult(resultLocalization))
                            {
                                e.EntityView.LocalizationId = resultLocalization.Value;
                            }
                        }
                    }
                }


            }
            else
            {
                // Clearing the date clears the batch, while the localization and the mortality
                // dates keep their values.
                e.EntityView.BatchId = null;
            }
        }
    }
} 
