/*
 * Shows a grid of breeding outputs for a work sheet, backed by a
 * ResultWorkSheetBreedingOutputModule. The constructor builds the controls, creates the module,
 * hands the filter control the module's FilterModule, and inserts remark columns into the grid. It
 * then hooks the view manager's format-state callback and registers the grid as the report
 * context. The module must exist before any of these steps, since each one reads it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Controls.Primitives;
using Lanlavik.Windows.Data;
using Lanlavik.Data;
using Lanlavik.Data.FormatState;
using Lanlavik.Runtime;
using Lanlavik.Windows;
using Lanlavik.Porc.Core.Common.Views;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Progiciel.Windows;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Outputs
{
	public partial class ResultWorkSheetBreedingOutputForm : UIForm
	{
		void InitializeModule()
		{
			this.InternalModule = UIModuleFactory.CreateModule<ResultWorkSheetBreedingOutputModule>();
		}

		/// <summary>
		/// Gets or sets the UIModule behind the screen.
		/// </summary>
		public new ResultWorkSheetBreedingOutputModule Module
		{
			// The cast throws InvalidCastException if InternalModule was set to another module
			// type.
			get { return (ResultWorkSheetBreedingOutputModule)this.InternalModule; }
			set { this.InternalModule = value; }
		}

		/// <summary>
		/// Gets whether the auto scroll of the window is active by default.
		/// </summary>
		public override bool IsScrollableDefault
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Constructor of ResultWorkSheetBreedingOutputForm
		/// </summary>
		public ResultWorkSheetBreedingOutputForm()
		{
			
			this.InitializeComponent();

			InitializeModule();
			this.xViewControl.Form = this;
			this.xFilterControl.DataContext = this.Module.FilterModule;

            // Remark columns are added before the format-state hook is registered, so the grid
            // already holds them when a format state is applied.
            AddRemarkColumns();

            this.Module.ViewManager.BeforeApplyFormatState = BeforeApplyFormatState;
            SetCurrentReport();
		}

		private void SetCurrentReport()
		{
			this.Module.ReportManager.SetReportContextDynamic(ReportFunctionalityId.WorkSheetBreedingOutput, this.xWorkSheetBreedingOutputs, ApplicationResources.Instance.GetString("Core.Breeding.WorkSheets.Outputs.ResultWorkSheetBreedingOutputForm.FormTitle"));
		}

        private void AddRemarkColumns()
        {
            BusinessResult<List<PreviewedRemarkValue>> remarkValuesResult = null;

            remarkValuesResult = this.Module.InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed((RemarkConceptKind)Entities.ConceptKind.Batch, (RemarkSubConceptKind)Entities.SubConceptKind.OutputsOfFarrowing);
            // If the check fails, no remark columns are added and the grid keeps only its declared
            // columns.
            if (this.Module.CheckBusinessResult(remarkValuesResult))
            {
                // Remarks go right after the invoice-number column: if it sits at index 4, they
                // start at 5; if it is missing, IndexOf gives -1 and they start at 0.
                int index = this.xWorkSheetBreedingOutputs.Columns.IndexOf(this.xColInvoiceNumber) + 1;
                RemarkColumnHelper.GeneratePreviewedRemarksEmptyColumns(this.xWorkSheetBreedingOutputs, remarkValuesResult.Value, index, RemarkRole.Edition, Visibility.Visible);
            }
        }

        protected MainFormatState BeforeApplyFormatState(MainFormatState formatState)
        {
            // Brings the incoming format state in line with the generated remark columns, then
            // returns the same instance.
            RemarkColumnHelper.UpdateFormatStateWithNewRemarkColumns(formatState, xWorkSheetBreedingOutputs);
            return formatState;
        }
	}
}
