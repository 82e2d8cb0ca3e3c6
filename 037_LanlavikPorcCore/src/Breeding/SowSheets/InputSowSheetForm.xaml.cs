/*
 * Code-behind for the sow sheet input form, which reacts to its module rather than holding its own
 * logic. The constructor builds the UI, creates the module through a factory, and gives the
 * module's navigation manager to the navigation control. It then subscribes to the module's
 * requests: close the form, focus the parity field, and report tab changes that switch the context
 * help key. A numeric string parameter passed to the form selects the tab to open on.
 */
using System;
using System.Windows;
using Microsoft.Windows.Controls;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding.SowSheets.Filters;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Help;
using Lanlavik.Windows.Input;

namespace Lanlavik.Porc.Core.Breeding.SowSheets
{
    /// <summary>
    /// Code behind for the UI form InputSowSheetForm
    /// </summary>
    public partial class InputSowSheetForm 
    {
        #region Methods

        private void InitializeModule()
        {
            // This must run before anything reads Module, because the Module getter only casts
            // InternalModule.
            InternalModule = UIModuleFactory.CreateModule<InputSowSheetModule>();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the current module
        /// </summary>
        public new InputSowSheetModule Module
        {
            // The cast throws if InternalModule holds a module of another type.
            get { return (InputSowSheetModule)InternalModule; }
            set { InternalModule = value; }
        }

        /// <summary>
        /// Gets the propriety for the scroll viewer visibility
        /// </summary>
        public override bool IsScrollableDefault
        {
            get { return false; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the InputSowSheetForm class
        /// </summary>
        public InputSowSheetForm()
        {
            InitializeComponent();
            // Order matters: InitializeComponent creates xNavigation and the grids, and
            // InitializeModule must run before Module is read on the next lines.
            InitializeModule();

            xNavigation.NavigationManager = Module.NavigationManager;
            
            Module.Close += Module_Close;
            Module.FocusOnParityNumber += Module_FocusOnParityNumber;
            Module.TabItemChanged += Module_TabItemChanged;

            xBreederHealthTreatments.PreparingCellForEdit += XHealthTreatments_PreparingCellForEdit;
            xPigletHealthTreatments.PreparingCellForEdit += XHealthTreatments_PreparingCellForEdit;

            // stock le paramètre, pour afficher directement l'onglet résultats (utilisé dans maladies)
            this.PrepareParamChanged += new EventHandler<Lanlavik.Windows.ParamChangeEventArgs>(InputSowSheetForm_ParamChanged);
        }

        private void Module_TabItemChanged(object sender, SowSheetTabItemEventArgs e)
        {
            // Any tab other than results or health falls back to the general help key.
            if (e.CurrentTab == InputSowSheetModule.SowSheetTabResults)
            {
                HelpProvider.SetHelpString(this, "InputSowSheetFormResult");
            }
            else if (e.CurrentTab == InputSowSheetModule.SowSheetTabHealth)
            {
                HelpProvider.SetHelpString(this, "InputSowSheetHealthTreatmentForm");
            }
            else
            {
                HelpProvider.SetHelpString(this, "InputSowSheetForm");
            }
        }

        private void InputSowSheetForm_ParamChanged(object sender, Lanlavik.Windows.ParamChangeEventArgs e)
        {
            int tabItem;
            // Only a string that parses as an int changes the tab, so "2" sets tab 2. A non-string
            // or "abc" leaves the current tab unchanged.
            if (e.Param is string && int.TryParse((string)e.Param, out tabItem))
            {
                Module.CurrentTabItem = tabItem;
            }
        }

        private void XHealthTreatments_PreparingCellForEdit(object sender, DataGridPreparingCellForEditEventArgs e)
        {
            // Both treatment grids share this handler. Only their two date columns get the
            // expected-date binding. The cast throws for a column that does not implement
            // IExtendedDataGridColumn.
            if (((IExtendedDataGridColumn)e.Column).Name == "xColTreatmentDate" || ((IExtendedDataGridColumn)e.Column).Name == "xColPigletTreatmentDate")
            {
                POCommands.InitializeDataGridDatePickerColumnExpectedDateBinding(e.EditingElement, "TreatmentDateInit");
            }
        }

        private void Module_FocusOnParityNumber(object sender, EventArgs e)
        {
            // Place le focus sur la cellule de saisie du champ nombre de portées 
            UIFocusManager.SetFocus(xCurrentParity);
        }

        private void Module_Close(object sender, EventArgs e)
        {
            // Closes the form when the module raises Close.
            Close();
        }

        #endregion
    }
}
