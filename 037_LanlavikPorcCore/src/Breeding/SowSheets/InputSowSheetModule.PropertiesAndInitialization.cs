/*
 * Sets up the state and wiring of the sow-sheet input module: tab index constants, static view
 * value, context and command properties, and the handlers attached to them. The static constructor
 * hooks the type-wide property events once, the instance constructor subscribes to the module
 * manager's refresh, save and preview events, and OnInitialized subscribes to the added-item
 * notifiers and connects the view manager. A change to CurrentTabItem flows from its static
 * Changed handler to the owning instance, which raises TabItemChanged. The id of the displayed sow
 * is written into the view manager's value dictionary under "LastSowDisplayed", and read back to
 * clear the filter and reload that sow.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using Lanlavik.ComponentModel;
using Lanlavik.Data.FormatState;
using Lanlavik.Porc.Core.Breeding.Boars;
using Lanlavik.Porc.Core.Breeding.Inputs.Entries;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Health.Preferences;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Porc.Core.Health.Lists;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Convert = System.Convert;
using Key = System.Windows.Input.Key;
using Screen = System.Windows.Forms.Screen;
using System.Runtime.InteropServices;

namespace Lanlavik.Porc.Core.Breeding.SowSheets
{
    public partial class InputSowSheetModule : POInputItemModule<UISowSheet, UISowSheetView, SowSheetModuleManager>
    {

        #region TabItems
        /// <summary> Constants for the tab items (identity, parities, health treatments, results) </summary>
        public static readonly int SowSheetTabIdentity = 0;
        /// <summary>
        /// These indexes are the values held by CurrentTabItem and are compared against it when
        /// deciding whether to refocus the parity number or to route a delete to health treatments.
        /// </summary>
        public static readonly int SowSheetTabParity = 1;
        public static readonly int SowSheetTabHealth = 2;
        public static readonly int SowSheetTabResults = 3;
        #endregion

        #region Properties

        #region CurrentTabItem
        /// <summary>
        /// The default passed here is SowSheetTabParity (1), so a module whose tab has not been set
        /// reports the parity tab.
        /// </summary>
        public static readonly ViewValueProperty<InputSowSheetModule, int> CurrentTabItemProperty
            = new ViewValueProperty<InputSowSheetModule, int>("CurrentTabItem", SowSheetTabParity);

        /// <summary>
        /// Static because it is attached once in the static constructor; e.EntityView is the module
        /// instance whose value changed, so the call reaches the right instance.
        /// </summary>
        static void CurrentTabItemProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<UISowSheet>, InputSowSheetModule, int> e)
        {
            e.EntityView.OnTabItemChanged(e.CurrentValue);
        }

        /// <summary>
        /// Raises TabItemChanged carrying the new tab index, e.g. switching to health sends
        /// CurrentTab = 2; nothing happens when no one is subscribed.
        /// </summary>
        void OnTabItemChanged(int currentTab)
        {
            var handler = TabItemChanged;
            if (handler != null)
                TabItemChanged(this, new SowSheetTabItemEventArgs { CurrentTab = currentTab });
        }


        public event EventHandler<SowSheetTabItemEventArgs> TabItemChanged;
        #endregion

        #region BreedingPreferenceContext
        /// <summary>
        /// Private context holder for breeding preferences; its Changed event is wired to
        /// BreedingPreferenceContextProperty_Changed in the static constructor.
        /// </summary>
        static readonly UIContextValueProperty<ItemOfEntity<UISowSheet>, InputSowSheetModule, BreedingPreferenceContext> _breedingPreferenceContextProperty
            = new UIContextValueProperty<ItemOfEntity<UISowSheet>, InputSowSheetModule, BreedingPreferenceContext>("BreedingPreferenceContext");

        private static readonly State _isChangingContext = new State("IsChangingContext");

        /// <summary>
        /// Boolean flag whose Changed event is subscribed per instance in OnInitialized and
        /// triggers a reload of the current sow.
        /// </summary>
        public static readonly ViewValueProperty<InputSowSheetModule, bool> BreedingPreferenceContextChangedProperty = new ViewValueProperty<InputSowSheetModule, bool>("BreedingPreferenceContextChanged");

        /// <summary>
        /// Ignores the new value, so flipping the flag either way reloads the sow currently shown,
        /// using CurrentEntity.Id.
        /// </summary>
        private void BreedingPreferenceContextChangedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ItemOfEntity<UISowSheet>, InputSowSheetModule, bool> e)
        {
            LoadSow(CurrentEntity.Id);
        }


        #endregion

        #region AddBreedingEventCommand
        /// <summary>
        /// Its CanExecute state is refreshed each time the current breeding event changes, through
        /// BreedingEventsProperty_CurrentItemChange.
        /// </summary>
        public static readonly ViewCommandProperty<InputSowSheetModule> AddBreedingEventCommandProperty
             = new ViewCommandProperty<InputSowSheetModule>("AddBreedingEventCommand", AddBreedingEventCommandProperty_Execute, AddBreedingEventCommandProperty_CanExecute);
        #endregion

        #region DeleteBreedingEventCommand
        public static readonly ViewCommandProperty<InputSowSheetModule> DeleteBreedingEventCommandProperty
             = new ViewCommandProperty<InputSowSheetModule>("DeleteBreedingEventCommand", DeleteBreedingEventCommandProperty_Execute, DeleteBreedingEventCommandProperty_CanExecute);
        #endregion

        #region DeleteParityCommand
        public static readonly ViewCommandProperty<InputSowSheetModule> DeleteParityCommandProperty
             = new ViewCommandProperty<InputSowSheetModule>("DeleteParityCommand", DeleteParityCommandProperty_Execute, DeleteParityCommandProperty_CanExecute);
        #endregion

        #region DeleteGenealogy
        public static readonly ViewValueProperty<InputSowSheetModule, bool> DeleteGenealogyProperty
            = new ViewValueProperty<InputSowSheetModule, bool>("DeleteGenealogy");
        #endregion

        #region DeleteBreederCommand
        /// <summary>
        /// Built without a CanExecute delegate, unlike the parity and breeding-event commands.
        /// </summary>
        public static readonly ViewCommandProperty<InputSowSheetModule> DeleteBreederCommandProperty
             = new ViewCommandProperty<InputSowSheetModule>("DeleteBreederCommand", DeleteBreederCommandProperty_Execute);
        #endregion

        #region LastParityCommand
        /// <summary>
        /// The four parity navigation commands each pair an Execute with a CanExecute, so the view
        /// can enable or disable them per parity position.
        /// </summary>
        public static readonly ViewCommandProperty<InputSowSheetModule> LastParityCommandProperty
             = new ViewCommandProperty<InputSowSheetModule>("LastParityCommand", LastParityCommandProperty_Execute, LastParityCommandProperty_CanExecute);
        #endregion

        #region NextParityCommand
        public static readonly ViewCommandProperty<InputSowSheetModule> NextParityCommandProperty
             = new ViewCommandProperty<InputSowSheetModule>("NextParityCommand", NextParityCommandProperty_Execute, NextParityCommandProperty_CanExecute);
        #endregion

        #region FirstParityCommand
        public static readonly ViewCommandProperty<InputSowSheetModule> FirstParityCommandProperty
             = new ViewCommandProperty<InputSowSheetModule>("FirstParityCommand", FirstParityCommandProperty_Execute, FirstParityCommandProperty_CanExecute);
        #endregion

        #region PreviousParityCommand
        public static readonly ViewCommandProperty<InputSowSheetModule> PreviousParityCommandProperty
             = new ViewCommandProperty<InputSowSheetModule>("PreviousParityCommand", PreviousParityCommandProperty_Execute, PreviousParityCommandProperty_CanExecute);
        #endregion

        #region AdditionalNoChangeCommand
        public static readonly ViewCommandProperty<InputSowSheetModule> AdditionalNoChangeCommandProperty
            = new ViewCommandProperty<InputSowSheetModule>("AdditionalNoChangeCommand",AdditionalNoChangeCommandProperty_Execute);
        #endregion

        #region RefreshCommand
        public static readonly ViewCommandProperty<InputSowSheetModule> RefreshCommandProperty
            = new ViewCommandProperty<InputSowSheetModule>("RefreshCommand", RefreshCommandProperty_Execute); 
        #endregion

        #region DateCalculatorCommand
        public static readonly ViewCommandProperty<InputSowSheetModule>
              DateCalculatorCommandProperty
                  = new ViewCommandProperty<InputSowSheetModule>("DateCalculatorCommand",
                                                                  DateCalculatorCommandProperty_Execute);
        #endregion

        #region ShowParityEventsCommand
        public static readonly ViewCommandProperty<InputSowSheetModule> ShowParityEventsCommandProperty =
            new ViewCommandProperty<InputSowSheetModule>("ShowParityEventsCommand", ShowParityEventsCommandProperty_Execute);
        #endregion

        #region ShowSowCareerSheetPreviewCommand
        public static readonly ViewCommandProperty<InputSowSheetModule> ShowSowCareerSheetPreviewCommandProperty =
            new ViewCommandProperty<InputSowSheetModule>("ShowSowCareerSheetPreviewCommand", ShowSowCareerSheetPreviewCommandProperty_Execute);
        #endregion

        #region TattooingCommand
        /// <summary>
        /// ExtendedKeyGesture binds this command to the F4 key in addition to any button bound to
        /// it.
        /// </summary>
        public static readonly ViewCommandProperty<InputSowSheetModule>
            TattooingCommandProperty = new ViewCommandProperty<InputSowSheetModule>("TattooingCommand", TattooingCommandProperty_Execute,new ExtendedKeyGesture(Key.F4));
        #endregion

        #region HealthTabItem

        #region CurrentTabHealthItem
        /// <summary>
        /// Index of the selected sub-tab inside the health tab, starting at 0; its Changing event
        /// is hooked in the static constructor.
        /// </summary>
        public static readonly ViewValueProperty<InputSowSheetModule, int> CurrentTabHealthItemProperty
            = new ViewValueProperty<InputSowSheetModule, int>("CurrentTabHealthItem", 0);
        #endregion

        #region HealthPreferenceContext
        static readonly UIContextValueProperty<ItemOfEntity<UISowSheet>, InputSowSheetModule, PreferenceHealthContext> _healthPreferenceContextProperty
             = new UIContextValueProperty<ItemOfEntity<UISowSheet>, InputSowSheetModule, PreferenceHealthContext>("HealthPreferenceContext");

        /// <summary>
        /// Boolean counterpart of BreedingPreferenceContextChangedProperty for the health
        /// preference context.
        /// </summary>
        public static readonly ViewValueProperty<InputSowSheetModule, bool> HealthPreferenceContextChangedProperty = new ViewValueProperty<InputSowSheetModule, bool>("HealthPreferenceContextChanged");

        #endregion

        #region AddHealthTreatmentCommand
        public static readonly ViewCommandProperty<InputSowSheetModule> AddHealthTreatmentCommandProperty
             = new ViewCommandProperty<InputSowSheetModule>("AddHealthTreatmentCommand", AddHealthTreatmentCommandProperty_Execute);
        #endregion

        #region DeleteHealthTreatmentCommand
        /// <summary>
        /// Also run indirectly when the manager's generic Delete command is previewed while the
        /// health tab is selected.
        /// </summary>
        public static readonly ViewCommandProperty<InputSowSheetModule> DeleteHealthTreatmentCommandProperty
             = new ViewCommandProperty<InputSowSheetModule>("DeleteHealthTreatmentCommand", DeleteHealthTreatmentCommandProperty_Execute);
        #endregion
        #endregion
        #endregion

        /// <summary>
        /// The property objects are static, so their events are attached here exactly once for the
        /// type rather than once per module instance.
        /// </summary>
        static InputSowSheetModule()
        {
            _breedingPreferenceContextProperty.Changed += BreedingPreferenceContextProperty_Changed;
            _healthPreferenceContextProperty.Changed += HealthPreferenceContextProperty_Changed;
            // CurrentTabItem gets both a Changing handler, run before the value is committed, and
            // a Changed handler that raises TabItemChanged.
            CurrentTabItemProperty.Changing += CurrentTabItemProperty_Changing;
            CurrentTabItemProperty.Changed += CurrentTabItemProperty_Changed;
            CurrentTabHealthItemProperty.Changing += CurrentTabHealthItemProperty_Changing;
        }

        public override void OnInitialized()
        {
            // The base initialization runs first, before any notifier lookups or view manager
            // assignments below.
            base.OnInitialized();
            // Each InstanceFor call resolves the notifier registered under the given description
            // and attaches the matching handler, so this module reacts when an item of that kind
            // is added.
            InstanceFor<UINotifier<UINotifierAddedEventArgs<Breed>>>(UINotifierDescriptions.BreedAddedUINotifierDescription).Notified += AddBreed_Notified;
            InstanceFor<UINotifier<UINotifierAddedEventArgs<Third>>>(UINotifierDescriptions.ThirdAddedUINotifierDescription).Notified += AddThird_Notified;
            InstanceFor<UINotifier<UINotifierAddedEventArgs<CoveringType>>>(UINotifierDescriptions.CoveringTypeAddedUINotifierDescription).Notified += AddCoveringType_Notified;
            InstanceFor<UINotifier<UINotifierAddedEventArgs<BoarAI>>>(UINotifierDescriptions.BoarAIAddedUINotifierDescription).Notified += AddBoarAI_Notified;
            InstanceFor<UINotifier<UINotifierAddedEventArgs<BreedingEntry>>>(UINotifierDescriptions.BreederAddedUINotifierDescription).Notified += AddBreeder_Notified;
            InstanceFor<UINotifier<UINotifierAddedEventArgs<CullingCause>>>(UINotifierDescriptions.CullingCauseAddedUINotifierDescription).Notified += AddCullingCause_Notified;
            InstanceFor<UINotifier<UINotifierAddedEventArgs<PigletMortality>>>(UINotifierDescriptions.PigletMortalityAddedUINotifierDescription).Notified += AddPigletMortality_Notified;
            InstanceFor<UINotifier<UINotifierAddedEventArgs<Remark>>>(UINotifierDescriptions.RemarkAddedUINotifierDescription).Notified += AddRemark_Notified;
            InstanceFor<UINotifier<EventArgs>>(UINotifierDescriptions.BatchChangedNotifierDescription).Notified += BatchChanged_Notified;
            InstanceFor<UINotifier<UINotifierAddedEventArgs<HealthReason>>>(UINotifierDescriptions.HealthReasonAddedUINotifierDescription).Notified +=
                AddHealthReason_Notified;
            InstanceFor<UINotifier<UINotifierAddedEventArgs<VeterinaryProduct>>>(UINotifierDescriptions.VeterinaryProductAddedUINotifierDescription).Notified +=
                AddVeterinaryProduct_Notified;
            // Although the property is static, this instance method is attached per module, so
            // each initialized module reloads its own sow when the flag changes.
            BreedingPreferenceContextChangedProperty.Changed += BreedingPreferenceContextChangedProperty_Changed;

            // The view manager calls GetViewValues to collect values to persist and SetViewValues
            // to hand them back; both are routed to the dictionary methods at the end of this
            // class.
            this.ViewManager.GetViewValues = this.SendDataToView;
            this.ViewManager.SetViewValues = this.ReadDataFromView;
            // Lets the module adjust the saved layout before the view manager applies it.
            this.ViewManager.BeforeApplyFormatState = BeforeApplyFormatState;
            this.FilterModule.SelectedSowChanged += FilterModule_SelectedSowChanged;

            // Static view property, so this instance handler runs for parity changes on the sow
            // sheet view type.
            UISowSheetView.CurrentParityProperty.Changed += CurrentParityProperty_Changed;
        }

        /// <summary>
        /// Moves focus to the parity number only while the parity tab is selected; on other tabs a
        /// parity change leaves focus alone.
        /// </summary>
        private void CurrentParityProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<UISowSheet, UISowSheetView, int> e)
        {
            if (CurrentTabItem == InputSowSheetModule.SowSheetTabParity)
            {
                OnFocusOnParityNumber();
            }
        }

        /// <summary>
        /// Looks up the state of the control named "xFilteredSowsDisplayDataControl"; if it is
        /// missing, FirstOrDefault gives null, and if it is another type the as cast gives null,
        /// and in both cases nothing is changed. Otherwise the filter is marked collapsed, and the
        /// same formatState object is returned with that entry modified.
        /// </summary>
        private MainFormatState BeforeApplyFormatState(MainFormatState formatState)
        {
            DisplayDataControlFormatState res;
            res = (formatState.FormatStates.FirstOrDefault(item => item.Name == "xFilteredSowsDisplayDataControl")
                as DisplayDataControlFormatState);
            if (res != null)
            {
                res.IsFilterExpanded = false;
            }
            return formatState;
        }

        /// <summary>
        /// Manager is cast to UIModuleManager to reach its refresh, save, after-save and preview
        /// events, which the handlers in other parts of this class use.
        /// </summary>
        public InputSowSheetModule()
            : base(POModuleOptions.EnableNavigation)
        {
            ((UIModuleManager)Manager).RefreshExecuted += Manager_RefreshExecuted;
            ((UIModuleManager)Manager).SaveExecuted += Manager_SaveExecuted;
            ((UIModuleManager)Manager).AfterSaveExecuted += Manager_AfterSaveExecuted;
            ((UIModuleManager)Manager).PreviewCommandExecuted += Manager_PreviewCommandExecuted;
            // Keeps the delete-breeding-event command's enabled state in step with the selected
            // breeding event.
            UISowSheetView.BreedingEventsProperty.CurrentItemChange += BreedingEventsProperty_CurrentItemChange;
        }

        /// <summary>
        /// Cancel on the parity tab returns focus to the parity number. Delete on the health tab is
        /// redirected to DeleteHealthTreatmentCommand with the same parameter, then e.CanExecute is
        /// set to false on the preview arguments handed back to the manager. Any other command, or
        /// these on other tabs, passes through untouched.
        /// </summary>
        void Manager_PreviewCommandExecuted(object sender, PreviewCommandEventArgs e)
        {
            if (e.Command == UIModuleManager.CancelCommand && CurrentTabItem == SowSheetTabParity)
            {
                OnFocusOnParityNumber();
            }
            else
                if (e.Command.Equals(UIModuleManager.DeleteCommand) && CurrentTabItem == SowSheetTabHealth)
                {
                    ((ExtendedCommand)DeleteHealthTreatmentCommand).Execute(
                        new ViewCommandExecutedEventArgs<InputSowSheetModule>(DeleteHealthTreatmentCommand,
                                                                              e.Parameter));
                    e.CanExecute = false;

                }
        }

        #region FocusOnParityNumber
        /// <summary>
        /// Raised when the parity number field should take focus, e.g. after Cancel or a parity
        /// change on the parity tab.
        /// </summary>
        public event EventHandler FocusOnParityNumber;

        /// <summary>
        /// Invokes FocusOnParityNumber only when it has subscribers, since invoking a null event
        /// would throw.
        /// </summary>
        void OnFocusOnParityNumber()
        {
            if (FocusOnParityNumber != null)
            {
                FocusOnParityNumber(this, new EventArgs());
            }
        }
        #endregion


        #region FocusOnEventDate
        public event EventHandler FocusOnEventDate;

        /// <summary>
        /// Same guard as OnFocusOnParityNumber, for the event-date field.
        /// </summary>
        void OnFocusOnEventDate()
        {
            if (FocusOnEventDate != null)
            {
                FocusOnEventDate(this, new EventArgs());
            }
        }
        #endregion

        /// <summary>
        /// The event arguments are not read; any current-item change simply re-evaluates whether
        /// deleting is allowed.
        /// </summary>
        void BreedingEventsProperty_CurrentItemChange(object sender, CurrentItemChangeEventArgs<IViewBase<SowSheetBreedingEvent>> e)
        {
            ((ExtendedCommand)this.DeleteBreedingEventCommand).Refresh();
        }


        /// <summary>
        /// Returns an empty dictionary when no item is shown or its Id is an empty Guid; otherwise
        /// one entry, e.g. {"LastSowDisplayed": "3f2504e0-4f89-11d3-9a0c-0305e82c3301"}, written in
        /// invariant culture so Guid.Parse can read it back.
        /// </summary>
        Dictionary<string, string> SendDataToView()
        {
            Dictionary<string, string> data = new Dictionary<string, string>();
            if (this.CurrentItem != null)
            {
                if (!GuidHelper.IsNullOrEmpty(this.CurrentItem.Id))
                {
                    data.Add("LastSowDisplayed", Convert.ToString(this.CurrentItem.Id, CultureInfo.InvariantCulture));
                }
            }
            return data;
        }

        /// <summary>
        /// Restores the sow named by "LastSowDisplayed". A missing key leaves sowId null; an
        /// unparsable value raises the SowInvalid business error and also leaves it null. In every
        /// case the filtered sow is cleared before LoadSow runs, so the reload is not constrained
        /// by a previous filter selection.
        /// </summary>
        void ReadDataFromView(Dictionary<string, string> data)
        {
            Guid? sowId = null;
            if (data.ContainsKey("LastSowDisplayed"))
            {
                // Guid.Parse throws on malformed text, so the catch turns bad persisted data into
                // a business error instead of an unhandled exception.
                try { sowId = Guid.Parse(data["LastSowDisplayed"]); }
                catch (Exception) { this.CheckBusinessError(BusinessErrorKindsCore.SowSheet.SowInvalid, "Core.Breeding.SowSheets.Errors.LastSowDisplayError"); }
            }
            this.FilterModule.ClearFilteredSow();
            this.LoadSow(sowId, true, true);
        }
    }
}
