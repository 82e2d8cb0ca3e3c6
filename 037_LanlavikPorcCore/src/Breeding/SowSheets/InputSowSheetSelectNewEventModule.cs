/*
 * Drives the dialog in which the user picks the next breeding event to enter on a sow sheet. Load
 * stores the caller's parameter, makes the logical event current when its kind is among the
 * possible events, and refreshes. The per-kind RightType getters then grant, deny or hide each
 * choice from the stored PossibleEvents and the production unit's input preferences. A type-wide
 * subscription to the shared view instance's Initialized event is routed to the owning module,
 * which presets the weaning nature. Both view commands build a SowSheetNewEvent, hand it to the
 * parameter's SaveHandler and raise CloseForm only on success, which the form answers by closing
 * itself.
 */
#define CODE_ANALYSIS
using System;
using System.Linq;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Design;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Rights;
using Lanlavik.Windows.Rights;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheetSelectNewEvent;

namespace Lanlavik.Porc.Core.Breeding.SowSheets
{
    /// <summary>
    /// Module of view InputSowSheetSelectNewEvent defined in package P_UI 
    /// in the application Porc.
    /// 
    /// XmlInfo of the object underlying the view is defined as follows :
    /// 
    /// <XmlInfo>
    ///   <Version>
    /// 	<Number>120</Number>
    /// 	<Date>07/03/2013</Date>
    /// 	<Label>T490578</Label>
    ///   </Version>
    ///   <IsGenerated>old</IsGenerated>
    ///   <Module />
    ///   <Version>
    /// 	<Number>125</Number>
    /// 	<Date>01/07/2014</Date>
    /// 	<Label>T504319</Label>
    ///   </Version>
    ///   <IsGenerated>old</IsGenerated>
    ///   <Module />
    /// </XmlInfo>
    /// 
    /// </summary>
    public class InputSowSheetSelectNewEventModule : POInputItemModule<SowSheetNewEvent, SowSheetNewEventView>
    {
        /// <SUMMARY>
        /// Input Property Get/Set descriptor for
        ///      Covering type RightType
        /// </SUMMARY>
        public Lanlavik.Rights.RightType CoveringRightType
        {
            get
            {
                // Denied is returned both when nothing has been loaded and when PossibleEvents is
                // empty, so covering stays unavailable until Load supplies a list holding a
                // Covering event.
                RightType rightType = RightType.Denied;

                // Example: with PossibleEvents holding Covering/Local and Farrowing/Undefined, as
                // the form's InitializeContext builds it, this yields Granted; with only Farrowing
                // in the list it yields Denied.
                if (this._parameter != null && !this._parameter.PossibleEvents.IsNullOrEmpty())
                {
                    if (this._parameter.PossibleEvents.Any(item => item.Kind == BreedingEventKind.Covering))
                    {
                        rightType = RightType.Granted;
                    }
                    else
                    {
                        rightType = RightType.Denied;
                    }
                }

                return rightType;
            }
        }

        /// <SUMMARY>
        /// Input Property Get/Set descriptor for
        ///      Ultrasonography type RightType
        /// </SUMMARY>
        public Lanlavik.Rights.RightType UltrasonographyRightType
        {
            get
            {
                // Same pattern as covering: only the presence of an Ultrasonography kind in
                // PossibleEvents grants the choice, and its nature is ignored.
                RightType rightType = RightType.Denied;

                if (this._parameter != null && !this._parameter.PossibleEvents.IsNullOrEmpty())
                {
                    if (this._parameter.PossibleEvents.Any(item => item.Kind == BreedingEventKind.Ultrasonography))
                    {
                        rightType = RightType.Granted;
                    }
                    else
                    {
                        rightType = RightType.Denied;
                    }
                }

                return rightType;
            }
        }

        public Lanlavik.Rights.RightType CoveringUltrasonographyRightType
        {
            get 
            {
                // Unlike the per-kind rights, this one ignores PossibleEvents and reads only the
                // production unit preference. Denied is returned only while no parameter is
                // loaded.
                RightType rightType = RightType.Denied;

                if (this._parameter != null)
                {
                    // The preference is looked up by the parameter's ProductionUnitId on every
                    // read; a false IsInputCoveringEvent gives Hidden, not Denied.
                    rightType = BreedingPreferenceContext.DefaultContext.GetPreferenceInputProductionUnit(this._parameter.ProductionUnitId)
                        .IsInputCoveringEvent ? RightType.Granted : RightType.Hidden;
                }

                return rightType;
            }
        }

