namespace Lanlavik.Porc.Core.Breeding.Results.CollectivePeriodResults
{
    #region using directives
    using System;
    using Lanlavik.Porc.Common.Input;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;
    #endregion

    /// <summary>
    /// Interaction logic for ResultCollectivePeriodResultForm.xaml
    /// </summary>
    public partial class ResultCollectivePeriodResultForm : Lanlavik.Progiciel.Windows.UIForm, System.Windows.Markup.IComponentConnector
    {
        // The named elements, InitializeComponent and Connect are built from ResultCollectivePeriodResultForm.xaml.
        #region [Designer code]

        #region Constructors

        public ResultCollectivePeriodResultForm()
        {
            this.InitializeComponent();
            this.InitializeModule();

            this.SetCurrentReport(Lanlavik.Porc.Common.Input.PODisplayDataModesAvailables.Grid);
            base.DisplayDataModeChanged += this.ResultCollectivePeriodResultForm_DisplayDataModeChanged;
            this.xViewControl.Form = this;
            this.xFilterControl.DataContext = this.Module.FilterModule;
        }

        #endregion

        #region Properties
        public ResultCollectivePeriodResultModule Module
        {
            get { return (ResultCollectivePeriodResultModule)this.InternalModule; }
        }

        public override bool IsScrollableDefault
        {
            get
            {
                return false;
            }
        }
        #endregion

        #region Methods

        void ResultCollectivePeriodResultForm_DisplayDataModeChanged(object sender, Lanlavik.ValueChangedEventArgs e)
        {
            this.SetCurrentReport(e.NewValue as Windows.Input.DisplayDataMode);
        }

        public void SaveToExcelExecute()
        {
            Windows.OfficeHelper.PasteInExcelExecute(this.Module, this.xResultCollectivePeriodResultDataGrid);
        }

        private void InitializeModule()
        {
            this.InternalModule = Windows.Data.UIModuleFactory.CreateModule<ResultCollectivePeriodResultModule>();
        }

        private void SetCurrentReport(Windows.Input.DisplayDataMode dataMode)
        {
            this.Module.IsGrid = dataMode == Lanlavik.Porc.Common.Input.PODisplayDataModesAvailables.Grid;

            if (dataMode == Lanlavik.Porc.Common.Input.PODisplayDataModesAvailables.Chart)
            {
                this.Module.ReportManager.SetReportContextStatic(Core.Common.Reports.ReportFunctionalityId.ResultCollectivePeriodResultChart,
                                                                 Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Results.CollectivePeriodResults.ResultCollectivePeriodResultForm.FormTitle"));
            }
            else
            {
                this.Module.ReportManager.SetReportContextDynamic(Core.Common.Reports.ReportFunctionalityId.ResultCollectivePeriodResultGrid,
                                                                  this.xResultCollectivePeriodResultDataGrid);
            }            
        }
        #endregion
        #endregion
    }
}
