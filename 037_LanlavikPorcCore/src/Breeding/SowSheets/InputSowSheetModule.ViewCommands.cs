/*
 * Handles the sow sheet module's view commands: stepping back a parity, refreshing, opening the
 * date calculator, the additional-number and tattooing dialogs, adding breeding events, switching
 * to a parity tab and previewing the career sheet. The static handlers get the module through
 * e.EntityView, and the instance handlers use its members directly. Several actions first call
 * Manager.SaveExecutedDefault and go on only when it returns true, then reload the sow through
 * LoadSow by Id. The tattooing properties and the tattooing command each look up the farrowing
 * event of the current parity in the loaded entity's BreedingEvents.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding.SowSheets.Filters;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Utils.AdditionalNoChanges;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Porc.Core.Common.Tools.DateCalculators;
using Lanlavik.Porc.Core.Genetic.Inputs.Tattooings;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;

namespace Lanlavik.Porc.Core.Breeding.SowSheets
{
    public partial class InputSowSheetModule :
        POInputItemModule<UISowSheet,
        InputSowSheet.UISowSheetView,
        SowSheetModuleManager>
    {
        #region ViewCommands

        #region PreviousParityCommand

        /// <summary>
        /// Steps the displayed parity back by one, but only above FirstParity: with current 3 and
        /// first 1 it becomes 2, and at 1 nothing happens.
        /// </summary>
        private static void PreviousParityCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputSowSheetModule> e)
        {
            if (e.EntityView.CurrentItem != null)
            {
                int currentParity = e.EntityView.CurrentItem.CurrentParity;
                if (currentParity > e.EntityView.CurrentItem.FirstParity)
                {
                    // The parity changes only after the save step returns true, so a refused save
                    // leaves the sheet on the same parity.
                    if (e.EntityView.Manager.SaveExecutedDefault(e.EntityView))
                    {
                        e.EntityView.CurrentItem.CurrentParity = currentParity - 1;
                    }
                }
            }            
        }

        #endregion PreviousParityCommand

        #region AdditionalNoChangeCommand

        /// <summary>
        /// Returns the command stored under AdditionalNoChangeCommandProperty; the other command
        /// properties here use the same GetValue pattern.
        /// </summary>
        public ViewCommand AdditionalNoChangeCommand
        {
            get
            {
                return GetValue<ViewCommand>(AdditionalNoChangeCommandProperty);
            }
        }

        /// <summary>
        /// The dialog is prefilled with the register number of the current production-unit identity
        /// and the production unit of the navigation context; there is no save step first.
        /// </summary>
        private static void AdditionalNoChangeCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputSowSheetModule> e)
        {
            UIAdditionalNoChange uiAdditionalNoChange = new UIAdditionalNoChange
            {
                RegisterNo = e.EntityView.CurrentItem.CurrentPUIdentity.UpdatingEntity.RegisterNo,
                ProductionUnitId = e.EntityView.CurrentNavigationContext.ProductionUnitId.Value
            };

            // The sow is reloaded only when the dialog returns Yes, so that the changed number
            // shows on the sheet.
            if (UtilAdditionalNoChangeFormProxy.Instance.ShowDialog(uiAdditionalNoChange) == DialogResult.Yes)
            {
                e.EntityView.LoadSow(e.EntityView.CurrentItem.Id);
            }
        }

        #endregion AdditionalNoChangeCommand

        #region RefreshCommand

        public ViewCommand RefreshCommand
        {
            get
            {
                return GetValue<ViewCommand>(RefreshCommandProperty);
            }
        }

        /// <summary>
        /// Reloads the current sow by its Id, but only after the save step succeeds.
        /// </summary>
        private static void RefreshCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputSowSheetModule> e)
        {
            if (e.EntityView.Manager.SaveExecutedDefault(e.EntityView))
            {
                e.EntityView.LoadSow(e.EntityView.CurrentItem.Id);
            }
        }

        #endregion RefreshCommand

        #region DateCalculatorCommand

        public ViewCommand DateCalculatorCommand
        {
            get
            {
                return GetValue<ViewCommand>(DateCalculatorCommandProperty);
            }
        }

        private static void DateCalculatorCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputSowSheetModule> e)
        {
            // Pushes any pending edit from the focused control into its binding source before the
            // events are read; if that returns false, no dialog opens.
            if (BindingHelper.UpdateSourceFromFocusedElement())
            {
                DateCalculatorParam param = new DateCalculatorParam();

                // Without any events the dialog gets an empty DateCalculatorParam, but with events
                // and no qualifying one it gets null instead; these are two distinct inputs.
                if (e.EntityView.CurrentItem.UpdatingEntity.BreedingEvents.Any())
                {
                    int lastParity = e.EntityView.CurrentItem.LastParity;
                    // Among the last parity's events, takes the latest dated mating, farrowing or
                    // SowRemoving management event, with Kind breaking date ties; e.g. a mating on
                    // one date and a farrowing on a later date in parity 4 yields the farrowing.
                    SowSheetBreedingEvent evt = e.EntityView.CurrentItem.UpdatingEntity.BreedingEvents
                                                    .Where(item => item.Parity == lastParity)
                                                    .OrderByDescending(item => item.EventDate)
                                                    .ThenBy(item => item.Kind)
                                                    .Where(
                                                        item =>
                                                        item.EventDate.HasValue &&
                                                        (item.Kind == BreedingEventKind.Mating ||
                                                         item.Kind == BreedingEventKind.Farrowing ||
                                                         (item.Kind == BreedingEventKind.Managment &&
                                                          item.Nature == BreedingEventNature.SowRemoving)))
                                                    .FirstOrDefault();
                    if (evt == null)
                    {
                        param = null;
                    }
                    else
                    {
                        param.EventKind = evt.Kind;
                        param.EventDate = evt.EventDate;
                    }
                }

                DateCalculatorFormProxy.Instance.ShowDialog(false, param);
            }
        }

        #endregion DateCalculatorCommand

        #region RefreshCommand

        /// <summary>
        /// Does the same save-then-reload as the refresh command, but as a handler for the
        /// manager's refresh event, using the module's own members.
        /// </summary>
        private void Manager_RefreshExecuted(object sender, ExecutedEventArgs e)
        {
            if (Manager.SaveExecutedDefault(this))
            {
                LoadSow(CurrentItem.Id);
            }
        }

        #endregion RefreshCommand

        #region AddBreedingEventCommand

        /// <summary>
        /// Starts the parameter with an empty list, a blank logical event and OnAddNewBreedingEvent
        /// as the save handler, so the dialog has usable defaults.
        /// </summary>
        private void AddBreedingEvent(List<SowSheetBreedingEvent> breedingEvents)
        {
            SowSheetSelectNewEventParameter param = new SowSheetSelectNewEventParameter
            {
                ProductionUnitId = CurrentNavigationContext.ProductionUnitId.Value,
                PossibleEvents = new List<SowSheetNewEvent>(),
                LogicalEvent = new SowSheetNewEvent(),
                SaveHandler = OnAddNewBreedingEvent
            };

            BusinessResult<List<SowSheetNewEvent>> posibleEventsResult = SowSheetRule.LoadPossibleEvents(
                breedingEvents,
                CurrentNavigationContext.ProductionUnitId.Value,
                PreferenceInputProductionUnit,
                PreferenceLimit);

            // If the possible events fail to load, no dialog is shown and the failure is not
            // reported here.
            if (posibleEventsResult.IsSuccess)
            {
                param.PossibleEvents = posibleEventsResult.Value;

                BusinessResult<SowSheetNewEvent> logicalEventResult = SowSheetRule.LoadLogicalEvent(
                    breedingEvents,
                    PreferenceInputProductionUnit,
                    PreferenceLimit);
                // The suggested logical event replaces the blank one only when it loads
                // successfully and is not null.
                if (logicalEventResult.IsSuccess && logicalEventResult.Value != null)
                {
                    param.LogicalEvent = logicalEventResult.Value;
                }

                InputSowSheetSelectNewEventFormProxy.Instance.ShowDialog(false, param);
            }
        }

        /// <summary>
        /// Called back by the select-event dialog through SaveHandler; a null event adds nothing
        /// and still returns the new BusinessResult.
        /// </summary>
        private BusinessResult OnAddNewBreedingEvent(SowSheetNewEvent newEvent)
        {
            BusinessResult result = new BusinessResult();
            if (newEvent != null)
            {
                //On ajoute l'entité
                CurrentItem.AddEvent(newEvent);

                //On Focus sur la date
                System.Windows.Threading.Dispatcher.CurrentDispatcher.InvokeAsync(OnFocusOnEventDate, System.Windows.Threading.DispatcherPriority.Loaded);
            }
            // The focus call is queued at Loaded priority, which the dispatcher runs after
            // higher-priority work such as rendering.
            return result;
        }

        #endregion AddBreedingEventCommand

        #region ShowParityEventsCommand

        public ViewCommand ShowParityEventsCommand
        {
            get
            {
                return GetValue<ViewCommand>(ShowParityEventsCommandProperty);
            }
        }

        /// <summary>
        /// Parameter must be a boxed int, or the cast throws; with null nothing changes.
        /// </summary>
        private static void ShowParityEventsCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputSowSheetModule> e)
        {
            if (e.Parameter != null)
            {
                e.EntityView.CurrentItem.CurrentParity = (int)e.Parameter;
                // The parity is set before the tab switch, so the parity tab opens on the chosen
                // parity.
                e.EntityView.CurrentTabItem = InputSowSheetModule.SowSheetTabParity;
            }
        }

        #endregion ShowParityEventsCommand

        #region ShowSowCareerSheetPreview

        public ViewCommand ShowSowCareerSheetPreviewCommand
        {
            get
            {
                return GetValue<ViewCommand>(ShowSowCareerSheetPreviewCommandProperty);
            }
        }

        private static void ShowSowCareerSheetPreviewCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputSowSheetModule> e)
        {
            const ReportFunctionalityId reportFunctionalityId = ReportFunctionalityId.SowCareerSheet;

            //On teste le save (qui peut être annulé dans le cas d'un suivi individuel)
            if (e.EntityView.CurrentItem != null && e.EntityView.Manager.SaveExecutedDefault(e.EntityView))
            {
                // The preview is built for a list holding only the current sow's Id, and its
                // result goes through CheckBusinessResult.
                e.EntityView.CheckBusinessResult(Lanlavik.Porc.Core.Breeding.Reports.BreedingReportManager.ShowPreview(reportFunctionalityId, new List<Guid> { e.EntityView.CurrentItem.Id }));
            }
        }

        #endregion ShowSowCareerSheetPreview

        #region TattooingCommand

        public ViewCommand TattooingCommand
        {
            get
            {
                return GetValue<ViewCommand>(TattooingCommandProperty);
            }
        }

        /// <summary>
        /// Uses the first farrowing event of the current parity; without one, nothing happens, not
        /// even a save.
        /// </summary>
        private static void TattooingCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputSowSheetModule> e)
        {
            SowSheetBreedingEvent evt = (e.EntityView.CurrentItem)
                                                                .UpdatingEntity.BreedingEvents
                                                                .FirstOrDefault(item =>
                                                                item.Parity == e.EntityView.CurrentItem.CurrentParity &&
                                                                item.Kind == BreedingEventKind.Farrowing);

            if (evt != null && e.EntityView.Manager.SaveExecutedDefault(e.EntityView))
            {
                // Any tattooing form that is already showing is closed before a new one is opened
                // for this event, with the module as object provider.
                if (InputTattooingFarrowingFormProxy.Instance.HasInstance())
                {
                    InputTattooingFarrowingForm inputTattooingFarrowingForm =  InputTattooingFarrowingFormProxy.Instance.GetInstance() as InputTattooingFarrowingForm;
                    if (inputTattooingFarrowingForm != null && Lanlavik.Windows.Host.UIManager.Instance.IsShowing(inputTattooingFarrowingForm))
                    {
                        inputTattooingFarrowingForm.Close();
                    }
                }
                InputTattooingFarrowingFormProxy.Instance.ShowDialog(
                    new InputTattooingFarrowingFormParameter
                    {
                        BreedingEventId = evt.Id,
                        ObjectProvider = e.EntityView
                    });
                // The sow is reloaded once ShowDialog returns, so tattooing changes appear on the
                // sheet.
                e.EntityView.LoadSow(e.EntityView.CurrentItem.Id);
            }
        }

        /// <summary>
        /// Sums the male, female and stillborn tattooing numbers of the current parity's farrowing,
        /// e.g. 6 + 5 + 1 = 12; the result is 0 when there is no such event or it is not a
        /// SowSheetBreedingFarrowing, so it is never null.
        /// </summary>
        public int? TattooingNumber
        {
            get
            {
                int count = 0;
                SowSheetBreedingFarrowing evt = CurrentItem.UpdatingEntity.BreedingEvents
                                                                .FirstOrDefault(item =>
                                                                item.Parity == CurrentItem.CurrentParity &&
                                                                item.Kind == BreedingEventKind.Farrowing) as SowSheetBreedingFarrowing;
                if (evt != null)
                {
                    count = evt.MalesTattooingNumber + evt.FemalesTattooingNumber + evt.StillbornsTattooingNumber;
                }

                return count;
            }
        }

        /// <summary>
        /// Returns null without a farrowing event; otherwise the MN resource gets females, males
        /// and stillborns when stillborns are above zero, or else the plain resource gets females
        /// and males, in that order.
        /// </summary>
        public string TattooingNumberToolTip
        {
            get
            {
                SowSheetBreedingFarrowing evt = CurrentItem.UpdatingEntity.BreedingEvents
                                                                .FirstOrDefault(item =>
                                                                item.Parity == CurrentItem.CurrentParity &&
                                                                item.Kind == BreedingEventKind.Farrowing) as SowSheetBreedingFarrowing;
                if (evt == null)
                {
                    return null;
                }
                if (evt.StillbornsTattooingNumber > 0)
                {
                    return ApplicationResources.Instance.GetString("Core.Breeding.SowSheets.SowSheetBreedingFarrowingControl.TattooingNumberLabelMN", evt.FemalesTattooingNumber, evt.MalesTattooingNumber, evt.StillbornsTattooingNumber);
                }
                else
                {
                    return ApplicationResources.Instance.GetString("Core.Breeding.SowSheets.SowSheetBreedingFarrowingControl.TattooingNumberLabel", evt.FemalesTattooingNumber, evt.MalesTattooingNumber);
                }
                
            }
        }

        #endregion TattooingCommand

        #region ShowSowCareerSheetPreviewCommand

        public FilterSowSheetModule FilterModule
        {
            get
            {
                // Resolves the filter module through InstanceFor on every get, keyed by
                // FilterSowSheetModule.Description.
                return InstanceFor<FilterSowSheetModule>(FilterSowSheetModule.Description);
            }
        }

        /// <summary>
        /// Loads the sow chosen in the filter by the Id it passes, not the current item.
        /// </summary>
        private void FilterModule_SelectedSowChanged(object sender, Guid sowId)
        {
            // The wait status is shown before the save, so it already covers the save and the load
            // that follows.
            Wait.ShowWaitStatus();
            if (Manager.SaveExecutedDefault(this))
            {
                LoadSow(sowId);
            }
        }

        #endregion ShowSowCareerSheetPreviewCommand
        
        #endregion ViewCommands
    }
}
