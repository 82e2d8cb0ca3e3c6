/*
 * WPF form for entering farrowing records in a grid, backed by an InputBreedingFarrowingModule.
 * The constructor builds the form, creates the module, connects navigation and the filter control
 * to it, and then loads previewed remark values twice, first for farrowings and then for piglets.
 * Each successful load adds that group's remark columns to the grid. While a cell in the farrowing
 * date column is being edited, a handler sets up that editor's date binding.
 */
#pragma warning disable 1591

namespace Lanlavik.Porc.Core.Breeding.Inputs.Farrowings {    
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using Lanlavik.Data;
    using Lanlavik.Porc.Common;
    using Lanlavik.Porc.Core.Common.Remarks;
    using Lanlavik.Progiciel.Windows;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Controls;
    using Lanlavik.Windows.Data;
    
    /// <summary>
    /// Interaction logic for InputBreedingFarrowingForm.xaml
    /// </summary>
    public partial class InputBreedingFarrowingForm : UIForm {
        /// <summary>
        /// The module must exist before the constructor reads Module, so this call has to come
        /// before any navigation, filter or remark setup.
        /// </summary>
        private void InitializeModule() {
            this.InternalModule = UIModuleFactory.CreateModule<InputBreedingFarrowingModule>();
        }

        public InputBreedingFarrowingModule Module {
            // The cast ties this property to whatever InternalModule holds, so assigning another
            // module type there would make this getter throw.
            get {return (InputBreedingFarrowingModule)this.InternalModule;}
            set {InternalModule = value;}
        }

        /// <summary>
        /// Scrollable property. False if we want to Scrolling this UIForm else
        /// True
        /// </summary>
        public override bool IsScrollableDefault {
            // Always returns false, whatever the form's content.
            get { return false; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public InputBreedingFarrowingForm() {
            // InitializeComponent must run first, because it creates xGrid, xNavigation and
            // xFilterControl, which the following steps use.
            this.InitializeComponent();
            this.InitializeModule();

            // Suscribe to PreparingCellForEdit event for specific columns
            this.xGrid.PreparingCellForEdit += XGrid_PreparingCellForEdit;

            // Sets the navigation manager
            this.xNavigation.NavigationManager = this.Module.NavigationManager;

            // Assigns FilterPeriodControl data
            this.xFilterControl.DataContext = this.Module.FilterModule;

            // Retrieves remark columns and their previewed values
            BusinessResult<System.Collections.Generic.List<PreviewedRemarkValue>> businessResult =
                this.Module.InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).
                LoadRemarkValuesPreviewed(RemarkConceptKind.Farrowing, RemarkSubConceptKind.Piglet);

            // If the farrowing remarks fail to load, the grid gets no remark columns, and the
            // piglet remarks are never requested.
            if (this.Module.CheckBusinessResult(businessResult)) {
                // Generates the remark for the grid
                Common.Remarks.RemarkColumnHelper.GeneratePreviewedRemarksInputColumns(this.xGrid, businessResult.Value, "FarrowingRemarkValues", null);
                // Adds a collapsed column for other remarks, bound to the same
                // FarrowingRemarkValues path as the previewed columns.
                Common.Remarks.RemarkColumnHelper.GenerateOtherRemarksInputColumn(this.xGrid, "FarrowingRemarkValues", "Core.Breeding.Inputs.Farrowings.InputBreedingFarrowingForm.FarrowingRemarkHeader", System.Windows.Visibility.Collapsed);

                // The piglet load is nested, so its columns are always added after the farrowing
                // remark columns.
                businessResult =
                    this.Module.InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).
                    LoadRemarkValuesPreviewed(RemarkConceptKind.Piglet, RemarkSubConceptKind.Piglet);

                if (this.Module.CheckBusinessResult(businessResult)) {
                    // Generates the remark for the grid
                    Common.Remarks.RemarkColumnHelper.GeneratePreviewedRemarksInputColumns(this.xGrid, businessResult.Value, "PigletsRemarkValues", null);
                    Common.Remarks.RemarkColumnHelper.GenerateOtherRemarksInputColumn(this.xGrid, "PigletsRemarkValues", "Core.Breeding.Inputs.Farrowings.InputBreedingFarrowingForm.PigletRemarkHeader", System.Windows.Visibility.Collapsed);
                }
            }
        }

        /// <summary>
        /// Handles XGrid.DataGrid PreparingCellForEdit event
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">DataGridPreparingCellForEditEventArgs</param>
        private void XGrid_PreparingCellForEdit(object sender, Microsoft.Windows.Controls.DataGridPreparingCellForEditEventArgs e) {
            // The cast assumes every grid column implements IExtendedDataGridColumn; only the
            // column named xColFarrowingDate gets its editor initialised with "FarrowingDateInit".
            if (((IExtendedDataGridColumn)e.Column).Name == "xColFarrowingDate") {
                // Initializes DataGridDatePickerColumn expected date binding
                POCommands.InitializeDataGridDatePickerColumnExpectedDateBinding(e.EditingElement, "FarrowingDateInit");
            }
        }
    }

    #pragma warning restore 1591
}
