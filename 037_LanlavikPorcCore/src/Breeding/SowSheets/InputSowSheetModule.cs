/*
 * Part of the input sow sheet module: it exposes the add and delete breeding event commands,
 * reacts to notifier "added" events by writing the id of a newly created lookup item into the
 * field that asked for it, and reloads the sow when a batch changes. Every notifier handler works
 * on the shared CurrentItem sow sheet view, its BreedingEvents list and its CurrentPUIdentity
 * (entry, output and transfer output views). Each handler calls BeginEdit on the target view
 * before it assigns the new id. The static command handlers receive the module as e.EntityView and
 * read the same state through it.
 */
namespace Lanlavik.Porc.Core.Breeding.SowSheets
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Linq;
    using System.Windows;

    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Breeding.Boars;
    using Lanlavik.Porc.Core.Breeding.Inputs.Entries;
    using Lanlavik.Porc.Core.Breeding.Lists;
    using Lanlavik.Porc.Core.Breeding.PigletMortalityValues;
    using Lanlavik.Porc.Core.Breeding.Preferences;
    using Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.Porc.Core.Common.Modules;
    using Lanlavik.Porc.Core.Common.Remarks;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.Internal;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Input;

    /// <summary>
    /// Defines the input sow sheet module.
    /// </summary>
    public partial class InputSowSheetModule : POInputItemModule<UISowSheet, UISowSheetView, SowSheetModuleManager>
    {
        /// <summary>
        /// Gets the add breeding event command.
        /// </summary>
        [DependOn("CurrentItem.CurrentParity")]
        [DependOn("CurrentTabItem")]
        public ViewCommand AddBreedingEventCommand
        {
            get
            {
                // The DependOn attributes name CurrentItem.CurrentParity and CurrentTabItem. These
                // are values the add command's handlers read: the tab in CanExecute, and the
                // parity in Execute.
                return this.GetValue<ViewCommand>(AddBreedingEventCommandProperty);
            }
        }

        /// <summary>
        /// Gets the delete breeding event command.
        /// </summary>
        public ViewCommand DeleteBreedingEventCommand
        {
            get
            {
                // Unlike the add command, this property carries no DependOn attributes.
                return this.GetValue<ViewCommand>(DeleteBreedingEventCommandProperty);
            }
        }

        /// <summary>
        /// Handles the notify event.
        /// to get the new Breeders.
        /// </summary>
        /// <param name="sender">Sender of event.</param>
        /// <param name="e">Event Arg.</param>
        private void AddBreeder_Notified(object sender, UINotifierAddedEventArgs<BreedingEntry> e)
        {
            // SourceCaller is the breeding event view the new breeder was added from, and
            // PropertyCaller is the boar property on it. Without all three values there is no view
            // or slot to update, so nothing happens, not even the cache update below.
            if (this.CurrentItem != null && e.SourceCaller != null && e.PropertyCaller != null)
            {
                // The new breeding entry is converted to a boar lookup, and that lookup's Id is
                // the value assigned to the boar slot further down.
                BoarFarmLookup entry = BreedingEntryRule.ConvertEntryToBoarFarmLookup(e.Value);

                BoarFarmLookupDataProvider provider = (BoarFarmLookupDataProvider)this.InstanceFor(BoarFarmLookupDataProvider.Description);

                // The lookup is put into the provider's cache before any boar property is set, so
                // the cache already holds the new id when the slot receives it.
                provider.AddToCache(entry);

                ////To find the SowSheet Breeding Event.
                foreach (IViewBase<SowSheetBreedingEvent> item in this.CurrentItem.BreedingEvents)
                {
                    // Only covering views qualify, and the match is by entity id against the
                    // calling view. Events of any other kind are passed over even if their ids
                    // match.
                    if (item is SowSheetBreedingCoveringView
                        && GuidHelper.IsEqual(item.Entity.Id, ((IViewBase<SowSheetBreedingEvent>)e.SourceCaller).Entity.Id))
                    {
                        ////To Get the SowSheet Breeding Covering View.
                        SowSheetBreedingCoveringView view = (SowSheetBreedingCoveringView)item;

                        // The view is put into edit mode before a boar slot changes. If
                        // PropertyCaller matches none of the four slots, the view stays in edit
                        // mode with nothing changed.
                        view.BeginEdit();

                        ////To set the new id on the calling boar property.
                        if (e.PropertyCaller == SowSheetBreedingCoveringView.BoarId1Property)
                        {
                            // Each comparison is against a property descriptor, so at most one of
                            // the four boar slots receives the new id.
                            view.BoarId1 = entry.Id;
                        }

                        if (e.PropertyCaller == SowSheetBreedingCoveringView.BoarId2Property)
                        {
                            view.BoarId2 = entry.Id;
                        }

                        if (e.PropertyCaller == SowSheetBreedingCoveringView.BoarId3Property)
                        {
                            view.BoarId3 = entry.Id;
                        }

                        if (e.PropertyCaller == SowSheetBreedingCoveringView.BoarId4Property)
                        {
                            view.BoarId4 = entry.Id;
                        }

                        // The loop stops after the first matching covering view.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Handles the notify event to get the new Cullingcause.
        /// </summary>
        /// <param name="sender">Sender of event.</param>
        /// <param name="e">Event Arg.</param>
        private void AddCullingCause_Notified(object sender, UINotifierAddedEventArgs<CullingCause> e)
        {
            ////To Begin edit for output.
            this.CurrentItem.CurrentPUIdentity.Output.BeginEdit();

            // The new culling cause goes onto the output view of the current production unit,
            // right after that view enters edit mode.
            this.CurrentItem.CurrentPUIdentity.Output.CullingCauseId = e.Value.Id;
        }

        /// <summary>
        /// Handles the notify event.to get the new PigletMortality.
        /// </summary>
        /// <param name="sender">Sender of event.</param>
        /// <param name="e">Event Arg.</param>
        private void AddPigletMortality_Notified(object sender, UINotifierAddedEventArgs<PigletMortality> e)
        {
            // SourceCaller is later cast to PigletMortalityValueView, and its UpdatingEntity.Id is
            // used to find the mortality row the new cause was added from.
            if (this.CurrentItem != null && e.SourceCaller != null)
            {
                // Every event is checked and the outer loop never breaks. Only farrowing, weaning
                // and adoptive weaning views carry mortality values, and the three branches repeat
                // the same steps.
                foreach (IViewBase<SowSheetBreedingEvent> item in this.CurrentItem.BreedingEvents)
                {
                    if (item is SowSheetBreedingFarrowingView)
                    {
                        ////To Get the farrowing view
                        SowSheetBreedingFarrowingView farrowingView = (SowSheetBreedingFarrowingView)item;

                        foreach (var valueView in farrowingView.PigletMortalityValues)
                        {
                            // The match only decides whether to assign. The assignment below
                            // targets the list's CurrentItem, not valueView.
                            if (GuidHelper.IsEqual(valueView.Id, ((PigletMortalityValueView)e.SourceCaller).UpdatingEntity.Id))
                            {
                                ////To Begin edit for farrowingview.
                                farrowingView.PigletMortalityValues.CurrentItem.BeginEdit();

                                // The CurrentItem row receives the new mortality id, and the inner
                                // loop ends after the first matching row of this event.
                                farrowingView.PigletMortalityValues.CurrentItem.PigletMortalityId = e.Value.Id;
                                break;
                            }
                        }
                    }
                    else if (item is UISowSheetBreedingWeaningView)
                    {
                        ////To Get the weaning view.
                        UISowSheetBreedingWeaningView weaningView = (UISowSheetBreedingWeaningView)item;

                        foreach (var valueView in weaningView.PigletMortalityValues)
                        {
                            if (GuidHelper.IsEqual(valueView.Id, ((PigletMortalityValueView)e.SourceCaller).UpdatingEntity.Id))
                            {
                                ////To Begin edit for weaning view.
                                weaningView.PigletMortalityValues.CurrentItem.BeginEdit();

                                // Same steps as the farrowing branch, applied to the weaning
                                // view's mortality values.
                                weaningView.PigletMortalityValues.CurrentItem.PigletMortalityId = e.Value.Id;
                                break;
                            }
                        }
                    }
                    else if (item is SowSheetBreedingAdoptiveWeaningView)
                    {
                        ////To Get the Adoptive weaning view.
                        SowSheetBreedingAdoptiveWeaningView weaningView = (SowSheetBreedingAdoptiveWeaningView)item;
                        foreach (var valueView in weaningView.PigletMortalityValues)
                        {
                            if (GuidHelper.IsEqual(valueView.Id, ((PigletMortalityValueView)e.SourceCaller).UpdatingEntity.Id))
                            {
                                ////To Begin edit for Adoptive weaning view.
                                weaningView.PigletMortalityValues.CurrentItem.BeginEdit();

                                // Same steps again, for the adoptive weaning view.
                                weaningView.PigletMortalityValues.CurrentItem.PigletMortalityId = e.Value.Id;
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles the notify event to get the new remark
        /// </summary>
        /// <param name="sender">Sender of event.</param>
        /// <param name="e">Event arg.</param>
        private void AddRemark_Notified(object sender, UINotifierAddedEventArgs<Remark> e)
        {
            ////To Remark related to Farm CommentsIdentyty.
            RemarkValuesView remarkValuesView = null;
            // The remark's concept kind picks which remark list receives it. A kind not handled
            // here leaves remarkValuesView null, and then nothing is assigned.
            switch (e.Value.ConceptKind)
            {
                case RemarkConceptKind.Sow:
                    // A null IsUsedForSow counts as false, so such a sow remark is not attached to
                    // the career remarks.
                    if (e.Value.IsUsedForSow.GetValueOrDefault())
                    {
                        remarkValuesView = this.CurrentItem.FarmIdentity.CareerRemarks;
                    }
                    
                    break;
                ////To Remark related to current breeding event.
                case RemarkConceptKind.BreedingEvent:
                    // Input remarks go to the production unit's entry view and output remarks to
                    // its output view. Any other sub-kind goes to the breeding event currently
                    // selected in the list.
                    switch (e.Value.SubConceptKind)
                    {
                        case RemarkSubConceptKind.Input:
                            remarkValuesView = (this.CurrentItem.CurrentPUIdentity.Entry as ISowSheetBreedingEventView).RemarkValues;
                            break;
                        case RemarkSubConceptKind.Output:
                            remarkValuesView = ((ISowSheetBreedingEventView)this.CurrentItem.CurrentPUIdentity.Output).RemarkValues;
                            break;
                        default:
                            remarkValuesView = (this.CurrentItem.BreedingEvents.CurrentItem as ISowSheetBreedingEventView).RemarkValues;
                            break;
                    }

                    break;
                ////To Remark related to piglets of current breeding event.
                case RemarkConceptKind.BreedingEventPiglet:
                    // Piglet remarks apply only to farrowing, adoptive weaning and weaning events.
                    // For any other selected event the target stays null.
                    IViewBase<SowSheetBreedingEvent> breedingEvent = this.CurrentItem.BreedingEvents.CurrentItem;

                    if (breedingEvent is SowSheetBreedingFarrowingView)
                    {
                        remarkValuesView = (this.CurrentItem.BreedingEvents.CurrentItem as SowSheetBreedingFarrowingView).PigletsRemarkValues;
                    }
                    else if (breedingEvent is SowSheetBreedingAdoptiveWeaningView)
                    {
                        remarkValuesView = (this.CurrentItem.BreedingEvents.CurrentItem as SowSheetBreedingAdoptiveWeaningView).PigletsRemarkValues;
                    }
                    else if (breedingEvent is UISowSheetBreedingWeaningView)
                    {
                        remarkValuesView = (this.CurrentItem.BreedingEvents.CurrentItem as UISowSheetBreedingWeaningView).PigletsRemarkValues;
                    }

                    break;
            }

            ////To Begin Edit and Add the value.
            if (remarkValuesView != null)
            {
                // The new remark is written into the list's current row: first edit mode, then the
                // remark id and the value kind copied from the remark.
                remarkValuesView.Values.CurrentItem.BeginEdit();
                remarkValuesView.Values.CurrentItem.RemarkId = e.Value.Id;
                remarkValuesView.Values.CurrentItem.ValueKind = e.Value.Kind;
            }
        }

        /// <summary>
        /// Handles the Notifier BatchChanged event to reload the current sow in others tabs.
        /// </summary>
        /// <param name="sender">Sender of event.</param>
        /// <param name="e">Event arg.</param>
        private void BatchChanged_Notified(object sender, EventArgs e)
        {
            // The whole sow is reloaded by the id of the current entity, so every tab shows data
            // that matches the changed batch.
            this.LoadSow(this.CurrentEntity.Id);
        }

        /// <summary>
        /// Determine if the 'Add breeding event' command can be executed.
        /// </summary>
        /// <param name="sender">Sender of event.</param>
        /// <param name="e">Event arg.</param>
        private static void AddBreedingEventCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<InputSowSheetModule> e)
        {
            // For example, with a sow loaded and the parity tab selected this yields true. With no
            // sow loaded, or with any other tab selected, it yields false.
            e.CanExecute = e.EntityView.CurrentItem != null && e.EntityView.CurrentTabItem == SowSheetTabParity;
        }

        /// <summary>
        /// Execute the 'Add breeding event' command.
        /// </summary>
        /// <param name="sender">Sender of event.</param>
        /// <param name="e">Event arg.</param>
        private static void AddBreedingEventCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputSowSheetModule> e)
        {
            // The selected event must pass validation under the current culture before anything is
            // added. If nothing is selected, validation is skipped. If validation fails, the
            // command does nothing.
            IViewBase<SowSheetBreedingEvent> lastBreedingEvent = e.EntityView.CurrentItem.BreedingEvents.CurrentItem;
            if (lastBreedingEvent == null || lastBreedingEvent.Validate(CultureInfo.CurrentCulture))
            {
                // The production unit's entry event is the candidate that the parity rule weighs
                // against the existing events.
                SowSheetBreedingEvent newBreedingEvent = ((SowSheetBreedingEntryView)e.EntityView.CurrentItem.CurrentPUIdentity.Entry).Entity as SowSheetBreedingEvent;
                SowSheetBreedingEvent existDestroyedBreedingEvent = null;

                // An output with a date marks the unit as closed, and that output's entity is
                // passed as the closing event.
                if (e.EntityView.CurrentItem.CurrentPUIdentity.Output.EventDate.HasValue)
                {
                    existDestroyedBreedingEvent = ((SowSheetBreedingOutputView)e.EntityView.CurrentItem.CurrentPUIdentity.Output).UpdatingEntity;
                }

                // This check runs second, so when both outputs have dates the transfer output is
                // the one used.
                if (e.EntityView.CurrentItem.CurrentPUIdentity.TransferOutput.EventDate.HasValue)
                {
                    existDestroyedBreedingEvent = ((SowSheetBreedingTransferOutputView)e.EntityView.CurrentItem.CurrentPUIdentity.TransferOutput).UpdatingEntity;
                }

                List<SowSheetBreedingEvent> existBreedingEvents = e.EntityView.CurrentItem.UpdatingEntity.BreedingEvents;

                // .Value on the navigation context's production unit id throws if it is null. The
                // rule also receives the module's PreferenceLimit.
                if (SowSheetRule.CanAddParity(e.EntityView.CurrentNavigationContext.ProductionUnitId.Value, newBreedingEvent, existDestroyedBreedingEvent, existBreedingEvents, e.EntityView.PreferenceLimit))
                {
                    // When a new parity may be added, the user chooses. OK means a new parity is
                    // started; any other answer adds the event within the current parity.
                    if (DialogBox.Confirm("Core.Breeding.SowSheets.InputSowSheetForm.AddParityConfirm") == MessageBoxResult.OK)
                    {
                        // Nothing changes unless the save succeeds. After a save, with LastParity
                        // 3 the new CurrentParity is 4, and it starts with an empty event list.
                        if (e.EntityView.Manager.SaveExecutedDefault(e.EntityView))
                        {
                            e.EntityView.CurrentItem.CurrentParity = e.EntityView.CurrentItem.LastParity + 1;

                            e.EntityView.AddBreedingEvent(new List<SowSheetBreedingEvent>());
                        }
                    }
                    else
                    {
                        // Only events whose Parity equals CurrentParity are passed on, so the new
                        // event is added alongside that parity's existing events.
                        e.EntityView.AddBreedingEvent(e.EntityView.CurrentItem.UpdatingEntity.BreedingEvents.Where(item => item.Parity == e.EntityView.CurrentItem.CurrentParity).ToList());
                    }
                }
                else
                {
                    // The same call is used when the rule refuses a new parity.
                    e.EntityView.AddBreedingEvent(e.EntityView.CurrentItem.UpdatingEntity.BreedingEvents.Where(item => item.Parity == e.EntityView.CurrentItem.CurrentParity).ToList());
                }
            }
        }

        /// <summary>
        /// Determine if the 'Delete breeding event' command can be executed.
        /// </summary>
        /// <param name="sender">Sender of event.</param>
        /// <param name="e">Event arg.</param>
        private static void DeleteBreedingEventCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<InputSowSheetModule> e)
        {
            // With no sow loaded, CanExecute is never assigned and keeps whatever value the event
            // args start with.
            if (e.EntityView.CurrentItem != null)
            {
                HeterogeneousListView<IViewBase<SowSheetBreedingEvent>> breedingEvents = e.EntityView.CurrentItem.BreedingEvents;
                // Deletion needs all of these: a selected event, and that event belonging to the
                // current production unit. It also must not be an early abortion. If it is a
                // farrowing, its parity must have no Mummy event, and it must have neither a child
                // nor a breeder tattooing. For example, a parity 2 farrowing that has a Mummy
                // event in parity 2 cannot be deleted, while any non-farrowing event that is not
                // an early abortion can.
                e.CanExecute = !breedingEvents.IsNullOrEmpty()
                    && breedingEvents.CurrentItem != null
                    && GuidHelper.IsEqual(breedingEvents.CurrentItem.UpdatingEntity.ProductionUnitId, e.EntityView.CurrentNavigationContext.ProductionUnitId)
                    && ((breedingEvents.CurrentItem.UpdatingEntity.Kind != BreedingEventKind.Abortion
                            || breedingEvents.CurrentItem.UpdatingEntity.Nature != BreedingEventNature.EarlyAbortion)
                        && ((breedingEvents.CurrentItem.UpdatingEntity.Kind == BreedingEventKind.Farrowing
                                && ((breedingEvents.Count(item => item.UpdatingEntity.Kind == BreedingEventKind.Mummy && item.UpdatingEntity.Parity == breedingEvents.CurrentItem.UpdatingEntity.Parity) == 0)
                                   && !(((SowSheetBreedingFarrowing)breedingEvents.CurrentItem.UpdatingEntity).ExistChild)
                                   && !(((SowSheetBreedingFarrowing)breedingEvents.CurrentItem.UpdatingEntity).ExistBreederTattooing)))
                            || breedingEvents.CurrentItem.UpdatingEntity.Kind != BreedingEventKind.Farrowing));
            }
        }
    }
}
