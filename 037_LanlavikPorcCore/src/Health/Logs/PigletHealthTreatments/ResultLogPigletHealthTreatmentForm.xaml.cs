/*
 * Code-behind for a XAML form that shows piglet health treatment log results in either a detail
 * grid or a grouped grid. The constructor creates the module, binds the filter control to its
 * filter module and sets the print context. Tab changes tell the module whether the detail tab is
 * being selected, then recompute the print context. A parameter carrying a
 * FilterLogPigletHealthTreatment applies that filter and stores a trimmed copy as the default
 * filter. Printing and Excel export both pick the grid from the filter module's IsDetailView flag.
 */
using System;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Porc.Core.Health.Logs.PigletHealthTreatments
{
    /// <summary>
    /// Interaction logic for ResultLogPigletHealthTreatmentForm.xaml
    /// </summary>
    public partial class ResultLogPigletHealthTreatmentForm
    {
        #region Methods

        /// <summary>
        /// Creates the module with no options; used by the constructor and when a parameter arrives
        /// without a filter while no module exists.
        /// </summary>
        private void InitializeModule()
        {
            InternalModule = UIModuleFactory.CreateModule<ResultLogPigletHealthTreatmentModule>();
        }

        /// <summary>
        /// Used when a filter parameter arrives before any module exists, so the module is created
        /// with LoadWithFilter.
        /// </summary>
        private void InitializeModule(UIModuleOption[] options)
        {
            InternalModule = UIModuleFactory.CreateModule<ResultLogPigletHealthTreatmentModule>(options);
        }

        #endregion

        #region Constructor

        public ResultLogPigletHealthTreatmentForm()
        {
            InitializeComponent();

            InitializeModule();

            PrepareParamChanged += ResultLogPigletHealthTreatmentForm_PrepareParamChanged;

            // Binding and SetCurrentReport both dereference Module, so they must come after
            // InitializeModule.
            xFilterControl.DataContext = Module.FilterModule;
            SetCurrentReport();

            xTabControl.SelectionChanging += XTabControl_SelectionChanging;
        }

        private void XTabControl_SelectionChanging(object sender, Windows.Controls.SelectionChangingEventArgs e)
        {
            // Passes true only when the target tab is the detail tab. The report context is
            // recomputed afterwards from IsDetailView.
            Module.TabControlSelectionChanging(e.TargetTabItem == xTabDetail);
            SetCurrentReport();
        }

        #endregion

        #region Properties

        public ResultLogPigletHealthTreatmentModule Module
        {
            get
            {
                // A direct cast of a null InternalModule yields null, which the parameter handler
                // relies on to detect a missing module.
                return (ResultLogPigletHealthTreatmentModule)InternalModule;
            }
        }

        public override bool IsScrollableDefault
        {
            get
            {
                return false;
            }
        }

        #endregion

        #region Events

        private void ResultLogPigletHealthTreatmentForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            // With no module yet, the module is built here: with LoadWithFilter and the passed
            // filter, or plain when no filter is given.
            if (Module == null)
            {
                if (e.Param != null && e.Param is FilterLogPigletHealthTreatment)
                {
                    InitializeModule(new UIModuleOption[] { POModuleOptions.LoadWithFilter });
                    var tempFiltre = e.Param as FilterLogPigletHealthTreatment;

                    // The deep copy keeps the caller's filter intact. The copy, with health reason
                    // family and therapeutic class selections cleared and
                    // OnlyWithoutHealthReasonFamily reset, becomes the default filter, while the
                    // full original filter is what gets applied.
                    FilterLogPigletHealthTreatment newFilter = CloneableManager.DeepCopy(tempFiltre);
                    if (newFilter != null)
                    {
                        newFilter.HealthReasonFamilyIds.Clear();
                        newFilter.TherapeuticClasseIds.Clear();
                        newFilter.OnlyWithoutHealthReasonFamily = false;
                    }
                    Module.FilterModule.SetDefaultFilter(newFilter);

                    Module.ApplyFilter(e.Param as FilterLogPigletHealthTreatment, true);
                }
                else
                {
                    InitializeModule();
                }
                // The module may have just been created, so the filter control is rebound and the
                // report context reset.
                xFilterControl.DataContext = Module.FilterModule;
                SetCurrentReport();
            }
            else
            {
                if (e.Param != null && e.Param is FilterLogPigletHealthTreatment)
                {
                    // second open is a call with filter
                    if (!Module.Options.Contains(POModuleOptions.LoadWithFilter))
                    {
                        // Checked first so the option is added only once across repeated calls
                        // with a filter.
                        Module.AddOption(POModuleOptions.LoadWithFilter);
                    }

                    var tempFiltre = e.Param as FilterLogPigletHealthTreatment;

                    // Same trimmed-default and full-apply sequence as for a new module.
                    FilterLogPigletHealthTreatment newFilter = CloneableManager.DeepCopy(tempFiltre);
                    if (newFilter != null)
                    {
                        newFilter.HealthReasonFamilyIds.Clear();
                        newFilter.TherapeuticClasseIds.Clear();
                        newFilter.OnlyWithoutHealthReasonFamily = false;
                    }
                    Module.FilterModule.SetDefaultFilter(newFilter);

                    Module.ApplyFilter(e.Param as FilterLogPigletHealthTreatment, true);
                }
                else
                {
                    // Without a filter parameter, an existing module only loses LoadWithFilter; no
                    // filter is applied.
                    if (Module.Options.Contains(POModuleOptions.LoadWithFilter))
                    {
                        Module.RemoveOption(POModuleOptions.LoadWithFilter);
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Detail view prints from the detail grid under its view print id; otherwise the group
        /// grid is used with the group view print id.
        /// </summary>
        private void SetCurrentReport()
        {
            if (Module.FilterModule.IsDetailView)
            {
                Module.ReportManager.SetReportContextDynamic(ReportFunctionalityId.ResultLogPigletHealthTreatmentViewModulePrint, xResultLogPigletHealthTreatmentDataGrid);
            }
            else
            {
                Module.ReportManager.SetReportContextDynamic(ReportFunctionalityId.ResultLogPigletHealthTreatmentGroupViewModulePrint, xResultLogPigletHealthTreatmentGroupDataGrid);
            }
        }

        /// <summary>
        /// Export follows the same detail-or-group grid choice as SetCurrentReport.
        /// </summary>
        public void SaveToExcelExecute()
        {
            if (Module.FilterModule.IsDetailView)
            {
                OfficeHelper.PasteInExcelExecute(Module, xResultLogPigletHealthTreatmentDataGrid);
            }
            else
            {
                OfficeHelper.PasteInExcelExecute(Module, xResultLogPigletHealthTreatmentGroupDataGrid);
            }
        }

    }
}
