/*
 * Builds the form's module on the first parameter change instead of in the constructor, and
 * chooses a filtered load when that parameter is a FilterLogBreedingOutput. That first pass also
 * binds the filter panel, adds hidden remark columns to the grid, sets the report context for the
 * current display mode and subscribes to mode changes. Later parameter changes either reapply a
 * filter or drop the LoadWithFilter option. Every step reads the module through the Module
 * property, which is a cast view of InternalModule.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics.CodeAnalysis;

using Lanlavik.Progiciel.Windows;

using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Input;

using Lanlavik.ComponentModel;

using Lanlavik.Data;



using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Common.Input;
using System.ComponentModel;
using System.Windows.Documents;

namespace Lanlavik.Porc.Core.Breeding.Logs.Outputs
{
    /// <summary>
    /// Logique d'interaction pour ResultLogBreedingOutputForm.xaml
    /// </summary>
    public partial class ResultLogBreedingOutputForm : UIForm
    {
        private void InitializeModule()
        {
            // Created with no options, so the module loads without a filter; the as cast leaves
            // InternalModule null if the factory result is not an IUIModule.
            InternalModule = UIModuleFactory.CreateModule<ResultLogBreedingOutputModule>() as Lanlavik.Windows.Data.Internal.IUIModule;
        }

        private void InitializeModule(UIModuleOption[] options)
        {
            InternalModule = UIModuleFactory.CreateModule<ResultLogBreedingOutputModule>(options) as Lanlavik.Windows.Data.Internal.IUIModule;
        }

        /// <summary>
        /// Specialized Module Property.
        /// </summary>
        public new ResultLogBreedingOutputModule Module
        {
            // Explicit cast: throws if InternalModule holds a module of another type.
            get { return (ResultLogBreedingOutputModule)InternalModule; }
            set { InternalModule = value; }
        }

        public override bool IsScrollableDefault
        {
            get 
            {
                return false;
            }
        }
  
        /// <summary>
        /// Constructeur
        /// </summary>
        public ResultLogBreedingOutputForm()
        {
            InitializeComponent();
         
            // Module stays null until this handler runs for the first parameter.
            PrepareParamChanged += new EventHandler<ParamChangeEventArgs>(ResultLogBreedingOutputForm_PrepareParamChanged);
        }

        #region Ouvrir et Filter
        void ResultLogBreedingOutputForm_PrepareParamChanged(object sender, Windows.ParamChangeEventArgs e)
        {
            // A null module marks the first parameter change, so the one-time setup below runs
            // only here.
            if (Module == null)
            {
                if (e.Param != null && e.Param is FilterLogBreedingOutput)
                {
                    // The option is given at creation so the module is built for a filtered load;
                    // the same filter then becomes the default and is applied.
                    InitializeModule(new UIModuleOption[] { POModuleOptions.LoadWithFilter });
                    Module.FilterModule.SetDefaultFilter(e.Param as FilterLogBreedingOutput);
                    Module.ApplyFilter(e.Param as FilterLogBreedingOutput);
                }
                else
                {
                    InitializeModule();
                }

                // Must follow module creation, since FilterModule is read through Module.
                xFilterControl.DataContext = Module.FilterModule;

                AddRemarkColumns();

                SetCurrentReport(CurrentDisplayDataMode);

                // Subscribing only in the first-pass branch keeps the handler from being attached
                // again on later parameter changes.
                DisplayDataModeChanged += ResultLogBreedingOutputForm_DisplayDataModeChanged;
            }
            else if (e.Param != null && e.Param is FilterLogBreedingOutput)
            {
                // Guard keeps the option from being added twice when successive filter parameters
                // arrive.
                if (!Module.Options.Contains(POModuleOptions.LoadWithFilter))
                {
                    Module.AddOption(POModuleOptions.LoadWithFilter);
                }

                Module.FilterModule.SetDefaultFilter(e.Param as FilterLogBreedingOutput);
                Module.ApplyFilter(e.Param as FilterLogBreedingOutput);
            }
            else if (Module.Options.Contains(POModuleOptions.LoadWithFilter))
            {
                // A non-filter parameter, including null, on an existing module turns the filtered
                // load off.
                Module.RemoveOption(POModuleOptions.LoadWithFilter);
            }
        }

        private void AddRemarkColumns()
        {
            BusinessResult<List<PreviewedRemarkValue>> resultPreview = Module.InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(RemarkConceptKind.Animal, RemarkSubConceptKind.Outputs);

            // Remark columns are added only when the business result passes the check; otherwise
            // the grid keeps only its declared columns.
            if (Module.CheckBusinessResult(resultPreview))
            {
                // Columns bind to RemarkValues and start hidden.
                RemarkColumnHelper.GeneratePreviewedRemarksDisplayColumns(xLogBreedingOutputs, resultPreview.Value, "RemarkValues", null, null, default(RemarkRole), Visibility.Hidden);
                RemarkColumnHelper.GenerateOtherRemarksDisplayColumn(xLogBreedingOutputs, "RemarkValues", "Core.Common.Messages.OtherRemarks", Visibility.Hidden);
            }
        }
        #endregion

        #region Changer le type d'affichage

        private void ResultLogBreedingOutputForm_DisplayDataModeChanged(object sender, ValueChangedEventArgs e)
        {
            // If NewValue is not a DisplayDataMode, dataMode is null, neither branch matches and
            // IsGrid becomes false.
            SetCurrentReport(e.NewValue as DisplayDataMode);
        }

        private void SetCurrentReport(DisplayDataMode dataMode)
        {
            Module.IsGrid = dataMode == PODisplayDataModesAvailables.Grid;

            // Grid mode builds a dynamic report context from the grid; Chart uses a static graphic
            // context; any other mode leaves the report context unchanged.
            if (dataMode == PODisplayDataModesAvailables.Grid)
            {
                Module.ReportManager.SetReportContextDynamic(ReportFunctionalityId.Data, xLogBreedingOutputs, Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Logs.Outputs.ResultLogBreedingOutputForm.FormTitle"));
            }

            if (dataMode == PODisplayDataModesAvailables.Chart)
            {
                Module.ReportManager.SetReportContextStatic(ReportFunctionalityId.Graphic, Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Logs.Outputs.ResultLogBreedingOutputForm.FormTitle"));
            }
        }
        #endregion
    }
}
