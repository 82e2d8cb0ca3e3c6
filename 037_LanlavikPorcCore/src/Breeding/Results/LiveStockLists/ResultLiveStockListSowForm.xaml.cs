using Lanlavik;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows.Data;

namespace Lanlavik.Porc.Core.Breeding.Results.LiveStockLists
{
    /// <summary>
    /// Form to display live stock list of sows.
    /// </summary>
    public partial class ResultLiveStockListSowForm : UIForm
    {
        #region Properties

        /// <summary>
        /// Gets or sets the data module.
        /// </summary>
        /// <value>The UI module of data.</value>
        public ResultLiveStockListSowModule Module
        {
            // The cast assumes InternalModule holds a ResultLiveStockListSowModule, as
            // InitializeModule assigns.
            get { return (ResultLiveStockListSowModule)InternalModule; }
            set { InternalModule = value; }
        }

        /// <summary>
        /// Get the default scrollable value for the form. By default the forms are scrollable.
        /// </summary>
        public override bool IsScrollableDefault
        {
            // Not scrollable, so the star-sized grid row is bounded by the form's height.
            get { return false; }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ResultLiveStockListSowForm"/> class.
        /// </summary>
        public ResultLiveStockListSowForm()
        {
            InitializeComponent();
            InitializeModule();
            // Runs after InitializeModule, because the report context is set through
            // Module.ReportManager and Module reads InternalModule, which is only assigned there.
            SetCurrentReport();
        }

        /// <summary>
        /// Initialize the module.
        /// </summary>
        private void InitializeModule()
        {
            InternalModule = UIModuleFactory.CreateModule<ResultLiveStockListSowModule>();
        }

        /// <summary>
        /// Set the current reportin the Module based on it's report grid.
        /// </summary>
        private void SetCurrentReport()
        {
            // The report is built from the xLiveStockListSows grid, so printing reflects that
            // grid; InitializeComponent must already have run.
            Module.ReportManager.SetReportContextDynamic(ReportFunctionalityId.ResultLiveStockListSow,
                xLiveStockListSows,
                ApplicationResources.Instance.GetString(
                    "Core.Breeding.Results.LiveStockLists.ResultLiveStockListSowForm.FormTitle"));
        }
        #endregion Constructors
    }
}
