/*
 * Drives a gestation-flow result view for sows: a view-model module over a UIGestationFlowSow item
 * that sizes a pregnancy-sow grid row, offers print and Excel export commands, previews a sow
 * life-history card, and fills custom report fields. A type-wide handler on the view's Initialized
 * event is routed to the owning module, which sets Cell1Height from ShowPregnancySows.
 * OnInitialized creates the ReportManager and registers NeedUniqueFieldsData with it, and printing
 * uses that manager afterwards. Both commands take the grid passed as the command parameter and
 * act only when the collection behind that grid has rows.
 */
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Reports;
using Lanlavik.Porc.Core.Breeding.Results.GestationFlows.ResultGestationFlowSow;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Rights;
using System;
using System.Collections.Generic;
using System.Windows;
using Lanlavik.Reporting.Data;
using Lanlavik.Reporting.Data.Behaviors.Request;
namespace Lanlavik.Porc.Core.Breeding.Results.GestationFlows
{
    public class ResultGestationFlowSowModule : POItemModule<UIGestationFlowSow, UIGestationFlowSowView>
    {
        /// <summary>The print command property</summary>
        public static readonly ViewCommandProperty<ResultGestationFlowSowModule> PrintCommandProperty = new ViewCommandProperty<ResultGestationFlowSowModule>("PrintCommand", OnPrintExecute);

        /// <summary>
        /// Registered the same way as the print command, with OnSaveToExcelCommandExecute as its
        /// handler.
        /// </summary>
        public static readonly ViewCommandProperty<ResultGestationFlowSowModule> SaveToExcelCommandProperty = new ViewCommandProperty<ResultGestationFlowSowModule>("SaveToExcelCommand", OnSaveToExcelCommandExecute);

        /// <summary>
        /// Set only by the initialized handler. The auto-property raises no change notice itself,
        /// so that handler raises it by name.
        /// </summary>
        public GridLength Cell1Height { get; set; }

        /// <summary>
        /// Attaches the initialized handler once for the type; it runs on the module of the
        /// initialized view.
        /// </summary>
        static ResultGestationFlowSowModule()
        {
            UIGestationFlowSowView.UIGestationFlowSowViewInstance.Initialized += OnUIGestationFlowSowViewInstance_Initialized;
        }

        public ResultGestationFlowSowModule() : base()
        {
        }

        private static void OnUIGestationFlowSowViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<UIGestationFlowSow, UIGestationFlowSowView> e)
        {
            // The handler is static and attached for the whole type, so the as-cast skips views
            // whose module is not a ResultGestationFlowSowModule.
            var module = e.EntityView.Module as ResultGestationFlowSowModule;
            if (module != null)
            {
                module.UIGestationFlowSowViewInstance_Initialized(sender, e);
            }
        }

