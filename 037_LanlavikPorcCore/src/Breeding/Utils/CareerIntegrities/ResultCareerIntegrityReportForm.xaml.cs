/*
 * Shows the career integrity report in a form: the constructor builds the XAML components, creates
 * the module, then registers the report control with the module's report manager under a localized
 * title. Excel export reuses that same control and module.
 */
namespace Lanlavik.Porc.Core.Breeding.Utils.CareerIntegrities
{
    using System.Text;
    using System.Windows;
    using System.Windows.Controls;

    using Lanlavik.Data;
    using Lanlavik.Windows.Controls;
    using Lanlavik.Windows.Data;
    using Lanlavik.Porc.Core.Common.Reports;
    using Lanlavik.Porc.Core.Company;
    using Lanlavik.Windows;
    using Lanlavik;

    /// <summary>
    /// Form <see cref="ResultCareerIntegrityReportForm"/>
    /// </summary>
    public partial class ResultCareerIntegrityReportForm
    {
        public override bool IsScrollableDefault
        {
            get
            {
                return false;
            }
        }

        void InitializeModule()
        {
            // The Module property casts InternalModule back to this type, so this must run before
            // anything reads Module.
            base.InternalModule = UIModuleFactory.CreateModule<ResultCareerIntegrityReportModule>();
        }

        /// <summary>
        /// Get module : 
        /// </summary>
        public new ResultCareerIntegrityReportModule Module { get { return (ResultCareerIntegrityReportModule)base.InternalModule; } }

        #region Init and Dispose

        /// <summary>
        /// Ctor
        /// </summary>
        public ResultCareerIntegrityReportForm()
        {
            this.InitializeComponent();

            // The order matters: xCareerIntegrityReport exists only after InitializeComponent, and
            // SetCurrentReport needs the module created here.
            this.InitializeModule();

            this.SetCurrentReport();
        }
        #endregion

        private void SetCurrentReport()
        {
            this.Module.ReportManager.SetReportContextDynamic(ReportFunctionalityId.CareerIntegrityReport, this.xCareerIntegrityReport, Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Utils.CareerIntegrities.ResultCareerIntegrityReportForm.FormTitle"));
        }

        /// <summary>
        /// SaveToExcelExecute Process Executed
        /// </summary>
        public void SaveToExcelExecute()
        {
            // Exports the report control that SetCurrentReport registered, using the module
            // created in the constructor.
            OfficeHelper.PasteInExcelExecute(this.Module, this.xCareerIntegrityReport, null);
        }
    }
}