        /// <SUMMARY>
        /// Input Property Get/Set descriptor for
        ///      Farrowing type RightType
        /// </SUMMARY>
        public Lanlavik.Rights.RightType FarrowingRightType
        {
            get
            {
                // Granted only when a Farrowing kind is among PossibleEvents, whatever its nature;
                // for example, Farrowing/Undefined in the list is enough.
                RightType rightType = RightType.Denied;

                if (this._parameter != null && !this._parameter.PossibleEvents.IsNullOrEmpty())
                {
                    if (this._parameter.PossibleEvents.Any(item => item.Kind == BreedingEventKind.Farrowing))
                    {
                        rightType = RightType.Granted;
                    }
                    else
                    {
                        rightType = RightType.Denied;
                    }
                }

                return rightType;
            }
        }

        /// <SUMMARY>
        /// Input Property Get/Set descriptor for
        ///      Weaning type RightType
        /// </SUMMARY>
        public Lanlavik.Rights.RightType WeaningRightType
        {
            get
            {
                // Any Weaning entry grants this right, whatever its nature; which nature may
                // actually be saved is checked separately by
                // SelectWeaningEventCommandProperty_CanExecute.
                RightType rightType = RightType.Denied;

                if (this._parameter != null && !this._parameter.PossibleEvents.IsNullOrEmpty())
                {
                    if (this._parameter.PossibleEvents.Any(item => item.Kind == BreedingEventKind.Weaning))
                    {
                        rightType = RightType.Granted;
                    }
                    else
                    {
                        rightType = RightType.Denied;
                    }
                }

                return rightType;
            }
        }

        /// <SUMMARY>
        /// Input Property Get/Set descriptor for
        ///      Abortion type RightType
        /// </SUMMARY>
        public Lanlavik.Rights.RightType AbortionRightType
        {
            get
            {
                // Granted only when an Abortion kind is among PossibleEvents; an unloaded
                // parameter or an empty list leaves it Denied.
                RightType rightType = RightType.Denied;

                if (this._parameter != null && !this._parameter.PossibleEvents.IsNullOrEmpty())
                {
                    if (this._parameter.PossibleEvents.Any(item => item.Kind == BreedingEventKind.Abortion))
                    {
                        rightType = RightType.Granted;
                    }
                    else
                    {
                        rightType = RightType.Denied;
                    }
                }

                return rightType;
            }
        }

        /// <SUMMARY>
        /// Input Property Get/Set descriptor for
        ///      Heat type RightType
        /// </SUMMARY>
        public Lanlavik.Rights.RightType HeatRightType
        {
            get
            {
                // Heat starts at Hidden rather than Denied. The choice is shown only when the
                // production unit manages heat input, and only then do Granted or Denied depend on
                // PossibleEvents. For example, with heat managing off the result is Hidden even if
                // a Heat event is possible.
                RightType rightType = RightType.Hidden;

                if (this._parameter != null && BreedingPreferenceContext.DefaultContext.GetPreferenceInputProductionUnit(this._parameter.ProductionUnitId)
                    .IsInputHeatManaging)
                {
                    if (this._parameter.PossibleEvents.Any(item => item.Kind == BreedingEventKind.Heat))
                    {
                        rightType = RightType.Granted;
                    }
                    else
                    {
                        rightType = RightType.Denied;
                    }
                }

                return rightType;
            }
        }

        public string WeaningLabel
        {
            get
            {
                // The label is derived from the current item's WeaningNature, so it follows the
                // nature preset in SowSheetNewEventViewInstance_Initialized; the range runs from
                // DateTime.MinValue to today.
                return BreederRule.GetLastEventKindLabel(DateTime.MinValue, DateTime.Today, BreedingEventKind.Weaning,
                    CurrentItem.WeaningNature);
            }
        }

