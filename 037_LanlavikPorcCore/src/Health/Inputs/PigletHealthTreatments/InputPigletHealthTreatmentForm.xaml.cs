/*
 * Code-behind for the piglet health treatment form. The constructor builds the XAML, creates the
 * module through the factory, and then hands the module's navigation manager and filter module to
 * their controls. A grid handler gives the treatment date column's editing element a binding to
 * "TreatmentDateInit".
 */
using Lanlavik.Windows.Controls;
using Lanlavik.Progiciel.Windows;
using System.Windows;
using Microsoft.Windows.Controls;
using Lanlavik.Porc.Common;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Health.Inputs.PigletHealthTreatments
{
    /// <summary>
    /// Form used to manage PigletHealthTreatments
    /// </summary>
    public partial class InputPigletHealthTreatmentForm : UIForm
    {
        /// <summary>
        /// Initialize the UIModule
        /// </summary>
        private void InitializeModule()
        {
            InternalModule = Windows.Data.UIModuleFactory.CreateModule<InputPigletHealthTreatmentModule>();
        }

        public InputPigletHealthTreatmentModule Module
        {
            get { return (InputPigletHealthTreatmentModule)InternalModule; }
        }

        #region IUIForm

        /// <summary>
        /// IUIForm
        /// </summary>
        public override bool IsScrollableDefault {
            get { return false; }
        }

        #endregion IUIForm

        /// <summary>
        /// Builder of the class
        /// </summary>
        public InputPigletHealthTreatmentForm()
        {
            InitializeComponent();
            // Must come before the next two lines, which read Module.
            InitializeModule();
            xTreatmentGrid.PreparingCellForEdit += xTreatmentGrid_PreparingCellForEdit;
            xNavigation.NavigationManager = Module.NavigationManager;
            this.xFilterControl.DataContext = Module.FilterModule;
        }


        private void xTreatmentGrid_PreparingCellForEdit(object sender, Microsoft.Windows.Controls.DataGridPreparingCellForEditEventArgs e) {
            // The cast requires every column of this grid to implement IExtendedDataGridColumn.
            // The column is matched only by its Name string.
            if (((IExtendedDataGridColumn)e.Column).Name == "xColTreatmentDate")
            {
                // This runs each time a date cell enters edit mode.
                POCommands.InitializeDataGridDatePickerColumnExpectedDateBinding(e.EditingElement, "TreatmentDateInit");
            }       
        }

    }
}
