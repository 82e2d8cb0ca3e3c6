using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Lanlavik.ComponentModel;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheetSelectNewEvent;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows.Controls;

namespace Lanlavik.Porc.Core.Breeding.SowSheets
{
    /// <summary>
    /// Interaction logic for InputSowSheetSelectNewEventForm.xaml
    /// </summary>
    public partial class InputSowSheetSelectNewEventForm : UIForm
    {
        /// <summary>
        /// The module must be created before the constructor subscribes to Module.CloseForm,
        /// because Module reads InternalModule and the cast would give null otherwise.
        /// </summary>
        private void InitializeModule()
        {
            this.InternalModule = UIModuleFactory.CreateModule<InputSowSheetSelectNewEventModule>();
        }

        /// <SUMMARY>
        /// this property is mappable to the generated property of the PropertyWatcher
        /// in order to watch code changes with the standard watchers
        /// </SUMMARY>
        public new InputSowSheetSelectNewEventModule Module
        {
            get
            {
                return (InputSowSheetSelectNewEventModule)base.InternalModule;
            }
        }

        /// <SUMMARY>
        /// this property is defined in order to be overriden by sub classes.
        /// it provides a customizable default value for IsScrollable
        /// </SUMMARY>
        public override bool IsScrollableDefault
        {
            get
            {
                return false;
            }
        }

        public InputSowSheetSelectNewEventForm()
        {
            InitializeComponent();

            //the call to InitializeModule must remain, because it is a part 
            //of the code generation mechanism
            InitializeModule();

            PrepareParamChanged += InputSowSheetSelectNewEventForm_PrepareParamChanged;
            // The module raises CloseForm only after a save succeeds, so the dialog stays open
            // when SaveHandler reports failure.
            Module.CloseForm += Module_CloseForm;
        }

       
        void Module_CloseForm(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Parameters of any other type are ignored, leaving the module without a parameter and
        /// every event right at its default.
        /// </summary>
        void InputSowSheetSelectNewEventForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            #region code manual

            SowSheetSelectNewEventParameter sowSheetSelectNewEventParameter = e.Param as SowSheetSelectNewEventParameter;
            if (sowSheetSelectNewEventParameter != null)
            {
                // Load runs before focusing so that the buttons' rights already reflect the new
                // parameter when focus moves.
                Module.Load(sowSheetSelectNewEventParameter);

                // Focus goes to the button of the suggested event even when that event is not
                // possible for this sow; kinds without a button keep the default focus.
                switch (sowSheetSelectNewEventParameter.LogicalEvent.Kind)
                {
                    case BreedingEventKind.Covering:
                        xCovering.Focus();
                        break;
                    case BreedingEventKind.Ultrasonography:
                        xUltrasonography.Focus();
                        break;
                    case BreedingEventKind.Abortion:
                        xAbortion.Focus();
                        break;
                    case BreedingEventKind.Farrowing:
                        xFarrowing.Focus();
                        break;
                    case BreedingEventKind.Weaning:
                        xWeaning.Focus();
                        break;
                    case BreedingEventKind.Heat:
                        xHeat.Focus();
                        break;
                    default:
                        break;
                }
            }

            #endregion
        }

        /// <summary>
        /// The popup opens below the weaning button and closes by itself on an outside click, since
        /// StaysOpen is false.
        /// </summary>
        private void xWeaningToggle1_Click(object sender, RoutedEventArgs e)
        {
            this.xPopup.IsOpen = true;
        }

        /// <summary>
        /// To use GenerateProxy to YES in your FormDescriptor in order to manage the xml parameters for EntityPersist or EntityIdentity type
        /// </summary>
        [UIFormProxyOpenerInitializeMethod]
        public void InitializeContext()
        {
            // Sample context with a suggested local covering and two possible events, covering and
            // farrowing; no save handler is set, so the commands do nothing here.
            Module.Load(new SowSheetSelectNewEventParameter
                {
                    LogicalEvent = new SowSheetNewEvent { Kind = BreedingEventKind.Covering, Nature = BreedingEventNature.Local },
                    PossibleEvents = new List<SowSheetNewEvent> {
                        new SowSheetNewEvent {
                            Kind = BreedingEventKind.Covering,
                            Nature = BreedingEventNature.Local
                        },
                        new SowSheetNewEvent {
                            Kind = BreedingEventKind.Farrowing,
                            Nature = BreedingEventNature.Undefined
                        }
                    }
                });
        }
    }
}