        /// <summary>
        /// Get/Set Input propertyDescriptor named SelectEventCommand of component type ExtendedButton
        /// associated with EventHandler InputSowSheetSelectNewEventForm.SowSheetNewEventPluginInputPropertyDescriptorContainer.SelectEventCommandProperty
        /// </summary>
        public ViewCommand SelectEventCommand
        {
            get
            {
                // The command is read through its registered property, SelectEventCommandProperty,
                // declared further down.
                return GetValue(SelectEventCommandProperty);
            }
        }
        /// <summary>
        /// EventHandler SelectEventCommandProperty_Execute invoked when the
        /// SelectEventCommand view command is executed.
        /// </summary>
        /// <param name="sender">Object that invoked the view command</param>
        /// <param name="e">Arguments on view command execution</param>
        static void SelectEventCommandProperty_Execute(object sender,
            ViewCommandExecutedEventArgs<InputSowSheetSelectNewEventModule> e)
        {
            // If the command parameter is not a BreedingEventKind, or no SaveHandler is present,
            // the click does nothing and the dialog stays open.
            if (e.EntityView._parameter != null && e.EntityView._parameter.SaveHandler != null
                    && e.Parameter is BreedingEventKind)
            {
                // Every kind starts with an Undefined nature; only weaning overrides it below.
                var item = new SowSheetNewEvent {Kind = (BreedingEventKind)e.Parameter, Nature = BreedingEventNature.Undefined };

                // Insert the nature in the case of a weaning.
                if (item.Kind == BreedingEventKind.Weaning)
                {
                    // The weaning nature is taken from the current item, i.e. the value chosen
                    // when the view was initialised, not from the command parameter.
                    item.Nature = e.EntityView.CurrentItem.WeaningNature;
                }

                // Insert the event in the current selected sow
                // if : the SaveHandler is not null ; and
                // the Parameter is the current BreedingEventKind.

                if (e.EntityView._parameter.SaveHandler(item).IsSuccess && e.EntityView.CloseForm != null)
                {
                    // CloseForm is raised only when SaveHandler reports success, so a failed save
                    // leaves the dialog open for another choice. InputSowSheetSelectNewEventForm
                    // subscribes in its constructor and closes itself.
                    e.EntityView.CloseForm(e.EntityView, new EventArgs());
                }
            
            }
        }

        /// <summary>
        /// Raised with the module as sender once a chosen event has been saved successfully.
        /// </summary>
        public event EventHandler CloseForm;

        /// <summary>
        /// Get/Set Input propertyDescriptor named SelectWeaningEventCommand of component type ExtendedButton
        /// associated with EventHandler InputSowSheetSelectNewEventForm.SowSheetNewEventPluginInputPropertyDescriptorContainer.SelectWeaningEventCommandProperty
        /// </summary>
        public ViewCommand SelectWeaningEventCommand
        {
            get
            {
                // The command is read through its registered property,
                // SelectWeaningEventCommandProperty, which also carries a CanExecute handler.
                return GetValue(SelectWeaningEventCommandProperty);
            }
        }
        /// <summary>
        /// EventHandler SelectWeaningEventCommandProperty_CanExecute invoked to know whether the
        /// SelectWeaningEventCommand view command can be executed.
        /// </summary>
        /// <param name="sender">Object that invoked the view command</param>
        /// <param name="e">Arguments on view command can execute</param>
        static void SelectWeaningEventCommandProperty_CanExecute(object sender,
            ViewCommandCanExecuteEventArgs<InputSowSheetSelectNewEventModule> e)
        {
            // A weaning button is enabled only when PossibleEvents holds a Weaning event with
            // exactly the nature passed as the command parameter. Example: parameter Expulsion
            // with only Weaning/BoarWeaning in the list gives false; a parameter that is not a
            // BreedingEventNature also gives false.
            e.CanExecute = e.EntityView._parameter != null && e.Parameter is BreedingEventNature
                && e.EntityView._parameter.PossibleEvents.Any(item => item.Kind == BreedingEventKind.Weaning &&
                item.Nature == (BreedingEventNature)e.Parameter);
        }
        /// <summary>
        /// Unlike SelectEventCommandProperty_Execute, the kind is fixed to Weaning and the nature
        /// comes from the command parameter rather than from the current item.
        /// </summary>
        static void SelectWeaningEventCommandProperty_Execute(object sender,
            ViewCommandExecutedEventArgs<InputSowSheetSelectNewEventModule> e)
        {
            if (e.EntityView._parameter != null && e.EntityView._parameter.SaveHandler != null
                    && e.Parameter is BreedingEventNature)
            {
                var item = new SowSheetNewEvent { Kind = BreedingEventKind.Weaning, Nature = (BreedingEventNature)e.Parameter};

                // Insert the event in the current selected sow
                // if : the SaveHandler is not null ; and
                // the Parameter is the current BreedingEventKind.

                if (e.EntityView._parameter.SaveHandler(item).IsSuccess && e.EntityView.CloseForm != null)
                {
                    // As for the general command, the form is closed only after a successful save.
                    e.EntityView.CloseForm(e.EntityView, new EventArgs());
                }

            }
        }

