/*
 * Loads career integrity check results for the current farm from a service, page by page, and
 * turns each raw record into display rows grouped under a title label. OnInitialized starts the
 * first load, reloads on every manager refresh, and wires the report manager's callbacks. Load
 * collects all pages before calling Format, which can emit a major row, a minor row or both for a
 * single record. Print, export and Excel commands share one rule: they are enabled only while the
 * filtered list holds at least one row. NeedUniqueFieldsData fills the report's header and footer
 * fields by name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using Lanlavik.Data;
using Lanlavik.ServiceModel;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Rights;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Reporting.Data.Behaviors.Request;
using Lanlavik.Reporting.Data;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Input;
using System.Windows.Data;

namespace Lanlavik.Porc.Core.Breeding.Utils.CareerIntegrities
{
    public class ResultCareerIntegrityReportModule : POListModule<UICareerIntegrityReport, ResultCareerIntegrityReport.UICareerIntegrityReportView>
    {
        #region BreedingPreferenceContextProperty

        /// <summary>
        /// Static context property shared by all instances of this module; its Changed handler is
        /// attached in OnInitialized and forces the value back to the default context.
        /// </summary>
        private static UIContextValueProperty<ListOfEntities<UICareerIntegrityReport>, ResultCareerIntegrityReportModule, BreedingPreferenceContext> _breedingPreferenceContextProperty = new UIContextValueProperty<ListOfEntities<UICareerIntegrityReport>, ResultCareerIntegrityReportModule, BreedingPreferenceContext>("BreedingPreferenceContext");

        /// <summary>
        /// Gets or sets the breeding preference context
        /// </summary>
        public BreedingPreferenceContext BreedingPreferenceContext
        {
            get { return GetValue(_breedingPreferenceContextProperty); }
            set
            {
                SetValue(_breedingPreferenceContextProperty, value);
                RaisePropertyChanged("BreedingPreferenceContext");
                // Flipping the flag makes members marked
                // DependOn("BreedingPreferenceContextChanged"), such as
                // AdditionalNumberColumnRightType, re-evaluate even when the same context is
                // assigned again; only the flip matters, not whether the flag is true or false.
                BreedingPreferenceContextChanged = !BreedingPreferenceContextChanged;
            }
        }

        private static void BreedingPreferenceContextProperty_Changed(
            object sender,
            UpdatablePropertyChangedEventArgs<ListOfEntities<UICareerIntegrityReport>, ResultCareerIntegrityReportModule, BreedingPreferenceContext> e)
        {
            // Any change of the context property is answered by assigning DefaultContext through
            // the public setter, which also raises the notification and flips the refresh flag.
            e.EntityView.BreedingPreferenceContext = BreedingPreferenceContext.DefaultContext;
        }

        #endregion

        #region BreedingPreferenceContextChanged

        public static readonly ViewBase<ListOfEntities<UICareerIntegrityReport>>.ViewValueProperty<ResultCareerIntegrityReportModule, bool> BreedingPreferenceContextChangedProperty = new ViewBase<ListOfEntities<UICareerIntegrityReport>>.ViewValueProperty<ResultCareerIntegrityReportModule, bool>("BreedingPreferenceContextChanged");
        /// <summary>
        /// Gets or sets compilation false or true for binding refresh without changing context
        /// </summary>
        public bool BreedingPreferenceContextChanged
        {
            get { return GetValue(BreedingPreferenceContextChangedProperty); }
            set
            {
                SetValue(BreedingPreferenceContextChangedProperty, value);
            }
        }

        #endregion

        #region OnInitialized

        public override void OnInitialized()
		{
			base.OnInitialized();
            // Runs the first load at once, then repeats it on every refresh the manager executes.
            Manager.LoadExecutedDefault(this);
            Manager.RefreshExecuted += this.Manager_RefreshExecuted;

            // The handler is static and receives the module instance through e.EntityView.
            _breedingPreferenceContextProperty.Changed += new EventHandler<Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<ListOfEntities<UICareerIntegrityReport>, ResultCareerIntegrityReportModule, BreedingPreferenceContext>>(BreedingPreferenceContextProperty_Changed);

            // All four print and export commands use the same can-execute predicate as the Excel
            // command.
            this.ReportManager = this.InstanceFor<ReportManager>(ReportManager.Description);
            this.ReportManager.NeedUniqueFieldsData = this.NeedUniqueFieldsData;
            this.ReportManager.PrintPreviewCommandCanExecute = this.OnReportCommandCanExecute;
            this.ReportManager.PrintWithSettingsCommandCanExecute = this.OnReportCommandCanExecute;
            this.ReportManager.QuickPrintCommandCanExecute = this.OnReportCommandCanExecute;
            this.ReportManager.ExportToPdfCommandCanExecute = this.OnReportCommandCanExecute;

            // Rows are shown under one group header for each distinct TitleGroupLabel value.
            this.CurrentItems.GroupDescriptions.Add(new PropertyGroupDescription("TitleGroupLabel"));
        }

        private void Manager_RefreshExecuted(object sender, ExecutedEventArgs e)
        {
            this.Manager.LoadExecutedDefault(this);
        } 

        #endregion

        #region Load

        protected override BusinessResult<IList<UICareerIntegrityReport>> Load()
        {
            BusinessResult<IList<UICareerIntegrityReport>> businessResult = new BusinessResult<IList<UICareerIntegrityReport>>();
            businessResult.Value = new List<UICareerIntegrityReport>();
            List<CareerIntegrityReport> resultList = new List<CareerIntegrityReport>();
            
            // The wait status is shown here but is not hidden anywhere in this method.
            Wait.ShowWaitStatus();

            // A null key requests the first page. Each response's NextKey feeds the next call, at
            // most 5500 records per call. The loop ends when a call fails or no key is returned.
            // For example, if 12000 records come back as pages of 5500, 5500 and 1000 with a key
            // on the first two, three calls are made. FarmId.Value throws if no farm is selected.
            Nullable<Guid> nextKey = null;
            do
            {
                //Chargement sous forme paginée
                PaginatedBusinessResult<Nullable<Guid>, List<CareerIntegrityReport>> result = ServiceProviderHelper<ICareerIntegrityService>.Instance.CheckInvalidateReportCareerSow(
                    new List<Guid>() { NavigationDataProvider.GlobalNavigationContext.FarmId.Value },
                    UserContext.Current.Specification.Id,
                    nextKey,
                    5500);

                // Merge accumulates the status of every page. After a failure, IsSuccess stays
                // false, the failing page's records are skipped and the loop stops.
                businessResult.Merge(result);

                if (businessResult.IsSuccess)
                {
                    nextKey = result.NextKey;
                    resultList.AddRange(result.Value);
                }

            } while (businessResult.IsSuccess && nextKey.HasValue);

            // Records from pages that succeeded before a failure are still formatted and returned
            // along with the failed status.
            businessResult.Value = Format(resultList);

            this.RefreshReportingContextualRibbon();
            return businessResult;
        }

        /// <summary>
        /// Gets the right of the additional number column
        /// </summary>
        [DependOnAttribute("BreedingPreferenceContextChanged")]
        public RightType AdditionalNumberColumnRightType
        {
            get
            {
                // The additional number column is shown only when the farm preferences enable
                // input of an additional number. The DependOn attribute re-reads this value each
                // time the refresh flag flips.
                return BreedingPreferenceContext.PreferenceInputFarm.IsInputAdditionalNo ? RightType.Normal : RightType.None;
            }
        }

        public RightType ProductionUnitColumnRightType
        {
            get
            {
                // The production unit column is shown only when the current navigation context has
                // many breeding production units. It has no DependOn link to the refresh flag.
                return this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.HasManyBreedingProductionUnit ? RightType.Normal : RightType.None;
            }
        }

        public static List<UICareerIntegrityReport> Format(List<CareerIntegrityReport> report)
        {
            // A null list throws, while an empty list yields an empty result.
            if (report == null)
            {
                throw new ArgumentNullException("report");
            }

            List<UICareerIntegrityReport> result = new List<UICareerIntegrityReport>();
            foreach (CareerIntegrityReport item in report)
            {
                // A record that is both a major and a minor error produces two rows. The major
                // row's label is built with true, and the minor row's with false. The culled flag
                // picks the culled variant of each title.
                if (CareerIntegrityRule.IsCareerMajorError(item))
                {
                    result.Add(new UICareerIntegrityReport()
                    {
                        BreederId = item.BreederId,
                        AdditionalNo = item.AdditionalNo,
                        ProductionUnitId = item.ProductionUnitId,
                        RegisterNo = item.RegisterNo,
                        EarTagNo = item.EarTagNo,
                        Parity = item.Parity,
                        EventKind = item.EventKind,
                        EventDate = item.EventDate,
                        TitleGroup = item.IsCulled ? CareerIntegrityTitle.MajorReportCulled : CareerIntegrityTitle.MajorReport,
                        IntegrityProblemLabel = CareerIntegrityRule.BuildIntegrityProblemLabel(item, true),
                        IsIntegrityError = true,
                        IsCulled = item.IsCulled
                    });
                }

                if (CareerIntegrityRule.IsCareerMinorError(item))
                {
                    result.Add(new UICareerIntegrityReport()
                    {
                        BreederId = item.BreederId,
                        AdditionalNo = item.AdditionalNo,
                        ProductionUnitId = item.ProductionUnitId,
                        RegisterNo = item.RegisterNo,
                        EarTagNo = item.EarTagNo,
                        Parity = item.Parity,
                        EventKind = item.EventKind,
                        EventDate = item.EventDate,
                        TitleGroup = item.IsCulled ? CareerIntegrityTitle.MinorReportCulled : CareerIntegrityTitle.MinorReport,
                        IntegrityProblemLabel = CareerIntegrityRule.BuildIntegrityProblemLabel(item, false),
                        IsIntegrityError = false,
                        IsCulled = item.IsCulled
                    });
                }
            }

            return result;
        }

        #endregion

        #region Reports

        public ReportManager ReportManager { get; set; }

        #region OnReportCommandCanExecute Event

        /// <summary>
        /// Returns false both when there is no collection and when filtering leaves zero visible
        /// rows.
        /// </summary>
        private bool OnReportCommandCanExecute()
        {
            return this.CurrentItems != null && this.CurrentItems.FilteredCount > 0;
        }

        #endregion

        #region NeedUniqueFieldsData Event

        protected void NeedUniqueFieldsData(NeedUniqueFieldsDataEventArgs e)
        {
            // Fields whose names match no case are left unchanged.
            if (e == null)
            {
                throw new ArgumentNullException("e");
            }

            POContext poContext = this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext;

            foreach (FieldData fieldData in e.FieldsData)
            {
                switch (fieldData.Field.Name)
                {
                    case "UF_FARMNAME":
                        // Without a farm id the farm name field is not set. If loading the farm
                        // fails or returns no farm, the id is printed instead, formatted as a GUID
                        // with hyphens ("D").
                        if (poContext.FarmId.HasValue)
                        {
                            BusinessResult<Farm> businessResult = this.InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadFarm(poContext, poContext.FarmId.Value);
                            fieldData.Value = businessResult.IsSuccess && businessResult.Value != null ? businessResult.Value.Name : poContext.FarmId.Value.ToString("D", CultureInfo.CurrentCulture);
                        }
                        break;
                    case "UF_TITLE":
                        // The form title resource is upper-cased using the current culture.
                        fieldData.Value = ApplicationResources.Instance.GetString("//Core.Breeding.Utils.CareerIntegrities.ResultCareerIntegrityReportForm.FormTitle").ToUpper(CultureInfo.CurrentCulture);
                        break;
                    case "UF_SHOWTITLE":
                        // Setting the field to 1 asks the report to display its title.
                        fieldData.Value = 1;
                        break;
                    case "UF_DETAIL_LINE1":
                        // All three detail lines are printed blank.
                        fieldData.Value = string.Empty;
                        break;
                    case "UF_DETAIL_LINE2":
                        fieldData.Value = string.Empty;
                        break;
                    case "UF_DETAIL_LINE3":
                        fieldData.Value = string.Empty;
                        break;
                    case "UF_APPNAME":
                        // The footer resource is used as a format, filled with the application
                        // name and Application.Current.Millesime.
                        fieldData.Value = ApplicationResources.Instance.GetString("//Application.Main.ReportFooter", ApplicationResources.Instance.GetString("//Application.Main.ApplicationName"), Application.Current.Millesime);
                        break;
                }
            }
        }

        #endregion

        #region RefreshReportingContextualRibbon

        protected void RefreshReportingContextualRibbon()
        {
            // Called at the end of Load so the Excel command re-queries its can-execute state
            // against the newly loaded rows.
            this.SaveToExcelCommand.Refresh();
            // The report manager can be null here if a load runs before OnInitialized assigns it.
            if (ReportManager != null)
            {
                this.ReportManager.RefreshReportingContextualRibbon();
            }
        }

        #endregion

        #endregion

        #region SaveToExcel command

        public ViewCommand SaveToExcelCommand
        {
            get { return GetValue(SaveToExcelCommandProperty); }
        }

        public static readonly ViewCommandProperty<ResultCareerIntegrityReportModule> SaveToExcelCommandProperty = new ViewCommandProperty<ResultCareerIntegrityReportModule>("SaveToExcelCommand"
            , SaveToExcelCommandProperty_Execute
            , SaveToExcelCommandProperty_CanExecute
            , new IExtendedInputGesture[0]);

        private static void SaveToExcelCommandProperty_CanExecute(object sender, ViewCommandCanExecuteEventArgs<ResultCareerIntegrityReportModule> e)
        {
            e.CanExecute = e.EntityView.OnSaveToExcelCanExecute();
        }

        private static void SaveToExcelCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ResultCareerIntegrityReportModule> e)
        {
            // The module performs no export itself; the form proxy's SaveToExcelExecute does the
            // work.
            Lanlavik.Windows.UIFormProxy<ResultCareerIntegrityReportFormProxy>.Instance.SaveToExcelExecute();
        }

        /// <summary>
        /// Same rule as OnReportCommandCanExecute. It is virtual, so a derived module can change
        /// when the Excel export is allowed.
        /// </summary>
        public virtual bool OnSaveToExcelCanExecute()
        {
            return this.CurrentItems != null && this.CurrentItems.FilteredCount > 0;
        }

        #endregion
    }
}
