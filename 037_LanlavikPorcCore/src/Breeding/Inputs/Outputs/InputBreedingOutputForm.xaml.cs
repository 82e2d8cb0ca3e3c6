/*
 * Builds the input screen for breeder outputs. The constructor creates the module and connects the
 * navigation control and the period filter control to it. It then loads the previewed remark
 * values for breeder outputs. If the module accepts that result, it adds one input column per
 * previewed remark to the grid, plus an "other remarks" column, all bound to "RemarkValues".
 */
using System.Collections.Generic;
using System.Windows;

using Lanlavik.ComponentModel;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Breeding.Filters;
using Lanlavik.Porc.Core.Breeding.Preferences;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Outputs
{
    public partial class InputBreedingOutputForm : UIForm
    {
        public InputBreedingOutputForm()
        {
            InitializeComponent();
            // This has to run before the lines below, because they read Module, which casts the
            // InternalModule set here.
            InitializeModule();

            xNavigation.NavigationManager = Module.NavigationManager;
            xFilterPeriodControl.DataContext = Module.FilterModule;

            Data.BusinessResult<List<PreviewedRemarkValue>> remarksResult = Module.InstanceFor<RemarkValuesPreviewedDataProvider>().LoadRemarkValuesPreviewed(RemarkConceptKind.Breeder, RemarkSubConceptKind.BreederOutput);

            if (Module.CheckBusinessResult(remarksResult))
            {
                // Remark columns are added only when the load passes the module's check; otherwise
                // the grid keeps its declared columns.
                RemarkColumnHelper.GeneratePreviewedRemarksInputColumns(xBreedingOutput, remarksResult.Value, "RemarkValues");
                RemarkColumnHelper.GenerateOtherRemarksInputColumn(xBreedingOutput, "RemarkValues", "Core.Common.Messages.OtherRemarks");
            }
        }

        /// <summary>
        /// Overrides the base default so this form reports itself as not scrollable.
        /// </summary>
        public override bool IsScrollableDefault
        {
            get { return false; }
        }

        private void InitializeModule()
        {
            this.InternalModule = Windows.Data.UIModuleFactory.CreateModule<InputBreedingOutputModule>();
        }

        public InputBreedingOutputModule Module
        {
            get
            {
                // This is a direct cast, so it throws if InternalModule holds any other module
                // type.
                return (InputBreedingOutputModule)this.InternalModule;
            }
            set
            {
                this.InternalModule = value;
            }
        }
    }
}