        #region Declaration of view command property
        /// <summary>
        /// SelectEventCommand is registered with an Execute handler only, while the weaning command
        /// also registers a CanExecute handler.
        /// </summary>
        public static readonly ViewCommandProperty<InputSowSheetSelectNewEventModule> SelectEventCommandProperty =
        new ViewCommandProperty<InputSowSheetSelectNewEventModule>("SelectEventCommand", SelectEventCommandProperty_Execute);
        public static readonly ViewCommandProperty<InputSowSheetSelectNewEventModule> SelectWeaningEventCommandProperty =
        new ViewCommandProperty<InputSowSheetSelectNewEventModule>("SelectWeaningEventCommand", SelectWeaningEventCommandProperty_Execute,
            SelectWeaningEventCommandProperty_CanExecute);
        #endregion


        /// <summary>
        /// The one piece of state read by the rights getters, both commands and the initialisation
        /// handler. Load sets it, and nothing in this class resets it to null.
        /// </summary>
        private SowSheetSelectNewEventParameter _parameter;

        /// <summary>
        /// The subscription is on a shared view instance, so it is made once for the type and runs
        /// on the module of the view being initialised.
        /// </summary>
        static InputSowSheetSelectNewEventModule()
        {
            // The handler is static, so the type-wide subscription holds no module instance and
            // looks up the module from each event's view.
            SowSheetNewEventView.SowSheetNewEventViewInstance.Initialized += OnSowSheetNewEventViewInstance_Initialized;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public InputSowSheetSelectNewEventModule()
        {
        }

        private static void OnSowSheetNewEventViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<SowSheetNewEvent,
            SowSheetNewEventView> e)
        {
            // The cast yields null when the view belongs to a module of another type, and the
            // event is then ignored.
            var module = e.EntityView.Module as InputSowSheetSelectNewEventModule;
            if (module != null)
            {
                module.SowSheetNewEventViewInstance_Initialized(sender, e);
            }
        }

        void SowSheetNewEventViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<SowSheetNewEvent,
            SowSheetNewEventView> e)
        {
            // Before Load has run, WeaningNature is left untouched.
            if (this._parameter != null)
            {
                // Weaning
                if (this._parameter.PossibleEvents.Any(item => item.Kind == BreedingEventKind.Weaning &&
                    item.Nature == BreedingEventNature.BoarWeaning))
                {
                    // Natures are checked in a fixed priority: BoarWeaning first, then
                    // LocalAbortion, then Expulsion. For example, a list holding
                    // Weaning/LocalAbortion and Weaning/Expulsion presets LocalAbortion.
                    e.EntityView.WeaningNature = BreedingEventNature.BoarWeaning;
                }
                else if (this._parameter.PossibleEvents.Any(item => item.Kind == BreedingEventKind.Weaning &&
                    item.Nature == BreedingEventNature.LocalAbortion))
                {
                    e.EntityView.WeaningNature = BreedingEventNature.LocalAbortion;
                }
                else if (this._parameter.PossibleEvents.Any(item => item.Kind == BreedingEventKind.Weaning &&
                    item.Nature == BreedingEventNature.Expulsion))
                {
                    e.EntityView.WeaningNature = BreedingEventNature.Expulsion;
                }
                else
                {
                    // Reached when no weaning entry has one of the three natures above, including
                    // when weaning is not possible at all.
                    e.EntityView.WeaningNature = BreedingEventNature.Undefined;
                }
            }
        }

        public void Load(SowSheetSelectNewEventParameter sowSheetSelectNewEventParameter)
        {
            // A null parameter throws before _parameter is touched, so the previously loaded state
            // is kept.
            if (sowSheetSelectNewEventParameter == null)
            {
                throw new ArgumentNullException("sowSheetSelectNewEventParameter");
            }

            this._parameter = sowSheetSelectNewEventParameter;

            // The match is on Kind only. Example: a LogicalEvent Covering/Local with any Covering
            // entry in the list makes the LogicalEvent object itself current, not the list entry.
            if (this._parameter.PossibleEvents.Any(item => item.Kind == this._parameter.LogicalEvent.Kind))
            {
                this.Manager.MoveCurrentTo(this._parameter.LogicalEvent);
            }
            else
            {
                // Otherwise a fresh default SowSheetNewEvent becomes current, so the dialog still
                // has an item to show.
                this.Manager.MoveCurrentTo(new SowSheetNewEvent());
            }

            // Refresh runs last, after both _parameter and the current item are set, so anything
            // it re-reads sees the new values.
            this.Refresh();
        }
    }
}
