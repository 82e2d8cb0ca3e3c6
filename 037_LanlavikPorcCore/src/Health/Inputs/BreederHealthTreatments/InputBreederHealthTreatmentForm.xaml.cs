/*
 * Code-behind for a form that edits breeder health treatments. The constructor creates the form's
 * module through a factory, then connects the grid's edit event, the navigation control and the
 * filter control to that module. When a treatment date cell enters edit mode, its editor is handed
 * to a shared helper with the name TreatmentDateInit.
 */
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows.Data;
using Microsoft.Windows.Controls;

namespace Lanlavik.Porc.Core.Health.Inputs.BreederHealthTreatments
{
    /// <summary>
    /// Interaction logic for InputBreederHealthTreatmentForm.xaml
    /// </summary>
    public partial class InputBreederHealthTreatmentForm : UIForm
    {
        void InitializeModule()
        {
            InternalModule = UIModuleFactory.CreateModule<InputBreederHealthTreatmentModule>();
        }

        /// <summary>
        /// the module
        /// </summary>
        public new InputBreederHealthTreatmentModule Module
        {
            // Returns null until InitializeModule has set InternalModule.
            get { return (InputBreederHealthTreatmentModule)base.InternalModule; }
        }

        /// <summary>
        /// the form is not scrollable by default
        /// </summary>
        public override bool IsScrollableDefault
        {
            get { return false; }
        }

        /// <summary>
        /// the constructor
        /// </summary>
        public InputBreederHealthTreatmentForm()
        {
            InitializeComponent();
            // Must run before the lines below that read Module, which would otherwise get null.
            InitializeModule();

            xTreatmentGrid.PreparingCellForEdit += xTreatmentGrid_PreparingCellForEdit;

            // la navigation
            xNavigation.NavigationManager = Module.NavigationManager;

            // initialisation du filtre
            xFilterControl.DataContext = Module.FilterModule;
        }


        private void xTreatmentGrid_PreparingCellForEdit(object sender, Microsoft.Windows.Controls.DataGridPreparingCellForEditEventArgs e)
        {
            // Each column of this grid must implement IExtendedDataGridColumn, or this cast
            // throws.
            if (((Lanlavik.Windows.Controls.IExtendedDataGridColumn)e.Column).Name == "xColTreatmentDate")
            {
                POCommands.InitializeDataGridDatePickerColumnExpectedDateBinding(e.EditingElement, "TreatmentDateInit");
            }
        }
    }
}
