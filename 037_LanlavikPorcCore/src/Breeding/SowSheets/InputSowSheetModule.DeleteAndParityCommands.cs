/*
 * Handles deleting breeding events, parities and breeders from the sow sheet input module, and
 * moving between parities. Each static handler gets the module as e.EntityView and reads its
 * CurrentItem. Event deletion only edits the loaded event list after the user confirms. Parity and
 * breeder deletion confirm with the user, call ISowSheetService or IBreederService, pass the
 * result to CheckBusinessResult, and reload the sow when it succeeds. The navigation handlers save
 * through Manager.SaveExecutedDefault before they change CurrentParity, so if the save fails the
 * shown parity stays the same.
 */
namespace Lanlavik.Porc.Core.Breeding.SowSheets
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows;
    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Breeding.Batches;
    using Lanlavik.Porc.Core.Breeding.Preferences;
    using Lanlavik.Porc.Core.Common.Modules;
    using Lanlavik.ServiceModel;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Controls;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Input;

    /// <summary>
    /// Provides the view model for InputSow.
    /// </summary>
    public partial class InputSowSheetModule : POInputItemModule<UISowSheet, InputSowSheet.UISowSheetView, SowSheetModuleManager>
    {
        #region Command DeleteBreedingEventCommand

        /// <summary>
        /// Occurs when <see cref="P:InputSowSheetModule.DeleteBreedingEventCommandProperty" /> is executed.
        /// </summary>
        /// <param name="sender">The source object.</param>
        /// <param name="e">The <see cref="T:Lanlavik.Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs`1" /> instance containing the event data.</param>
        static void DeleteBreedingEventCommandProperty_Execute(object sender, Lanlavik.Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs<InputSowSheetModule> e)
        {
            // Kind, nature, date and parity of the selected event are read up front. The warnings
            // below compare other events against them. A null parity becomes 0 through
            // GetValueOrDefault.
            var breedingEventList = e.EntityView.CurrentItem.BreedingEvents;
            var breedingEventKind = breedingEventList.CurrentItem.UpdatingEntity.Kind;
            var breedingEventNature = breedingEventList.CurrentItem.UpdatingEntity.Nature;
            var breedingEventDate = breedingEventList.CurrentItem.UpdatingEntity.EventDate;
            var breedingEventParity = breedingEventList.CurrentItem.UpdatingEntity.Parity.GetValueOrDefault();
            // The base prompt names the event by its kind and nature label. The branches below
            // only append extra warnings to this text.
            var confirmMessage = ApplicationResources.Instance.GetString("Core.Breeding.SowSheets.InputSowSheetForm.DeleteBreedingEventConfirm",
                                                                         SowSheetRule.GetBreedingEventKindNatureLabel(breedingEventKind, breedingEventNature));
            if (breedingEventKind == BreedingEventKind.Farrowing)
            {
                // The code treats a Farrowing kind as meaning the entity is a
                // SowSheetBreedingFarrowing and casts it. If tattooed females, males and
                // stillborns sum above zero (for example 3 + 2 + 0 = 5), the tattooing warning is
                // added.
                if (((SowSheetBreedingFarrowing)breedingEventList.CurrentItem.UpdatingEntity).FemalesTattooingNumber
                    +
                    ((SowSheetBreedingFarrowing)breedingEventList.CurrentItem.UpdatingEntity).MalesTattooingNumber
                    +
                    ((SowSheetBreedingFarrowing)breedingEventList.CurrentItem.UpdatingEntity).StillbornsTattooingNumber > 0)
                {
                    confirmMessage += ApplicationResources.Instance.GetString("Core.Breeding.SowSheets.InputSowSheetForm.DeleteTattooingConfirmMessage");
                }

                // Piglet health treatments are linked to this event when their BreedingEventId
                // equals its Id. Any such link adds the treatment warning.
                if (e.EntityView.CurrentEntity.PigletHealthTreatments.Any(item => GuidHelper.IsEqual(item.BreedingEventId, breedingEventList.CurrentItem.UpdatingEntity.Id)))
                {
                    confirmMessage += ApplicationResources.Instance.GetString("Core.Breeding.SowSheets.InputSowSheetForm.DeletePigletTreatmentConfirmMessage");
                }
            }
            else if (breedingEventKind == BreedingEventKind.Weaning && breedingEventNature == BreedingEventNature.Weaning
                     &&
                     !
                     breedingEventList.Any(
                         item =>
                         item.UpdatingEntity.Parity == breedingEventParity
                         && DateHelper.IsGreaterThan(item.UpdatingEntity.EventDate, breedingEventDate, DateComparisonType.Date)
                         && item.UpdatingEntity.Kind == BreedingEventKind.Weaning
                         && item.UpdatingEntity.Nature == BreedingEventNature.Weaning)
                     &&
                     e.EntityView.CurrentEntity.PigletHealthTreatments.Any(item => GuidHelper.IsEqual(item.BreedingEventId, breedingEventList.CurrentItem.UpdatingEntity.Id)))
            {
                // For a weaning event with weaning nature, the treatment warning is added only
                // when two things hold. First, no other weaning/weaning event of the same parity
                // has a later date, compared by day only. Second, a treatment references this
                // event. Example: in parity 2 with weanings on days 10 and 20, deleting the day‑10
                // event finds the later one, so no warning is shown.
                confirmMessage += ApplicationResources.Instance.GetString("Core.Breeding.SowSheets.InputSowSheetForm.DeletePigletTreatmentConfirmMessage");
            }

            // Only an OK answer deletes. The event is removed from the in-memory list here, with
            // no service call. After that, the last-event property notification is raised and
            // focus moves to the parity number field.
            if (DialogBox.Confirm(confirmMessage) == MessageBoxResult.OK)
            {
                breedingEventList.RemoveCurrentItem();
                e.EntityView.CurrentItem.RaisePropertyChangedLastEventUP();
                e.EntityView.OnFocusOnParityNumber();
            }
        }

        #endregion

        #region Command DeleteParityCommand

        /// <summary>
        /// Gets the command used to command DeleteParity.
        /// </summary>
        [DependOn("CurrentItem.CurrentParity")]
        [DependOn("CurrentTabItem")]
        public ViewCommand DeleteParityCommand
        {
            get { return GetValue(DeleteParityCommandProperty); }
        }

        /// <summary>
        /// Invoked ahead of <see cref="P:InputSowSheetModule.DeleteParityCommandProperty" /> is executed.
        /// </summary>
        /// <param name="sender">The source object.</param>
        /// <param name="e">The <see cref="T:Lanlavik.Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs`1" /> instance containing the event data.</param>
        static void DeleteParityCommandProperty_CanExecute(
            object sender,
            ViewCommandCanExecuteEventArgs<InputSowSheetModule> e)
        {
            // The command is enabled only when a sow is loaded and the parity tab is the current
            // tab. In that case the rule comes from SowSheetRule.CanDeleteParity, using the
            // production unit, the editing entity's breeding events and the current parity.
            if (e.EntityView.CurrentItem != null && e.EntityView.CurrentTabItem == SowSheetTabParity)
            {
                var breedEvents = e.EntityView.CurrentItem.UpdatingEntity.BreedingEvents;
                e.CanExecute =
                    SowSheetRule.CanDeleteParity(
                        e.EntityView.CurrentNavigationContext.ProductionUnitId.Value,
                        breedEvents,
                        e.EntityView.CurrentItem.CurrentParity);
            }
            else
            {
                e.CanExecute = false;
            }
        }

        /// <summary>
        /// Occurs when <see cref="P:InputSowSheetModule.DeleteParityCommandProperty" /> is executed.
        /// </summary>
        /// <param name="sender">The source object.</param>
        /// <param name="e">The <see cref="T:Lanlavik.Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs`1" /> instance containing the event data.</param>
        static void DeleteParityCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputSowSheetModule> e)
        {
            // The confirmation takes a resource key, with the current parity passed as its
            // argument.
            var messageBoxResult = DialogBox.Confirm("Core.Breeding.SowSheets.InputSowSheetForm.DeleteParityConfirm", e.EntityView.CurrentItem.CurrentParity);
            if (messageBoxResult == MessageBoxResult.OK)
            {
                // The parity is deleted on the service side, keyed by farm, production unit, sow
                // id and parity number.
                var result = ServiceProviderHelper<ISowSheetService>.Instance.DeleteParity(
                    e.EntityView.CurrentNavigationContext.FarmId.Value,
                    e.EntityView.CurrentNavigationContext.ProductionUnitId.Value,
                    e.EntityView.CurrentItem.Id,
                    e.EntityView.CurrentItem.CurrentParity);
                // Only a successful business result leads on. The manager's cancel then runs, and
                // after it LoadSow loads the sow value returned by DeleteParity.
                if (e.EntityView.CheckBusinessResult(result))
                {
                    // Recalcule des statistiques au niveau du lot
                    e.EntityView.InstanceFor(BatchDataProvider.Description).UpdateStatisticsAsync(e.EntityView.CurrentNavigationContext.ProductionUnitId.Value);
                    e.EntityView.Manager.CancelExecutedDefault(e.EntityView);
                    e.EntityView.LoadSow(result.Value);
                }
            }
        }

        #endregion

        #region Command DeleteBreederCommand

        /// <summary>
        /// Gets or sets a value indicating whether genealogy is to be deleted.
        /// </summary>
        public bool DeleteGenealogy
        {
            // This value is set by the genealogy prompt in the breeder deletion handler and passed
            // to DeleteBreeders. If that prompt is not shown, the value stays as it was.
            get { return GetValue(DeleteGenealogyProperty); }
            set { SetValue(DeleteGenealogyProperty, value); }
        }

        /// <summary>
        /// Gets the command used to delete the breeder.
        /// </summary>
        public ViewCommand DeleteBreederCommand
        {
            get { return GetValue(DeleteBreederCommandProperty); }
        }

        /// <summary>
        /// Call when <see cref="P:InputSowSheetModule.DeleteBreederCommandProperty" /> is executed.
        /// </summary>
        /// <param name="sender">The source object.</param>
        /// <param name="e">The <see cref="T:Lanlavik.Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs`1" /> instance containing the event data.</param>
        static void DeleteBreederCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputSowSheetModule> e)
        {
            // A single cancel flag runs through the steps that follow. Each step runs only while
            // no earlier step has set it. It starts out true when no sow is loaded or the sow's Id
            // is null or empty, which skips every prompt and the deletion.
            bool cancel = e.EntityView.CurrentItem == null || GuidHelper.IsNullOrEmpty(e.EntityView.CurrentItem.Id);

            #region Confirme la suppression de la femelle et requete les vérifications

            if (!cancel)
            {
                // A sow with more than one production unit identity needs an explicit Yes to this
                // warning. Any other answer records the BreederDeletionCancel business error and
                // stops.
                if (e.EntityView.CurrentItem.ProductionUnitIdentities.Count > 1 && DialogBox.ShowCancelingWarning(ApplicationResources.Instance.GetString("Core.Breeding.Utils.BreederDeletions.ResultUtilBreederDeletionForm.ConfirmDeleteOneBreederIsMultiProductionUnit")) != MessageBoxResult.Yes)
                {
                    e.EntityView.CheckBusinessError(BusinessErrorKindsCore.ErrorUtils.BreederDeletionCancel, "Core.Breeding.Utils.BreederDeletions.ResultUtilBreederDeletionForm.BreederDeletionCancel");
                    cancel = true;
                }
            }

            if (!cancel)
            {
                // If any farrowing event carries a non-empty ChildBreedId, the tattooing warning
                // is shown. Anything but Yes cancels in the same way.
                if (e.EntityView.CurrentItem.UpdatingEntity.BreedingEvents.Any(item => item is SowSheetBreedingFarrowing && !GuidHelper.IsNullOrEmpty(((SowSheetBreedingFarrowing)item).ChildBreedId))
                    && DialogBox.ShowCancelingWarning(ApplicationResources.Instance.GetString("Core.Breeding.Utils.BreederDeletions.ResultUtilBreederDeletionForm.ConfirmDeleteOneSowHaveTattooing")) != MessageBoxResult.Yes)
                {
                    e.EntityView.CheckBusinessError(BusinessErrorKindsCore.ErrorUtils.BreederDeletionCancel, "Core.Breeding.Utils.BreederDeletions.ResultUtilBreederDeletionForm.BreederDeletionCancel");
                    cancel = true;
                }
            }

            if (!cancel)
            {
                // AreParent is asked about a one-element id list. The genealogy question appears
                // only when the call succeeds, returns at least one id, and its first id is this
                // sow.
                var resultBreeder = ServiceProviderHelper<IBreederService>.Instance.AreParent(new[] { e.EntityView.CurrentItem.Id }.ToList());
                if (e.EntityView.CheckBusinessResult(resultBreeder) && resultBreeder.Value.Any() && GuidHelper.IsEqual(resultBreeder.Value[0], e.EntityView.CurrentItem.Id))
                {
                    // Cancel aborts with the cancel error. No and Yes set DeleteGenealogy to false
                    // or true, which controls the genealogy flag sent with the deletion.
                    switch (DialogBox.ShowMessage("Core.Breeding.Utils.BreederDeletions.ResultUtilBreederDeletionForm.ConfirmDeleteGenealogy", MessageBoxButton.YesNoCancel))
                    {
                        case MessageBoxResult.Cancel:
                            e.EntityView.CheckBusinessError(BusinessErrorKindsCore.ErrorUtils.BreederDeletionCancel, "Core.Breeding.Utils.BreederDeletions.ResultUtilBreederDeletionForm.BreederDeletionCancel");
                            cancel = true;
                            break;
                        case MessageBoxResult.No:
                            e.EntityView.DeleteGenealogy = false;
                            break;
                        case MessageBoxResult.Yes:
                            e.EntityView.DeleteGenealogy = true;
                            break;
                    }
                }
            }

            // This last confirmation shows the farm identity's AdditionalNo. It is reached only if
            // every earlier step passed.
            if (!cancel && DialogBox.ShowCancelingWarning(ApplicationResources.Instance.GetString("Core.Breeding.Utils.BreederDeletions.ResultUtilBreederDeletionForm.ConfirmDeleteIsUseOne", e.EntityView.CurrentItem.FarmIdentity.AdditionalNo)) != MessageBoxResult.Yes)
            {
                e.EntityView.CheckBusinessError(BusinessErrorKindsCore.ErrorUtils.BreederDeletionCancel, "Core.Breeding.Utils.BreederDeletions.ResultUtilBreederDeletionForm.BreederDeletionCancel");
                cancel = true;
            }

            #endregion

            #region Supprime la femelle

            if (!cancel)
            {
                // The deletion sends the farm id, a one-element list holding this sow's id, and
                // the DeleteGenealogy choice.
                var result = ServiceProviderHelper<IBreederService>.Instance.DeleteBreeders(e.EntityView.CurrentNavigationContext.FarmId.Value, new [] { e.EntityView.CurrentItem.Id }.ToList(), e.EntityView.DeleteGenealogy);
                e.EntityView.CheckBusinessResult(result);
                // CheckBusinessResult reports the outcome, and IsSuccess decides whether to
                // reload. On success, LoadOneSow is called for the current production unit with
                // false.
                if (result.IsSuccess)
                {
                    e.EntityView.LoadOneSow(e.EntityView.CurrentNavigationContext.ProductionUnitId.Value, false);
                }
            }

            #endregion            
        }

        #endregion

        #region Parity Navigation Commands

        /// <summary>
        /// Gets the command to navigate to the last parity.
        /// </summary>
        [DependOn("CurrentItem.CurrentParity")]
        public ViewCommand LastParityCommand
        {
            get { return GetValue(LastParityCommandProperty); }
        }

        /// <summary>
        /// Invoked ahead of <see cref="P:InputSowSheetModule.LastParityCommandProperty" /> is executed.
        /// </summary>
        /// <param name="sender">The source object.</param>
        /// <param name="e">The <see cref="T:Lanlavik.Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs`1" /> instance containing the event data.</param>
        static void LastParityCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<InputSowSheetModule> e)
        {
            // Enabled while CurrentParity is below the smaller of LastParity and the
            // CyclesMaxNumber preference. A null maximum becomes 0, which disables the command.
            // Example: LastParity 6, maximum 10, current 3 gives min 6, and 3 < 6, so it is
            // enabled.
            e.CanExecute =
                e.EntityView.CurrentItem != null
                && e.EntityView.CurrentItem.CurrentParity < Math.Min(e.EntityView.CurrentItem.LastParity, BreedingPreferenceContext.DefaultContext.PreferenceLimit.CyclesMaxNumber.GetValueOrDefault());
        }

        /// <summary>
        /// Occurs when <see cref="P:InputSowSheetModule.LastParityCommandProperty" /> is executed.
        /// </summary>
        /// <param name="sender">The source object.</param>
        /// <param name="e">The <see cref="T:Lanlavik.Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs`1" /> instance containing the event data.</param>
        static void LastParityCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputSowSheetModule> e)
        {
            // The same condition is checked again before saving. Because && short-circuits, the
            // save runs only when the condition holds, and parity changes only when
            // SaveExecutedDefault returns true.
            if (e.EntityView.CurrentItem != null
                && e.EntityView.CurrentItem.CurrentParity < Math.Min(e.EntityView.CurrentItem.LastParity, BreedingPreferenceContext.DefaultContext.PreferenceLimit.CyclesMaxNumber.GetValueOrDefault())
                && e.EntityView.Manager.SaveExecutedDefault(e.EntityView))
            {
                // The jump goes straight to LastParity. In the example above, that moves from
                // parity 3 to 6.
                e.EntityView.CurrentItem.CurrentParity = e.EntityView.CurrentItem.LastParity;
            }
        }

        /// <summary>
        /// Gets the command to navigate to the next parity.
        /// </summary>
        [DependOn("CurrentItem.CurrentParity")]
        public ViewCommand NextParityCommand
        {
            get { return GetValue(NextParityCommandProperty); }
        }

        /// <summary>
        /// Invoked ahead of <see cref="P:InputSowSheetModule.NextParityCommandProperty" /> is executed.
        /// </summary>
        /// <param name="sender">The source object.</param>
        /// <param name="e">The <see cref="T:Lanlavik.Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs`1" /> instance containing the event data.</param>
        static void NextParityCommandProperty_CanExecute(
            object sender,
            ViewCommandCanExecuteEventArgs<InputSowSheetModule> e)
        {
            // Same limit as the last-parity command. Next is disabled once CurrentParity reaches
            // min(LastParity, CyclesMaxNumber).
            e.CanExecute =
                e.EntityView.CurrentItem != null
                && e.EntityView.CurrentItem.CurrentParity < Math.Min(e.EntityView.CurrentItem.LastParity, BreedingPreferenceContext.DefaultContext.PreferenceLimit.CyclesMaxNumber.GetValueOrDefault());
        }

        /// <summary>
        /// Occurs when <see cref="P:InputSowSheetModule.NextParityCommandProperty" /> is executed.
        /// </summary>
        /// <param name="sender">The source object.</param>
        /// <param name="e">The <see cref="T:Lanlavik.Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs`1" /> instance containing the event data.</param>
        static void NextParityCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputSowSheetModule> e)
        {
            if (e.EntityView.CurrentItem != null)
            {
                // The parity is read once into a local, which is used for both the limit check and
                // the increment.
                var currentParity = e.EntityView.CurrentItem.CurrentParity;

                if (
                    currentParity < Math.Min(e.EntityView.CurrentItem.LastParity, BreedingPreferenceContext.DefaultContext.PreferenceLimit.CyclesMaxNumber.GetValueOrDefault())
                    && e.EntityView.Manager.SaveExecutedDefault(e.EntityView))
                {
                    // The parity moves by one step after a successful save. Example: 3 becomes 4
                    // when the limit is 6.
                    e.EntityView.CurrentItem.CurrentParity = currentParity + 1;
                }
            }
        }

        /// <summary>
        /// Gets the command to navigate to the first parity.
        /// </summary>
        [DependOn("CurrentItem.CurrentParity")]
        public ViewCommand FirstParityCommand
        {
            get { return GetValue(FirstParityCommandProperty); }
        }

        /// <summary>
        /// Invoked ahead of <see cref="P:InputSowSheetModule.FirstParityCommandProperty" /> is executed.
        /// </summary>
        /// <param name="sender">The source object.</param>
        /// <param name="e">The <see cref="T:Lanlavik.Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs`1" /> instance containing the event data.</param>
        static void FirstParityCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<InputSowSheetModule> e)
        {
            // Enabled only when a sow is loaded and its CurrentParity is above FirstParity. On the
            // first parity, this command is therefore disabled.
            e.CanExecute =
                e.EntityView.CurrentItem != null
                && (e.EntityView.CurrentItem.CurrentParity > e.EntityView.CurrentItem.FirstParity);
        }

        /// <summary>
        /// Occurs when <see cref="P:InputSowSheetModule.FirstParityCommandProperty" /> is executed.
        /// </summary>
        /// <param name="sender">The source object.</param>
        /// <param name="e">The <see cref="T:Lanlavik.Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs`1" /> instance containing the event data.</param>
        static void FirstParityCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputSowSheetModule> e)
        {
            // The condition is checked again, and the save must succeed before CurrentParity is
            // set back to FirstParity. A failed save leaves the parity unchanged.
            if (e.EntityView.CurrentItem != null
                && (e.EntityView.CurrentItem.CurrentParity > e.EntityView.CurrentItem.FirstParity)
                && e.EntityView.Manager.SaveExecutedDefault(e.EntityView))
            {
                e.EntityView.CurrentItem.CurrentParity = e.EntityView.CurrentItem.FirstParity;
            }
        }

        /// <summary>
        /// Gets the command to navigate to the previous parity.
        /// </summary>
        [DependOn("CurrentItem.CurrentParity")]
        public ViewCommand PreviousParityCommand
        {
            get { return GetValue(PreviousParityCommandProperty); }
        }

        /// <summary>
        /// Invoked ahead of <see cref="P:InputSowSheetModule.PreviousParityCommandProperty" /> is executed.
        /// </summary>
        /// <param name="sender">The source object.</param>
        /// <param name="e">The <see cref="T:Lanlavik.Windows.Data.PropertyDescription.ViewCommandExecutedEventArgs`1" /> instance containing the event data.</param>
        static void PreviousParityCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<InputSowSheetModule> e)
        {
            // Uses the same rule as the first-parity command: a sow is loaded and CurrentParity is
            // above FirstParity.
            e.CanExecute =
                e.EntityView.CurrentItem != null
                && (e.EntityView.CurrentItem.CurrentParity > e.EntityView.CurrentItem.FirstParity);
        }
        #endregion       
    }
}
