using System;
using System.Linq;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.PigletMortalityValues;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Health.Inputs.BreederHealthTreatments;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet
{
    /// <summary>
    /// Handlers and members of the sow sheet view that its other parts name.
    /// </summary>
    public partial class UISowSheetView
    {
        /// <summary>
        /// Latest slaughter date allowed by the sow's treatments (withdrawal periods).
        /// </summary>
        [DependOn("BreederHealthTreatments[AnyItems].SlaughterDateMin")]
        public DateTime? SlaughterDateMin
        {
            get { return BreederHealthTreatments.Max(item => item.SlaughterDateMin); }
        }

        /// <summary>
        /// Latest slaughter date allowed by the sow's treatments for China (withdrawal periods).
        /// </summary>
        [DependOn("BreederHealthTreatments[AnyItems].ChineSlaughterDateMin")]
        public DateTime? ChineSlaughterDateMin
        {
            get { return BreederHealthTreatments.Max(item => item.ChineSlaughterDateMin); }
        }

        /// <summary>
        /// Tells the screen that the last event of the unit (and what hangs on it) may have changed.
        /// </summary>
        internal void RaisePropertyChangedLastEventUP()
        {
            RaisePropertyChanged("LastEventUP");
            RaisePropertyChanged("LastEventUPOrBeforeEntry");
        }

        /// <summary>
        /// Adds to the sheet, in the current parity and production unit, an event of the kind and nature chosen, and makes it
        /// the current event.
        /// </summary>
        public void AddEvent(SowSheetNewEvent newEvent)
        {
            SowSheetBreedingEvent breedingEvent;
            switch (newEvent.Kind)
            {
                case BreedingEventKind.Covering:
                    breedingEvent = new SowSheetBreedingCovering();
                    break;
                case BreedingEventKind.Ultrasonography:
                    breedingEvent = new SowSheetBreedingUltrasonography();
                    break;
                case BreedingEventKind.Abortion:
                    breedingEvent = new SowSheetBreedingAbortion();
                    break;
                case BreedingEventKind.Farrowing:
                    breedingEvent = new SowSheetBreedingFarrowing();
                    break;
                case BreedingEventKind.Weaning:
                    breedingEvent = newEvent.Nature == BreedingEventNature.AdoptiveWeaning ? (SowSheetBreedingEvent)new SowSheetBreedingAdoptiveWeaning() : new UISowSheetBreedingWeaning();
                    break;
                case BreedingEventKind.Heat:
                    breedingEvent = new SowSheetBreedingHeat();
                    break;
                default:
                    throw new NotSupportedException(newEvent.Kind.ToString());
            }
            breedingEvent.Id = Guid.NewGuid();
            breedingEvent.Kind = newEvent.Kind;
            breedingEvent.Nature = newEvent.Nature;
            breedingEvent.ProductionUnitId = CurrentNavigationContext.ProductionUnitId.Value;
            breedingEvent.Parity = CurrentParity;
            breedingEvent.IsReal = true;
            BreedingEvents.AddEntity(breedingEvent);
            RaisePropertyChangedLastEventUP();
        }

        /// <summary>
        /// Gives the batch of the event <paramref name="breedingEventId"/>, just changed, to the events that follow it in its
        /// parity and production unit.
        /// </summary>
        private void UpdateBatches(Guid breedingEventId)
        {
            ISowSheetBreedingEventView changed = BreedingEvents.OfType<ISowSheetBreedingEventView>().FirstOrDefault(item => item.Id == breedingEventId);
            if (changed == null)
            {
                return;
            }
            foreach (ISowSheetBreedingEventView item in BreedingEvents.OfType<ISowSheetBreedingEventView>())
            {
                if (item.Id != changed.Id && item.Parity == changed.Parity && item.ProductionUnitId == changed.ProductionUnitId
                    && DateHelper.IsLessThan(changed.EventDate, item.EventDate) == true && !GuidHelper.IsEqual(item.BatchId, changed.BatchId))
                {
                    item.BatchId = changed.BatchId;
                }
            }
        }

        /// <summary>
        /// A sheet shows first the identity of the sow in the unit of the navigation.
        /// </summary>
        private static void SowSheetViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<UISowSheet, UISowSheetView> e)
        {
            SowSheetProductionUnitIdentityView identity = e.EntityView.ProductionUnitIdentities.FirstOrDefault(item => GuidHelper.IsEqual(item.ProductionUnitId, e.EntityView.CurrentNavigationContext.ProductionUnitId));
            if (identity != null)
            {
                e.EntityView.ProductionUnitIdentities.MoveCurrentTo(identity);
            }
        }

        /// <summary>
        /// The parity shown changes only once the sheet's pending changes are saved.
        /// </summary>
        private static void CurrentParityProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<UISowSheet, UISowSheetView, int> e)
        {
            InputSowSheetModule module = e.EntityView.Module as InputSowSheetModule;
            if (module != null)
            {
                e.CancelValue = !module.Manager.SaveExecutedDefault(module);
            }
        }

        /// <summary>
        /// The events shown are those of the new parity.
        /// </summary>
        private static void CurrentParityProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<UISowSheet, UISowSheetView, int> e)
        {
            e.EntityView.BreedingEvents.Refresh();
        }

        /// <summary>
        /// The exit nature lookup offers the natures of an output.
        /// </summary>
        private static void BreedingEventNature_Initialize(object sender, InitializeLookupModuleEventArgs<BreedingEventNatureParams> e)
        {
            e.Params.Kind = BreedingEventKind.Output;
            e.Params.WithoutNoneValue = true;
        }

        /// <summary>
        /// The events list shows the events of the current parity.
        /// </summary>
        private void BreedingEventsFilterProperty_PreviewFilter(object sender, PreviewFilterEventArgs<IViewBase<SowSheetBreedingEvent>> e)
        {
            e.Accept = e.EntityView.UpdatingEntity.Parity == CurrentParity;
        }

        private void BreedingEventsProperty_DeleteItems(object sender, DeleteItemsEventArgs<IViewBase<SowSheetBreedingEvent>> e)
        {
            RaisePropertyChangedLastEventUP();
        }

        /// <summary>
        /// A piglet death of a farrowing falls within the lactation that follows it.
        /// </summary>
        private void PigletMortalityValueViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<PigletMortalityValue, PigletMortalityValueView> e)
        {
            SowSheetBreedingFarrowing farrowing = BreedingEvents.CurrentItem == null ? null : BreedingEvents.CurrentItem.UpdatingEntity as SowSheetBreedingFarrowing;
            if (farrowing != null && farrowing.EventDate.HasValue)
            {
                e.EntityView.CheckBusinessResult(PigletMortalityValueRule.CheckPigletMortalityDateAtFarrowing(e.EntityView.UpdatingEntity, farrowing.EventDate.Value, PreferenceLimit.WeaningPigletsAgeMax));
            }
        }

        private void SowSheetBreederHealthTreatmentViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<SowSheetBreederHealthTreatment, SowSheetBreederHealthTreatmentView> e)
        {
            UpdateBreederHealthTreatmentParity(e.EntityView);
        }

        /// <summary>
        /// A treatment of the sow falls between her entry into the unit and her exit.
        /// </summary>
        private void BreederHealthTreatmentDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowSheetBreederHealthTreatment, SowSheetHealthTreatmentView<SowSheetBreederHealthTreatment>, DateTime?> e)
        {
            SowSheetProductionUnitIdentity identity = CurrentPUIdentity.Entity;
            SowSheetBreedingEvent output = identity.Output != null && identity.Output.EventDate.HasValue ? (SowSheetBreedingEvent)identity.Output
                : identity.TransferOutput != null && identity.TransferOutput.EventDate.HasValue ? identity.TransferOutput : null;
            e.EntityView.CheckBusinessResult(BreederHealthTreatmentRule.CheckTreatmentDate(e.ProposedValue, identity.Entry.EventDate.Value, output == null ? null : output.EventDate, output == null ? (BreedingEventNature?)null : output.Nature));
        }

        private void BreederHealthTreatmentDateProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<SowSheetBreederHealthTreatment, SowSheetHealthTreatmentView<SowSheetBreederHealthTreatment>, DateTime?> e)
        {
            UpdateBreederHealthTreatmentParity(e.EntityView as SowSheetBreederHealthTreatmentView);
        }

        /// <summary>
        /// The parity of a treatment is that of the last event of the sow on or before its date (the entry parity before any).
        /// </summary>
        private void UpdateBreederHealthTreatmentParity(SowSheetBreederHealthTreatmentView treatmentView)
        {
            if (treatmentView == null)
            {
                return;
            }
            SowSheetBreedingEvent lastEvent = UpdatingEntity.BreedingEvents
                .Where(item => treatmentView.TreatmentDate.HasValue && DateHelper.IsLessThanOrEqualTo(item.EventDate, treatmentView.TreatmentDate) == true)
                .OrderBy(item => item.Parity).ThenBy(item => item.EventDate).ThenBy(item => item.Kind)
                .LastOrDefault();
            treatmentView.Parity = lastEvent != null ? lastEvent.Parity : CurrentPUIdentity.UpdatingEntity.Entry.Parity;
        }
    }
}
