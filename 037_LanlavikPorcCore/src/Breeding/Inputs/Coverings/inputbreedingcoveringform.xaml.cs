/*
 * Sets up a form for entering breeding coverings: it creates its module, then connects the grid's
 * edit event, the navigation control and the filter control to that module. It then loads the
 * previewed remark values for breeding coverings and adds one input column per previewed remark,
 * plus an "other remarks" column, all bound through the RemarkValues path. If the load result
 * fails the module's check, no remark columns are added.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using System.Windows.Documents;
using System.Windows.Media.Animation;

using Lanlavik.Data;

using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Controls;
using Lanlavik.Porc.Common;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Coverings
{
    /// <summary>
    /// Interaction logic for InputBreedingCoveringForm.xaml.
    /// </summary>
    public partial class InputBreedingCoveringForm : UIForm
    {
        #region Initialization

        /// <summary>
        /// Initializes a new instance of the <c>InputBreedingCoveringForm</c> class.
        /// </summary>
        public InputBreedingCoveringForm()
        {
            // Init components
            this.InitializeComponent();
            // The module must exist before the next lines, which read its navigation manager and
            // filter module.
            InitializeModule();

            // Editors are set up when a cell enters edit mode rather than when the grid is built.
            this.xCoveringGrid.PreparingCellForEdit += new EventHandler<Microsoft.Windows.Controls.DataGridPreparingCellForEditEventArgs>(XCoveringGrid_PreparingCellForEdit);
            this.xNavigation.NavigationManager = this.Module.NavigationManager;
            this.xFilterControl.DataContext = this.Module.FilterModule;

            // The provider comes from the module and is limited to the breeding concept and
            // covering sub-concept.
            BusinessResult<List<PreviewedRemarkValue>> result = this.Module.InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).
                LoadRemarkValuesPreviewed(RemarkConceptKind.Breeding, RemarkSubConceptKind.BreedingCovering);
            if (this.Module.CheckBusinessResult(result))
            {
                //creation des colonnes de remarques
                RemarkColumnHelper.GeneratePreviewedRemarksInputColumns(this.xCoveringGrid, result.Value, "RemarkValues");
                RemarkColumnHelper.GenerateOtherRemarksInputColumn(this.xCoveringGrid, "RemarkValues", "Core.Common.Messages.OtherRemarks");
            }
        }

        /// <summary>
        /// Initialize the module.
        /// </summary>
        private void InitializeModule()
        {
            // Initialize module
            this.InternalModule = UIModuleFactory.CreateModule<InputBreedingCoveringModule>();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the underlying module.
        /// </summary>
        public InputBreedingCoveringModule Module
        {
            // The setter only accepts this module type, but any other object stored in
            // InternalModule makes this cast throw InvalidCastException.
            get { return (InputBreedingCoveringModule)this.InternalModule; }
            set { this.InternalModule = value; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Gets a value indicating if the form is scrollable.
        /// </summary>
        public override bool IsScrollableDefault
        {
            // Always false, so this form turns off default scrolling.
            get { return false; }
        }

        #endregion

        #region Private Methods
        
        private void XCoveringGrid_PreparingCellForEdit(object sender, Microsoft.Windows.Controls.DataGridPreparingCellForEditEventArgs e)
        {
            // Each edited column is cast to IExtendedDataGridColumn, so a grid column that lacks
            // this interface throws here; only the covering date column gets extra setup.
            if (((IExtendedDataGridColumn)e.Column).Name == "xColCoveringDate")
            {
                // The date editor's expected date is bound to the CoveringDateInit property of the
                // row being edited.
                POCommands.InitializeDataGridDatePickerColumnExpectedDateBinding(e.EditingElement, "CoveringDateInit");
            }
        }

        #endregion
    }
}
