using System;

using System.Windows;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Rights;

namespace Lanlavik.Porc.Core.Breeding.Results.SowInputDelays
{
    /// <summary>
    /// List of sow input delays, used to launch a report.
    /// </summary>
    public partial class ResultSowInputDelayForm : Lanlavik.Progiciel.Windows.UIForm
    {
        #region Properties

        /// <summary>
        /// Gets a value indicating whether this instance is scrollable.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is scrollable; otherwise, <c>false</c>.
        /// </value>
        public override bool IsScrollableDefault
        {
            get { return false; }
        }

        /// <summary>
        /// Gets or sets the module of the form.
        /// </summary>
        public ResultSowInputDelayModule Module
        {
            // Cast through object because InternalModule's declared type does not convert directly
            // to ResultSowInputDelayModule.
            get { return (ResultSowInputDelayModule)(object)this.InternalModule; }
            set { this.InternalModule = value; }
        }

        #endregion Properties

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="ResultSowInputDelayForm"/> class.
        /// </summary>
        public ResultSowInputDelayForm()
        {
            InitializeComponent();

            // Module creation waits for the parameter, since whether a filter was passed decides
            // how the module loads.
            this.PrepareParamChanged += new EventHandler<ParamChangeEventArgs>(ResultSowInputDelayForm_PrepareParamChanged);
        }

        /// <summary>
        /// Handles the PrepareParamChanged event of the ResultSowInputDelayForm control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Lanlavik.Windows.ParamChangeEventArgs"/> instance containing the event data.</param>
        void ResultSowInputDelayForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            // A FilterSowInputDelay parameter loads the list already filtered; any other or null
            // parameter gives a default module.
            if (e.Param != null && e.Param is FilterSowInputDelay)
            {
                // The module must exist before the filter is set on its FilterModule and applied.
                this.InitializeModule(POModuleOptions.LoadWithFilter);

                FilterSowInputDelay filter = e.Param as FilterSowInputDelay;
                this.Module.FilterModule.SetDefaultFilter(filter);
                this.Module.ApplyFilter();
            }
            else
            {
                this.InitializeModule();
            }

            // Bound after either branch so the filter panel always points at the module just
            // created, not a previous one.
            xFilterControl.DataContext = this.Module.FilterModule;

            // Called last because the report context needs the created module and the filled grid.
            this.SetCurrentReport();
        }

        #endregion Constructor

        #region Method

        /// <summary>
        /// Creates the module of the form.
        /// </summary>
        private void InitializeModule()
        {
            this.InternalModule = UIModuleFactory.CreateModule<ResultSowInputDelayModule>();
        }

        /// <summary>
        /// Creates the module of the form with the given options.
        /// </summary>
        /// <param name="options">The module options.</param>
        private void InitializeModule(params UIModuleOption[] options)
        {
            this.InternalModule = UIModuleFactory.CreateModule<ResultSowInputDelayModule>(options);
        }

        /// <summary>
        /// This method sets the current report.
        /// </summary>
        private void SetCurrentReport()
        {
            this.Module.ReportManager.SetReportContextDynamic(ReportFunctionalityId.ResultSowInputDelay,
                    xResultSowInputDelays, ApplicationResources.Instance.GetString("Core.Breeding.Results.SowInputDelays.ResultSowInputDelayForm.FormTitle"));
        }
        #endregion Method
    }
}
