/*
 * Form that shows the breeding entry log results and builds its module only when the first
 * parameter arrives. If that parameter is a FilterLogBreedingEntry, the module is created with
 * LoadWithFilter and the filter is set as default and applied. Otherwise a plain module is
 * created. That first pass also binds the filter control, adds the remark columns and registers
 * the report context. Later parameters only add and reapply a filter, or remove the LoadWithFilter
 * option.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Xaml;

using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Rights;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;

namespace Lanlavik.Porc.Core.Breeding.Logs.Entries
{
    public partial class ResultLogBreedingEntryForm : UIForm
    {
        #region Enteteet

        private void InitializeModule()
        {
            // InternalModule is the backing store read and written by the Module property.
            InternalModule = UIModuleFactory.CreateModule<ResultLogBreedingEntryModule>();
        }

        private void InitializeModule(UIModuleOption[] options)
        {
            InternalModule = UIModuleFactory.CreateModule<ResultLogBreedingEntryModule>(options);
        }

        #region Proprietes

        public ResultLogBreedingEntryModule Module
        {
            // Cast of InternalModule, which stays null until the PrepareParamChanged handler
            // creates a module.
            get { return (ResultLogBreedingEntryModule)InternalModule; }
            set { InternalModule = value; }
        }

        public override bool IsScrollableDefault
        {
            get { return false; }
        }

        #endregion

        #region Constructeur

        /// <summary>
        /// The module is not created here but in the PrepareParamChanged handler below.
        /// </summary>
        public ResultLogBreedingEntryForm()
        {
            InitializeComponent();
            PrepareParamChanged += new EventHandler<ParamChangeEventArgs>(ResultLogBreedingEntryForm_PrepareParamChanged);
        }
        #endregion

        #region Méthodes

        private void ResultLogBreedingEntryForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            if (Module == null)
            {
                // Any other parameter, including null, creates a module with no options.
                if (e.Param != null && e.Param is FilterLogBreedingEntry)
                {
                    InitializeModule(new UIModuleOption[] { POModuleOptions.LoadWithFilter });

                    // The filter is stored as default first and then applied with the same object.
                    Module.FilterModule.SetDefaultFilter(e.Param as FilterLogBreedingEntry);
                    Module.ApplyFilter(e.Param as FilterLogBreedingEntry);
                }
                else
                {
                    InitializeModule();
                }

                // Binding happens after either branch, so the filter control always uses the
                // module just created.
                xFilterControl.DataContext = Module.FilterModule;

                // Remark columns and the report context are set up only on this first creation,
                // and later parameter changes leave them as they are.
                AddRemarkColumns();
                //Context du rapport
                SetCurrentReport();
            }
            else
            {
                if (e.Param != null && e.Param is FilterLogBreedingEntry)
                {
                    // Checking first keeps LoadWithFilter from being added twice when filters
                    // arrive repeatedly.
                    if (!Module.Options.Contains(POModuleOptions.LoadWithFilter))
                    {
                        Module.AddOption(POModuleOptions.LoadWithFilter);
                    }

                    Module.FilterModule.SetDefaultFilter(e.Param as FilterLogBreedingEntry);
                    Module.ApplyFilter(e.Param as FilterLogBreedingEntry);
                }
                else
                {
                    // A non-filter parameter only drops the option and neither reapplies nor
                    // resets the current filter.
                    if (Module.Options.Contains(POModuleOptions.LoadWithFilter))
                    {
                        Module.RemoveOption(POModuleOptions.LoadWithFilter);
                    }
                }
            }
        }

        private void AddRemarkColumns()
        {
            // Loads the previewed remark values for the log breeding entry sub-concept of entries.
            var remarkValues = Module.InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(RemarkConceptKind.Entries, RemarkSubConceptKind.LogBreedingEntry);
            // If CheckBusinessResult rejects the result, no remark columns are added and the grid
            // keeps its existing columns.
            if (Module.CheckBusinessResult(remarkValues))
            {
                // Previewed remark columns bind through the "RemarkValues" path and start hidden,
                // followed by one hidden column for other remarks.
                RemarkColumnHelper.GeneratePreviewedRemarksDisplayColumns(xLogBreedingEntries, remarkValues.Value, "RemarkValues", null, null, RemarkRole.None, Visibility.Hidden);
                RemarkColumnHelper.GenerateOtherRemarksDisplayColumn(xLogBreedingEntries, "RemarkValues", "Core.Common.Messages.OtherRemarks", Visibility.Hidden);
            }
        }
        /// <summary>
        /// Indique le rapport associe au formulaire courant.
        /// </summary>
        private void SetCurrentReport()
        {
            // The form title string from the application resources is passed along with the grid
            // to the report context.
            Module.ReportManager.SetReportContextDynamic(ReportFunctionalityId.BreedingEntryLogs, xLogBreedingEntries, Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Logs.Entries.ResultLogBreedingEntryForm.FormTitle"));
        }

        #endregion
        #endregion
    }
}
