using System.Windows;
using System.Windows.Markup;
using Lanlavik.Data;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.ComponentModel;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Microsoft.Windows.Controls;
using System.Diagnostics.CodeAnalysis;
using System;
using Lanlavik.Windows;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Weanings
{
    /// <summary>Input breeding weaning form</summary>
    public partial class InputBreedingWeaningForm : UIForm
    {
        /// <summary>
        /// This is called only from the constructor, once per form instance, and each call creates
        /// a fresh module.
        /// </summary>
        private void InitializeModule()
        {
            // The form gets its module from UIModuleFactory instead of constructing it, and stores
            // it in the base InternalModule so the base class and the typed Module property see
            // the same instance.
            InternalModule = UIModuleFactory.CreateModule<InputBreedingWeaningModule>();
        }

        /// <summary>Type of this module</summary>
        public new InputBreedingWeaningModule Module
        {
            // This is a hard cast. If InternalModule is replaced with a module of another type,
            // reading Module throws instead of returning null.
            get { return (InputBreedingWeaningModule)InternalModule; }
            // The setter writes straight to the base field, so assigning a module here also
            // changes what the base UIForm works with.
            set { InternalModule = value; }
        }

        /// <summary>
        /// It returns false, so the form is not scrollable by default; the grid is expected to
        /// handle its own scrolling.
        /// </summary>
        public override bool IsScrollableDefault
        {
            get { return false; }
        }

        /// <summary>Constructor to create an input breeding weaning form</summary>
        public InputBreedingWeaningForm()
        {
            InitializeComponent();
            // This must run before any use of Module below. Until InternalModule is set, the
            // Module getter returns null and every later call in the constructor would fail.
            InitializeModule();

            // The handler is attached after InitializeComponent because xGridWeaning is created by
            // it; attaching earlier would dereference a null field.
            xGridWeaning.PreparingCellForEdit += (XGridWeaning_PreparingCellForEdit);
            // The navigation control shares the module's manager instead of owning one. Module
            // must already exist here, which is why InitializeModule runs before this line.
            xNavigation.NavigationManager = Module.NavigationManager;

            ///Filter module
            xFilterControl.DataContext = Module.FilterModule;

            ///Remarks
            // input weaning
            var remarkValuesPeriodPreviewed = Module.InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description)
                                                    .LoadRemarkValuesPreviewed(RemarkConceptKind.Weaning, RemarkSubConceptKind.InputGrid);

            // Piglet remark columns are loaded only when the weaning remark load succeeds. If the
            // weaning remarks fail the business check, the grid shows neither set of remark
            // columns, and the piglet provider is never called.
            if (Module.CheckBusinessResult(remarkValuesPeriodPreviewed))
            {
                // Colonnes de remarques
                RemarkColumnHelper.GeneratePreviewedRemarksInputColumns(xGridWeaning, remarkValuesPeriodPreviewed.Value, "WeaningRemarkValues");

                // Inputting others remarks column
                RemarkColumnHelper.GenerateOtherRemarksInputColumn(xGridWeaning, "WeaningRemarkValues", "Core.Breeding.Inputs.Weanings.InputBreedingWeaningForm.WeaningRemarkHeader");

                // input piglets

                var remarkValuesPigletPreviewed = Module.InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description)
                                                    .LoadRemarkValuesPreviewed(RemarkConceptKind.Piglets, RemarkSubConceptKind.InputGrid);

                // This is checked separately, so a failed piglet load still leaves the weaning
                // remark columns in place. Weaning remark columns are always added before piglet
                // ones, which fixes their left-to-right order in the grid.
                if (Module.CheckBusinessResult(remarkValuesPigletPreviewed))
                {
                    // Colonnes de remarques
                    RemarkColumnHelper.GeneratePreviewedRemarksInputColumns(xGridWeaning, remarkValuesPigletPreviewed.Value, "PigletsRemarkValues");

                    // Inputting others remarks column
                    RemarkColumnHelper.GenerateOtherRemarksInputColumn(xGridWeaning, "PigletsRemarkValues", "Core.Breeding.Inputs.Weanings.InputBreedingWeaningForm.PigletRemarkHeader");
                }
            }
        }

        /// <summary>
        /// Runs for every cell that enters edit mode. Only the weaning date column gets extra
        /// binding work, so the other columns keep the grid's default editing behaviour. The column
        /// is cast to IExtendedDataGridColumn without a check, so any column added to xGridWeaning
        /// must implement that interface, or editing it throws an InvalidCastException.
        /// </summary>
        private void XGridWeaning_PreparingCellForEdit(object sender, DataGridPreparingCellForEditEventArgs e)
        {
            // The match is on the column Name string, so renaming xColWeaningDate in the XAML
            // silently turns this off. The date picker then opens without the expected date taken
            // from WeaningDateInit.
            if (((IExtendedDataGridColumn)e.Column).Name == "xColWeaningDate")
                POCommands.InitializeDataGridDatePickerColumnExpectedDateBinding(e.EditingElement, "WeaningDateInit");
        }

        #region Declaration for creation purpose

        /// <summary>Input breeding form reference</summary>
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal InputBreedingWeaningForm xInputBreedingWeaningForm;

        /// <summary>Reference to the XAML master display data control named xMasterDDC</summary>
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal DisplayDataControl xMasterDDC;

        /// <summary>Reference to the XAML data grid column named xColRegisterNo</summary>
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal ExtendedDataGridLookupColumn xColRegisterNo;

        
        /// <summary>Reference to the XAML data grid column named xColBatch</summary>
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal ExtendedDataGridLookupColumn xColBatch;

        /// <summary>Reference to the XAML data grid text column named xParity</summary>
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedDataGridTextColumn xParity;

        /// <summary>Reference to the XAML data grid text column named xColAdopted</summary>
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedDataGridTextColumn xColAdopted;
        
        /// <summary>Reference to the XAML data grid text column named xColRemoved</summary>
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedDataGridTextColumn xColRemoved;

        /// <summary>Reference to the XAML data grid text column named xColDead</summary>
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedDataGridTextColumn xColDead;

        /// <summary>Reference to the XAML data grid text column named xColPigletsAge</summary>
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedDataGridTextColumn xColPigletsAge;

        /// <summary>Reference to the XAML data grid text column named xColWeanedBy</summary>
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedDataGridTextColumn xColWeanedBy;

        /// <summary>Reference to the XAML data grid text column named xColWeanedOf</summary>
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedDataGridTextColumn xColWeanedOf;

        /// <summary>Reference to the XAML data grid text column named xColWeanedTotalWeight</summary>
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedDataGridTextColumn xColWeanedTotalWeight;

        /// <summary>Reference to the XAML data grid text column named xColWeanedAverageWeight</summary>
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedDataGridTextColumn xColWeanedAverageWeight;
        
        /// <summary>Reference to the XAML data grid lookup column named xColWeaningOperator</summary>
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedDataGridLookupColumn xColWeaningOperator;

        /// <summary>Reference to the XAML data grid lookup column named xColLocalization</summary>
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedDataGridLookupColumn xColLocalization;

        /// <summary>Reference to the XAML data grid text column named xColBalance</summary>
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Windows.Controls.ExtendedDataGridTextColumn xColBalance;
        
        /// <summary>Reference to the XAML data grid template column named xTattooingColumn</summary>
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal ExtendedDataGridTemplateColumn xTattooingColumn;

        /// <summary>Reference to the XAML data grid lookup column named xSowsGroup</summary>
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal ExtendedDataGridLookupColumn xSowsGroup;

        /// <summary>Reference to the XAML data grid check box column named xColToCull</summary>
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal ExtendedDataGridCheckBoxColumn xColToCull;

        /// <summary>Reference to the XAML UI lookup named xWeaningRegisterNo</summary>
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lookup xWeaningRegisterNo;

        /// <summary>Reference to the XAML UI extended datepicker named xWeaningDate</summary>
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal ExtendedDatePicker xWeaningDate;
        
        /// <summary>Reference to the XAML UI extended textBox named xPigletsAge</summary>
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal ExtendedTextBox xPigletsAge;

        /// <summary>Reference to the XAML UI lookup named xWeaningBatch</summary>
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lookup xWeaningBatch;
        
        /// <summary>Reference to the XAML UI extended textBox named xAdopted</summary>
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal ExtendedTextBox xAdopted;

        /// <summary>Reference to the XAML UI extended textBox named xRemoved</summary>
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal ExtendedTextBox xRemoved;
        
        /// <summary>Reference to the XAML UI extended textBox named xDead</summary>
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal ExtendedTextBox xDead;
        
        /// <summary>Reference to the XAML UI extended textBox named xWeanedBy</summary>
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal ExtendedTextBox xWeanedBy;
        
        /// <summary>Reference to the XAML UI extended textBox named xWeanedOf</summary>
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal ExtendedTextBox xWeanedOf;
        
        /// <summary>Reference to the XAML UI extende textBox named xWeanedTotalWeight</summary>
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal ExtendedTextBox xWeanedTotalWeight;

        /// <summary>Reference to the XAML UI lookup named xWeaningOperator</summary>
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lookup xWeaningOperator;
        
        /// <summary>Reference to the XAML UI lookup named xLocalization</summary>
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lookup xLocalization;

        /// <summary>Reference to the XAML UI lookup named xSowsGroupSlave</summary>
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lookup xSowsGroupSlave;
        
        /// <summary>Reference to the XAML text block named xWeaningLastEvent</summary>
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal ExtendedTextBlock xWeaningLastEvent;

        /// <summary>Reference to the XAML PigletMortalityValuesControl named xPigletMortalityValuesControl</summary>

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        internal Lanlavik.Porc.Core.Breeding.PigletMortalityValues.PigletMortalityValuesControl xPigletMortalityValuesControl;
                        
        #endregion Declaration for creation purpose
    }
}
