/*
 * Validates a proposed covering date on a sow sheet before the change is accepted. It loads the
 * preferences and then runs a chain of date checks, recording errors and warnings in
 * e.BusinessResult. Each later check runs only while that result still reports success. The checks
 * compare the date with the sow's other breeding events, the sow's age and the preference limits.
 * When batch management is enabled, the last step may compute a default batch from the new date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Progiciel.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet
{
    public partial class UISowSheetView : EntityViewBase<UISowSheet>
    {
        /// <summary>
        /// Runs when a covering's event date is about to change; e carries the covering's view, its
        /// current and proposed dates, and the result that collects errors and warnings.
        /// </summary>
        private void CoveringEventDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowSheetBreedingCovering, SowSheetBreedingEventView<SowSheetBreedingCovering>, DateTime?> e)
        {
            // Every later step reads ProposedValue.Value, so nothing is checked for a cleared
            // date.
            if (e.ProposedValue == null)//Le cas de la suppression, exemple lors de la suppression d'un événement de mise bas (sevrage associé) 
                return;

            // The load result is merged first; if loading fails, IsSuccess turns false and
            // preference.Value is never read by the next check.
            var preference = ((IEntityViewBase)e.EntityView).Module.InstanceFor(PreferenceDataProvider.Description).LoadPreferenceSpecification();
            e.BusinessResult.Merge(preference);

            // Checks the date against the maximum tolerance and the warning threshold taken from
            // the preferences.
            if (e.BusinessResult.IsSuccess)
                e.BusinessResult.Merge(CheckRule.CheckCurrentDate(e.ProposedValue.Value, preference.Value.CoveringDateToleranceMax, preference.Value.CoveringDateToleranceMaxWarning));

            // Rejects another event of the same kind as this one, other than itself, on the same
            // calendar day; the time of day is ignored.
            if (e.BusinessResult.IsSuccess && this.UpdatingEntity.BreedingEvents.Any(item => !GuidHelper.IsEqual(item.Id, e.EntityView.Id) && item.Kind == e.EntityView.Kind && DateHelper.IsEqualTo(item.EventDate, e.ProposedValue, DateComparisonType.Date)))
                e.BusinessResult.AddError(BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.TwoCoveringSameDateError");

            //Validation de l’âge de la truie
            if (e.BusinessResult.IsSuccess)
                e.BusinessResult.Merge(SowRule.CheckAgeAtEvent(FarmIdentity.BirthDate.Value, e.EntityView.Parity, e.ProposedValue.Value, e.EntityView.Kind, PreferenceLimit));

            if (e.BusinessResult.IsSuccess)
            {
                //Vérification de la date d’événement de saillie vs date mise bas précédente
                var previousFarrowingEvent = this.UpdatingEntity.BreedingEvents.LastOrDefault(item => item.Parity == e.EntityView.Parity - 1 && (item.Kind == BreedingEventKind.Farrowing || item.Kind == BreedingEventKind.Abortion));
                // An abortion in the previous parity counts as well as a farrowing; with several
                // matches, the last one in list order is used.
                if (previousFarrowingEvent != null && DateHelper.IsLessThan(e.ProposedValue, previousFarrowingEvent.EventDate, DateComparisonType.Date))
                    e.BusinessResult.AddError(BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.CoveringBeforeFarrowingInvalid", previousFarrowingEvent.EventDate.Value);
            }

            // A first-parity sow has no earlier weaning, so only parity 2 and above are checked.
            if (e.BusinessResult.IsSuccess && e.EntityView.Parity > 1)
            {
                // Searches the view list this.BreedingEvents, reaching each entity through its
                // editable adapter, rather than UpdatingEntity.BreedingEvents; this case only adds
                // a warning.
                var previousWeaning = ((HeterogeneousListView<IViewBase<SowSheetBreedingEvent>>)this.BreedingEvents).LastOrDefault(item => ((IEditableAdapter<SowSheetBreedingEvent>)item).UpdatingEntity.Parity == e.EntityView.Parity - 1 && ((IEditableAdapter<SowSheetBreedingEvent>)item).UpdatingEntity.Kind == BreedingEventKind.Weaning);
                if (previousWeaning != null && DateHelper.IsLessThan(e.ProposedValue.Value, ((IEditableAdapter<SowSheetBreedingEvent>)previousWeaning).UpdatingEntity.EventDate.Value, DateComparisonType.Date))
                    e.BusinessResult.AddWarning(BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.CoveringBeforeWeaningWarning");
            }

            if (e.BusinessResult.IsSuccess)
            {
                // Other coverings of the same parity, excluding this one, sorted by date so that
                // the neighbours on either side of the proposed date can be found.
                var sortedEvents = this.UpdatingEntity.BreedingEvents.Where(item => item.Parity == e.EntityView.Parity && item.Kind == BreedingEventKind.Covering && !GuidHelper.IsEqual(item.Id, e.EntityView.Id)).OrderBy(item => item.EventDate).ToList();

                //Saillie précédente
                var coveringPrevious = sortedEvents.LastOrDefault(item => DateHelper.IsLessThanOrEqualTo(item.EventDate, e.ProposedValue, DateComparisonType.Date));
                // Example: previous covering on day 1, proposed day 25, limit 21 gives 24 > 21, so
                // a warning reporting 24 days. An unset limit becomes int.MaxValue and never
                // warns.
                if (coveringPrevious != null && (e.ProposedValue.Value - coveringPrevious.EventDate.Value).Days > PreferenceLimit.BetweenTwoCoveringsIntervalMaxWarning.GetValueOrDefault(int.MaxValue))
                    e.BusinessResult.AddWarning(BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.IntervalCoveringCoveringMaxWarning", (e.ProposedValue.Value - coveringPrevious.EventDate.Value).Days);

                //Saillie suivante
                var coveringNext = sortedEvents.FirstOrDefault(item => DateHelper.IsGreaterThanOrEqualTo(item.EventDate, e.ProposedValue, DateComparisonType.Date));
                // A covering on the very same date matches both searches, but its interval of 0
                // never exceeds the limit.
                if (coveringNext != null && (coveringNext.EventDate.Value - e.ProposedValue.Value).Days > PreferenceLimit.BetweenTwoCoveringsIntervalMaxWarning.GetValueOrDefault(int.MaxValue))
                    e.BusinessResult.AddWarning(BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.IntervalCoveringCoveringMaxWarningNext", (coveringNext.EventDate.Value - e.ProposedValue.Value).Days);
            }

            if (e.BusinessResult.IsSuccess)
            {
                var farrowing = this.UpdatingEntity.BreedingEvents.FirstOrDefault(item => item.Parity == e.EntityView.Parity && item.Kind == BreedingEventKind.Farrowing);
                // The warning reports the configured limit, not the measured interval; e.g. a
                // farrowing 120 days after the covering with a limit of 118 warns with 118.
                if (farrowing != null && (farrowing.EventDate.Value - e.ProposedValue.Value).Days > PreferenceLimit.CoveringFarrowingIntervalMaxWarning.GetValueOrDefault(int.MaxValue))
                    e.BusinessResult.AddWarning(BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.IntervalCoveringFarrowingMaxWarning", PreferenceLimit.CoveringFarrowingIntervalMaxWarning.GetValueOrDefault(int.MaxValue));

                // An unset minimum defaults to 0, so this warns only when the farrowing falls
                // before the proposed covering date.
                if (farrowing != null && (farrowing.EventDate.Value - e.ProposedValue.Value).Days < PreferenceLimit.CoveringFarrowingIntervalMinWarning.GetValueOrDefault())
                    e.BusinessResult.AddWarning(BusinessErrorKindsCore.SowSheet.EventDateInvalid, "Core.Breeding.SowSheets.Errors.IntervalCoveringFarrowingMinWarning", PreferenceLimit.CoveringFarrowingIntervalMinWarning.GetValueOrDefault());
            }

            //si la gestion des bandes est paramétré on recalcul ou non la bande d'accueil d'une mise bas en cas de modification de la date d'une saillie
            if (e.BusinessResult.IsSuccess)
            {
                BreedingPreferenceContext currentContext = BreedingPreferenceContext.DefaultContext;
                // The batch step is skipped when batch management is None for the current
                // production unit.
                if (currentContext.GetPreferenceBatchesManagement(CurrentNavigationContext.ProductionUnitId.Value).BatchesManagementMode != BatchesManagementMode.None)
                {
                    // Looks for a same-parity covering dated after the current, not the proposed,
                    // value.
                    var farrowingEvent = this.UpdatingEntity.BreedingEvents.FirstOrDefault(item => item.Kind == BreedingEventKind.Covering && item.Parity == e.EntityView.Parity && DateHelper.IsGreaterThan(item.EventDate, e.CurrentValue, DateComparisonType.Date));
                    // The same-parity farrowing, or the weaning when there is no farrowing
                    // (below).
                    var coveringEvent = this.UpdatingEntity.BreedingEvents.FirstOrDefault(item => item.Kind == BreedingEventKind.Farrowing && item.Parity == e.EntityView.Parity);
                    if (coveringEvent == null)
                        coveringEvent = this.UpdatingEntity.BreedingEvents.FirstOrDefault(item => item.Kind == BreedingEventKind.Weaning && item.Parity == e.EntityView.Parity);

                    // The default batch is computed unless recalculation from the farrowing date
                    // is on, no later covering exists and a farrowing or weaning is present. The
                    // computation uses the proposed date, the existing batch, the management mode,
                    // the average values and the licensed country. Its result goes to the covering
                    // view's CheckBusinessResult.
                    if (!(this.PreferenceInput.IsCoveringDateRecalculateFromFarrowingDate && farrowingEvent == null && coveringEvent != null))
                        e.EntityView.CheckBusinessResult(BatchHelper.GetDefaultBatch(e.EntityView.Module, Porc.Core.UserContext.Current.Specification.Id, CurrentNavigationContext.ProductionUnitId.Value, e.ProposedValue, null, null, BreedingEventKind.Covering, BreedingEventNature.Covering, e.EntityView.BatchId, null, currentContext.GetPreferenceBatchesManagement(CurrentNavigationContext.ProductionUnitId.Value).BatchesManagementMode, currentContext.GetPreferenceAverageValue(CurrentNavigationContext.ProductionUnitId.Value), ClientContext.Current.InstalledLicence.Country));
                }
            }
        }
    }
}