        private void UIGestationFlowSowViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<UIGestationFlowSow, UIGestationFlowSowView> e)
        {
            // ShowPregnancySows is nullable: only true gives the row a 2* share, while false or
            // null collapses it to 0 pixels. RaisePropertyChanged must follow so bindings pick up
            // the new height.
            Cell1Height = e.EntityView.ShowPregnancySows == true ? new GridLength(2, GridUnitType.Star) : new GridLength(0);
            RaisePropertyChanged("Cell1Height");
        }

        /// <summary>
        /// This method is called on initialization of view model instance.
        /// </summary>
        public override void OnInitialized()
        {
            base.OnInitialized();
            // ReportManager stays null until this runs, and OnPrintExecute dereferences it.
            ReportManager = InstanceFor<ReportManager>(ReportManager.Description);
            // Registers the delegate that fills the UF_ report fields from the current item and
            // navigation context.
            ReportManager.NeedUniqueFieldsData = NeedUniqueFieldsData;
        }
        /// <summary> The Function showResult. This method shows the result report. </summary>
        /// <param name="breederId">breeder identifier.</param>
        public void ShowResult(Guid breederId)
        {
            // The right type of this function gates the preview. Only EnabledAndHidden together
            // with a non-empty breeder id shows the card; any other right, or an empty Guid, does
            // nothing.
            RightType reportRight = FunctionManager.Instance.GetFunction("Ribbon_RE_Breeding_ReportLifeHistorySowCard").RightType;
            if (reportRight == RightType.EnabledAndHidden && !GuidHelper.IsNullOrEmpty(breederId))
            {
                // The preview gets a one-element id list, and its business result goes through
                // CheckBusinessResult.
                CheckBusinessResult(BreedingReportManager.ShowPreview(ReportFunctionalityId.BreedingLifeHistoryCardSow, new List<Guid> { breederId }));
            }
        }

        /// <summary>Gets the value of the PrintCommand property.</summary>
        public ViewCommand PrintCommand
        {
            get { return GetValue<ViewCommand>(PrintCommandProperty); }
        }

        /// <summary>Executes the print command on the view of the module</summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">Event arguments.</param>
        private static void OnPrintExecute(object sender, ViewCommandExecutedEventArgs<ResultGestationFlowSowModule> e)
        {
            // hasData stays false when the parameter is not an ExtendedDataGrid, so a null or
            // different parameter prints nothing.
            bool hasData = false;
            ExtendedDataGrid extendedDataGrid = e.Parameter as ExtendedDataGrid;
            if(extendedDataGrid != null)
            {
                // The grid name picks the source: xGridGestationFlow checks PregnancySows, and any
                // other grid name checks GestationExitSows.
                if(extendedDataGrid.Name == "xGridGestationFlow")
                {
                    hasData = !e.EntityView.CurrentItem.PregnancySows.IsNullOrEmpty();
                }
                else
                {
                    hasData = !e.EntityView.CurrentItem.GestationExitSows.IsNullOrEmpty();
                }
            }
            if(hasData)
            {
                // Passes the grid and CoveredSowsList to the manager under the
                // ResultGestationFlowSow report id, then asks for a preview.
                e.EntityView.ReportManager.SetReportContextDynamic(ReportFunctionalityId.ResultGestationFlowSow, (ExtendedDataGrid)e.Parameter, e.EntityView.CurrentItem.CoveredSowsList);
                e.EntityView.ReportManager.CreatePreview(true);
            }
        }

        /// <summary>Gets the value of the SaveToExcelCommand property.</summary>
        public ViewCommand SaveToExcelCommand
        {
            get { return GetValue<ViewCommand>(SaveToExcelCommandProperty); }
        }

        /// <summary>Executes the save to excel command on the view of the module</summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">Event arguments.</param>
        private static void OnSaveToExcelCommandExecute(object sender, ViewCommandExecutedEventArgs<ResultGestationFlowSowModule> e)
        {
            // Same data check as printing. The cast on the export line cannot fail, because
            // hasData only becomes true when the parameter was an ExtendedDataGrid.
            bool hasData = false;
            ExtendedDataGrid extendedDataGrid = e.Parameter as ExtendedDataGrid;
            if (extendedDataGrid != null)
            {
                if (extendedDataGrid.Name == "xGridGestationFlow")
                {
                    hasData = !e.EntityView.CurrentItem.PregnancySows.IsNullOrEmpty();
                }
                else
                {
                    hasData = !e.EntityView.CurrentItem.GestationExitSows.IsNullOrEmpty();
                }
            }
            if (hasData)
            {
                OfficeHelper.PasteInExcelExecute(e, (ExtendedDataGrid)e.Parameter);
            }
        }

        /// <summary>
        /// Assigned in OnInitialized and null before that.
        /// </summary>
        public ReportManager ReportManager { get; set; }

      /// <summary>
      /// Fills the values of recognised custom field names from CurrentItem and the current
      /// navigation context. Fields with other names are left as they are.
      /// </summary>
      private void NeedUniqueFieldsData(NeedUniqueFieldsDataEventArgs e)
        {
            // The navigation context is read once per request and shared by every field in the
            // loop.
            POContext POContext = InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext;
            foreach (FieldData fieldData in e.FieldsData)
            {
                switch (fieldData.Field.Name)
                {
                    case "UF_FARMNAME":
                        // Without a farm id, the farm-name field keeps whatever value it had.
                        if(POContext.FarmId != null)
                        {
                            BusinessResult<Farm> farm = InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadFarm(POContext, POContext.FarmId.Value);
                            // If the load fails or returns no farm, the farm Guid itself is shown
                            // in "D" format: 32 hex digits in hyphenated groups.
                            string farmName = (!farm.IsSuccess || farm.Value == null ? POContext.FarmId.Value.ToString("D", System.Globalization.CultureInfo.CurrentCulture) : farm.Value.Name);

                            List<string> productionUnits = new List<string>();
                            // Only the current item's production unit is loaded, so the list holds
                            // exactly one entry: its SiteNumber, or the unit's Guid when loading
                            // fails.
                            BusinessResult<ProductionUnit> productionUnitResult = InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadProductionUnit(POContext, CurrentItem.ProductionUnitId);
                            productionUnits.Add(!productionUnitResult.IsSuccess || productionUnitResult.Value == null ? CurrentItem.ProductionUnitId.ToString("D", System.Globalization.CultureInfo.CurrentCulture) : productionUnitResult.Value.SiteNumber);

                            // ReportRule combines the farm name with the site numbers, using a
                            // comma as separator.
                            fieldData.Value = ReportRule.GetFarmNameAndSiteNumbers(farmName, productionUnits, ",");
                        }
                        break;
                    
                    case "UF_DETAIL_LINE1":
                        // Null or empty exit kinds fall through to the else branch, which uses the
                        // single GestationFlowKind instead.
                        if (!CurrentItem.BatchExitKinds.IsNullOrEmpty())
                        {
                            string causes = string.Empty;
                            foreach (BatchExitKind item in CurrentItem.BatchExitKinds)
                            {
                                // A comma goes before every item except the first. Two kinds whose
                                // resource strings are A and B give "A,B", with no trailing
                                // separator.
                                causes += causes.IsNullOrEmpty() ? string.Empty :  ",";
                                causes += EnumHelper.GetResourceString(item);
                            }
                            // Causes are shown for three filter shapes: a covering start date with
                            // no batch, flow kind or week; a batch name with no start date or
                            // week; or any week order. ShowPregnancySows being true blocks the
                            // first two shapes, and every other case blanks the field.
                            fieldData.Value = (CurrentItem.ShowPregnancySows != true && CurrentItem.GestationFlowKind == null && CurrentItem.BatchName.IsNullOrEmpty()
                                               && CurrentItem.CoveringStartDate != null && CurrentItem.WeekOrder == null) ||
                                              (CurrentItem.ShowPregnancySows != true && !CurrentItem.BatchName.IsNullOrEmpty()
                                               && CurrentItem.CoveringStartDate == null && CurrentItem.WeekOrder == null) ||
                                              CurrentItem.WeekOrder != null ? ApplicationResources.Instance.GetString("Core.Breeding.Results.GestationFlows.ResultGestationFlowSowForm.Causes", causes) :
                                              string.Empty;
                        }
                        else
                        {
                            // With no exit kinds, the flow kind's resource text fills the Causes
                            // template; when no kind is set, the field is empty.
                            fieldData.Value = CurrentItem.GestationFlowKind != null ? ApplicationResources.Instance.GetString("Core.Breeding.Results.GestationFlows.ResultGestationFlowSowForm.Causes",  EnumHelper.GetResourceString(CurrentItem.GestationFlowKind)) : string.Empty;                                          
                        }
                        break;

                    case "UF_TITLE":
                        // Conditions are tried in order and the first match wins: exit kinds with
                        // a date range, exit kinds with a batch, exit kinds with a week, then the
                        // same date-range and batch shapes keyed on GestationFlowKind. If none
                        // match, CoveredSowsList becomes the title. For example, any exit kinds
                        // plus WeekOrder 12 give the week title whatever ShowPregnancySows holds.
                        fieldData.Value = (CurrentItem.ShowPregnancySows != true && !CurrentItem.BatchExitKinds.IsNullOrEmpty()
                                           && CurrentItem.GestationFlowKind == null && CurrentItem.BatchName.IsNullOrEmpty() 
                                           && CurrentItem.CoveringStartDate != null && CurrentItem.WeekOrder == null) ? ApplicationResources.Instance.GetString("Core.Breeding.Results.GestationFlows.ResultGestationFlowSowForm.CoveredSowsListExit", CurrentItem.CoveringStartDate, CurrentItem.CoveringEndDate) :
                                          (CurrentItem.ShowPregnancySows != true && !CurrentItem.BatchExitKinds.IsNullOrEmpty() 
                                           && !CurrentItem.BatchName.IsNullOrEmpty() && CurrentItem.CoveringStartDate == null 
                                           && CurrentItem.WeekOrder == null) ? ApplicationResources.Instance.GetString("Core.Breeding.Results.GestationFlows.ResultGestationFlowSowForm.CoveredSowsListExitBatch", CurrentItem.BatchName) :
                                          (!CurrentItem.BatchExitKinds.IsNullOrEmpty() && CurrentItem.WeekOrder != null) ? ApplicationResources.Instance.GetString("Core.Breeding.Results.GestationFlows.ResultGestationFlowSowForm.CoveredSowsListExitWeek", CurrentItem.WeekOrder) :
                                          (CurrentItem.ShowPregnancySows != true && CurrentItem.GestationFlowKind != null && CurrentItem.BatchName.IsNullOrEmpty() &&
                                            CurrentItem.CoveringStartDate != null && CurrentItem.WeekOrder == null) ? ApplicationResources.Instance.GetString("Core.Breeding.Results.GestationFlows.ResultGestationFlowSowForm.CoveredSowsListExit", CurrentItem.CoveringStartDate, CurrentItem.CoveringEndDate) :
                                          (CurrentItem.ShowPregnancySows != true && CurrentItem.GestationFlowKind != null && !CurrentItem.BatchName.IsNullOrEmpty() && 
                                          CurrentItem.CoveringStartDate == null && CurrentItem.WeekOrder == null) ? ApplicationResources.Instance.GetString("Core.Breeding.Results.GestationFlows.ResultGestationFlowSowForm.CoveredSowsListExitBatch", CurrentItem.BatchName) :
                                          CurrentItem.CoveredSowsList;
                        break;

                    case "UF_SHOWTITLE":
                        // Set to 1 for every item, with no condition.
                        fieldData.Value = 1;
                        break;

                    case "UF_APPNAME":
                        // Footer text built from the application name resource and the running
                        // application's Millesime value.
                        fieldData.Value = ApplicationResources.Instance.GetString("Application.Main.ReportFooter", ApplicationResources.Instance.GetString("Application.Main.ApplicationName"), Lanlavik.Progiciel.Windows.Application.Current.Millesime);
                        break;

                    default:
                        break;
                }
            }
        }
    }

}
