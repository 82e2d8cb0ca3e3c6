/*
 * Drives a list screen of the sows in one breeding batch, whose rows are fetched from a service
 * page by page once the filter module holds a production unit and a batch. OnInitialized ties the
 * filter module to this module with a default filter for the current production unit. A static
 * handler on the filter view's production unit property flips ProductionUnitChanged, so the column
 * rights that depend on it are evaluated again. Column rights come from breeding and health
 * preferences and the installed licence. The module also answers the report manager, filling
 * header and footer fields from the loaded rows, the farm, the batch and the current view, and
 * enlarging column fonts when the user's farm preference asks for it.
 */
#region Import

using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;

using Lanlavik.Porc.Common.Administration;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Breeding.WorkSheets.BatchSows.ResultWorkSheetBreedingBatchSow;
using Lanlavik.Porc.Core.Common.Reports;
using Lanlavik.Porc.Core.Breeding.Reports;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Common.Views;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Health.Preferences;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Breeding.Batches;

using Lanlavik.Data;
using Lanlavik.Reporting.Windows;
using Lanlavik.Reporting.Data.Behaviors.Request;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Rights;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Progiciel.ServiceModel;


#endregion

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.BatchSows
{
   /// <summary>
   /// Defines the module ResultWorkSheetBreedingBatchSowModule.
   /// </summary>
   public class ResultWorkSheetBreedingBatchSowModule : POLogListModule<WorkSheetBreedingBatchSow,
                                                                        WorkSheetBreedingBatchSowView,
                                                                        FilterWorkSheetBreedingBatchSow,
                                                                        FilterWorkSheetBreedingBatchSowView,
                                                                        FilterWorkSheetBreedingBatchSowModule>
   {  
      #region Properties

      #region PreferenceInputProductionUnit

      /// <summary>
      /// Gets the input preference of the current production unit.
      /// </summary>
      public PreferenceInputProductionUnit PreferenceInputProductionUnit
      {
         get
         {
            // Looked up on every read from the production unit of the current navigation context,
            // so the result follows navigation without any caching here.
            return BreedingPreferenceContext.GetPreferenceInputProductionUnit(InstanceFor<NavigationDataProvider>().CurrentNavigationContext.ProductionUnitId.Value);
         }
      }
      
      #endregion

      #region PreferenceHealthProductionUnit

      /// <summary>
      /// Gets the preference Health ProductionUnit.
      /// </summary>
      public PreferenceHealthProductionUnit PreferenceHealthProductionUnit
      {
         get
         {
            // A new health preference context is built on each read; nothing is kept between
            // calls.
            var preferenceHealthProductionUnit = new 
                                                PreferenceHealthContext().
                                                                  GetPreferenceHealthProductionUnit
                                                                  (InstanceFor<NavigationDataProvider>().
                                                                  CurrentNavigationContext.
                                                                  ProductionUnitId.Value);

            if (preferenceHealthProductionUnit != null)
               return preferenceHealthProductionUnit;

            // When no preference is stored, a default instance is returned, so callers such as
            // ChineWithdrawalPeriodColumnRightType can read its flags without a null check.
            return new PreferenceHealthProductionUnit();
         }
      }

      #endregion
      
      #region ProductionUnitChanged
      
      /// <summary>
      /// Property ProductionUnitChanged.
      /// </summary>
      public static readonly 
         ViewBase <ListOfEntities<WorkSheetBreedingBatchSow>>.
                              ViewValueProperty
                                       <ResultWorkSheetBreedingBatchSowModule, bool> ProductionUnitChangedProperty
            = new ViewValueProperty<ResultWorkSheetBreedingBatchSowModule, bool>("ProductionUnitChanged");

      /// <summary>
      /// Gets or sets ProductionUnitChanged.
      /// </summary>
      public bool ProductionUnitChanged
      {
         get
         {
            // The value only serves as a change signal; its true or false state carries no meaning
            // of its own (see ProductionUnitIdProperty_Changed).
            return GetValue(ProductionUnitChangedProperty);
         }
         set
         {
            SetValue(ProductionUnitChangedProperty, value);
         }
      }
      #endregion ProductionUnitChanged

      #region AdditionalNoColumnRightType
      
      /// <summary>
      /// Gets AdditionalNoColumnRightType.
      /// </summary>
      [DependOn("BreedingPreferenceContextChanged")]
      public RightType AdditionalNoColumnRightType
      {
         get
         {
            // Reads the farm-level input preference, so only the BreedingPreferenceContextChanged
            // dependency re-evaluates it. When the additional number is input, the column is shown
            // ReadOnly, never editable.
            if (!BreedingPreferenceContext.PreferenceInputFarm.IsInputAdditionalNo)
               return RightType.Unavailable;

            return RightType.ReadOnly;
         }
      }
      
      #endregion AdditionalNoColumnRightType

      #region BreedColumnRightType
      
      /// <summary>
      /// Gets BreedColumnRightType.
      /// </summary>
      [DependOn("BreedingPreferenceContextChanged"), DependOn("ProductionUnitChanged")]
      public RightType BreedColumnRightType
      {
         get
         {
            // A missing production unit preference counts the same as the breed input being
            // switched off, and the column is hidden. Re-evaluated when ProductionUnitChanged
            // flips, because the getter reads the current production unit.
            if (PreferenceInputProductionUnit == null ||
                     !PreferenceInputProductionUnit.IsInputBreed)
               return RightType.Unavailable;

            return RightType.ReadOnly;
         }
      }
      
      #endregion BreedColumnRightType

      #region LocalizationColumnRightType
      
      /// <summary>
      /// Gets LocalizationColumnRightType.
      /// </summary>
      [DependOn("BreedingPreferenceContextChanged"), DependOn("ProductionUnitChanged")]
      public RightType LocalizationColumnRightType
      {
         get
         {
            // Same rule as the breed column, using the localization input flag of the production
            // unit preference.
            if (PreferenceInputProductionUnit == null ||
                  !PreferenceInputProductionUnit.IsInputLocalization)
               return RightType.Unavailable;

            return RightType.ReadOnly;
         }
      }
      
      #endregion LocalizationColumnRightType
      
      #region WithdrawalPeriodColumnRightType
      
      /// <summary>
      /// Gets WithdrawalPeriodColumnRightType.
      /// </summary>
      public RightType WithdrawalPeriodColumnRightType
      {
         get
         {
            // Depends only on the Health licence module. This property declares no DependOn, so
            // nothing shown here makes it be evaluated again.
            if (!LicenseHelper.HasLicenseModule(ClientContext.Current.InstalledLicence,
                                                                       LicenseModule.Health))
               return RightType.Unavailable;

            return RightType.ReadOnly;
         }
      }
      
      #endregion WithdrawalPeriodColumnRightType

      #region ChineWithdrawalPeriodColumnRightType
      
      /// <summary>
      /// Gets ChineWithdrawalPeriodColumnRightType.
      /// </summary>
      [DependOn("BreedingPreferenceContextChanged"), DependOn("ProductionUnitChanged")]
      public RightType ChineWithdrawalPeriodColumnRightType
      {
         get
         {
            //Check preference
            if (!LicenseHelper.HasLicenseModule(ClientContext.Current.InstalledLicence,
                                                LicenseModule.Health)
               || !PreferenceHealthProductionUnit.IsInputChineWithdrawalPeriod)
               return RightType.Unavailable;

            return RightType.ReadOnly;
         }
      }
      
      #endregion ChineWithdrawalPeriodColumnRightType
      
      /// <summary>
      /// Gets or sets the view manager.
      /// </summary>
      private IViewManager _viewManager = null;

      /// <summary>
      /// Gets the manager of views.
      /// </summary>
      public override IViewManager ViewManager
      {
         get 
         {
            // Created lazily on first access, with saving and both common and user views enabled.
            // OnInitialized subscribes ChangedView on this same instance, so the field must not be
            // replaced afterwards or the subscription is lost.
            if ((_viewManager ==null))
               _viewManager = new ListViewManager(this) { AllowSave = true, ManageCommonView = true, ManageUserView = true };
            return _viewManager;
         }
      }

      /// <summary>
      /// Manages event when view is changed.
      /// </summary>
      private void ViewManager_ChangedView(object sender, View view)
      {
         // Keeps the report printer orientation in step with the selected view; a null view leaves
         // the current orientation as it is.
         if (view != null)
            ReportManager.SetPrinterOrientation(view.PrinterOrientation);
      }

      /// <summary>
      /// Gets the filter module of ResultWorkSheetBreedingBatchSow.
      /// </summary>
      public override FilterWorkSheetBreedingBatchSowModule FilterModule
      {
         get
         {
            // Resolved through InstanceFor on each access rather than stored in a field.
            return InstanceFor<FilterWorkSheetBreedingBatchSowModule>();
         }
      }

      /// <summary>
      /// Gets or sets the default FilterWorkSheetBreedingBatchSow entity.
      /// </summary>
      private FilterWorkSheetBreedingBatchSow DefaultFilterEntity
      {
         get;
         set;
      }
      #endregion
      #region Methods
      #region Override
      
      /// <summary>
      /// Performs actions when the module is initialized.
      /// </summary>
      public override void OnInitialized()
      {
         // Runs first, so the filter module is bound to this module before any default filter is
         // set or base initialization runs. The static production unit handler later finds this
         // module through that binding.
         FilterModule.Initialize(this);

         var productionUnitId = InstanceFor<NavigationDataProvider>().CurrentNavigationContext.ProductionUnitId.Value;

         // The default filter only fixes the production unit; BatchId stays unset, so Load and
         // OnApplyFilters load nothing until a batch is chosen.
         DefaultFilterEntity = new FilterWorkSheetBreedingBatchSow
                               {
                                  ProductionUnitId = productionUnitId
                               };

         // The filter module receives the DeepCopy result, not DefaultFilterEntity itself.
         FilterModule.SetDefaultFilter(CloneableManager.DeepCopy(DefaultFilterEntity));

         ViewManager.ChangedView += ViewManager_ChangedView;

         // Base initialization runs last, after the filter and view wiring above is in place.
         base.OnInitialized();
      }
      /// <summary>
      /// Loads items.
      /// </summary>
      protected override void Load()
      {
         // After the base load, rows are fetched again only if the filter has a batch. The check
         // reads CurrentItem, while the filter values are taken from CurrentEntity.
         base.Load();

         if (FilterModule.CurrentItem.BatchId != null)
         {
            // A fresh filter carrying only the production unit and the batch, the two values the
            // paginated service call uses.
            var filterEntity = new FilterWorkSheetBreedingBatchSow ()
            {
               ProductionUnitId = FilterModule.CurrentEntity.ProductionUnitId,
               BatchId = FilterModule.CurrentEntity.BatchId
            };

            LoadWorkSheetBreedingBatchSows(filterEntity);
         }
      }

      /// <summary>
      /// Handles ApplyFilters event of a filter.
      /// </summary>
      /// <param name="filterEntity">
      /// The filter entity.
      /// </param>
      protected override void OnApplyFilters(FilterWorkSheetBreedingBatchSow filterEntity)
      {
         // A null filter is rejected before the base class sees it.
         if (filterEntity == null)
            throw new ArgumentNullException("filterEntity");

         base.OnApplyFilters(filterEntity);

         // Without a batch no request is made, and the rows are left as they were after the base
         // call.
         if(filterEntity.BatchId != null)
            LoadWorkSheetBreedingBatchSows(filterEntity);
      }
      /// <summary>
      /// Handles ClearFilters event of a filter.
      /// </summary>
      protected override void OnClearFilters()
      {
         // Clearing empties the list locally with no service call. The base OnClearFilters is not
         // called.
         Wait.ShowWaitStatus();
         CurrentEntities.LoadFrom(new List<WorkSheetBreedingBatchSow>());
      }
      #endregion
      #region Public
      #endregion
      #region Protected
      /// <summary>
      /// Loads the ResultWorkSheetBreedingBatchSow.
      /// </summary>
      /// <param name="filterEntity">
      /// The filter entitiy.
      /// </param>
      protected void LoadWorkSheetBreedingBatchSows(FilterWorkSheetBreedingBatchSow filterEntity)
      {
         // Callers only reach here with BatchId set. The (Guid) casts below also need
         // ProductionUnitId to hold a value.
         if (filterEntity == null)
            throw new ArgumentNullException("filterEntity");

         Wait.ShowWaitStatus();

         // Accumulator for all pages. It starts with an empty list, so AddRange works from the
         // first page on.
         var businessResult = new BusinessResult<List<WorkSheetBreedingBatchSow>> (){Value = new List<WorkSheetBreedingBatchSow>()};
         PaginatedBusinessResult<Guid?, List<WorkSheetBreedingBatchSow>> businessQueueResult;

         // Key-set paging: null asks for the first page, and each later request passes the NextKey
         // of the previous page. For example, if the service returned 6000 sows as pages of 2500,
         // 2500 and 1000, and the last page had a null NextKey, three calls would be made and 6000
         // rows gathered.
         Guid? lastSowId = null;
         do
         {
            // Page size is fixed at 2500 rows per request.
            businessQueueResult = ServiceProviderHelper<IWorkSheetBreedingBatchSowService>.Instance.LoadWorkSheetBreedingBatchSowPaginated((Guid)filterEntity.ProductionUnitId,
                                                                                                                                              (Guid)filterEntity.BatchId,
                                                                                                                                              2500,
                                                                                                                                              lastSowId);

            // Merging each page's result into the accumulator means any failure makes
            // businessResult fail, which ends the loop below.
            businessResult.Merge(businessQueueResult);

            // Rows and the next key are taken only from a successful, non-empty page. An empty
            // page leaves lastSowId unchanged.
            if (businessResult.IsSuccess && !businessQueueResult.Value.IsNullOrEmpty())
            {
               businessResult.Value.AddRange(businessQueueResult.Value);

               lastSowId = businessQueueResult.NextKey;
            }

            // Stops at the first failure even when a NextKey is present. Otherwise the loop runs
            // until the service reports no further key.
            if (businessResult.IsSuccess == false)
               break;
         }
         while (businessQueueResult.NextKey != null);

         // The list is replaced only on overall success. On failure CheckBusinessResult handles
         // the result and the current rows stay.
         if (CheckBusinessResult(businessResult))
         {
            CurrentEntities.LoadFrom(businessResult.Value);
            // Selects the first row so the current-item commands, such as the sow career sheet
            // preview, have a target at once.
            if (CurrentEntities.Count > 0)
               CurrentItems.MoveCurrentToFirst();
         }
         
      }
      #endregion
      #region Private
      #endregion
      #endregion

      #region ProductionUnitIdProperty_Changed

      /// <summary>
      /// Handles the Changed event of the ProductionUnitIdProperty control.
      /// </summary>
      /// <param name="sender">
      /// The source of the event.
      /// </param>
      /// <param name="e">
      /// The <see cref="Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs&lt;FilterWorkSheetBreedingBatchSow, FilterWorkSheetBreedingBatchSowView, System.Guid&gt;"/> instance
      /// containing the event data.
      /// </param>
      private void ProductionUnitIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FilterWorkSheetBreedingBatchSow, FilterWorkSheetBreedingBatchSowView, Guid> e)
      {
         // Flipping makes the stored value differ from the previous one on every production unit
         // change, so properties marked DependOn("ProductionUnitChanged") are evaluated again
         // whatever the previous value was.
         ProductionUnitChanged = !ProductionUnitChanged;
      }

      #endregion

      #region ResultWorkSheetBreedingBatchSowModule

      /// <summary>
      /// Initializes a new instance of the <see cref="ResultWorkSheetBreedingBatchSowModule"/> class.
      /// </summary>
      public ResultWorkSheetBreedingBatchSowModule()
      {
      }

      /// <summary>
      /// The handler is attached once for the type to the static property of the filter view, and
      /// runs on the module the filter module was initialized for.
      /// </summary>
      static ResultWorkSheetBreedingBatchSowModule()
      {
         FilterWorkSheetBreedingBatchSowView.ProductionUnitIdProperty.Changed += OnProductionUnitIdProperty_Changed;
      }

      /// <summary>
      /// Receives changes from every filter view of this type, because the subscription is static.
      /// The change is passed on only when the view's module is a
      /// FilterWorkSheetBreedingBatchSowModule whose ModuleOwner is a
      /// ResultWorkSheetBreedingBatchSowModule.
      /// </summary>
      private static void OnProductionUnitIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FilterWorkSheetBreedingBatchSow, FilterWorkSheetBreedingBatchSowView, Guid> e)
      {
         // The event is raised on the filter view; the module its filter module was initialized
         // for reacts.
         var filterModule = e.EntityView.Module as FilterWorkSheetBreedingBatchSowModule;
         // Any break in that chain yields null, and the event is then ignored.
         var module = filterModule == null ? null : filterModule.ModuleOwner as ResultWorkSheetBreedingBatchSowModule;
         if (module != null)
         {
            module.ProductionUnitIdProperty_Changed(sender, e);
         }
      }

      #endregion
     
      #region ShowSowCareerSheetPreviewCommandProperty

      /// <summary>
      /// Property ShowSowCareerSheetPreviewCommand.
      /// </summary>
      public static readonly ViewCommandProperty<ResultWorkSheetBreedingBatchSowModule> ShowSowCareerSheetPreviewCommandProperty
         = new ViewCommandProperty<ResultWorkSheetBreedingBatchSowModule>("ShowSowCareerSheetPreviewCommand",
                                                                          ShowSowCareerSheetPreviewCommandProperty_Execute);

      /// <summary>
      /// Gets ShowSowCareerSheetPreviewCommand.
      /// </summary>
      public ViewCommand ShowSowCareerSheetPreviewCommand
      {
         get
         {
            return GetValue(ShowSowCareerSheetPreviewCommandProperty);
         }
      }

      /// <summary>
      ///  Handles the Execute event of ShowSowCareerSheetPreviewCommand.
      /// </summary>
      private static void ShowSowCareerSheetPreviewCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<ResultWorkSheetBreedingBatchSowModule> e)
      {
         // The life history card report function must be Available to the user, and a sow row must
         // be current. In any other case the command does nothing.
         var function = FunctionManager.Instance.GetFunction("Ribbon_RE_Breeding_ReportLifeHistorySowCard");

         if (function.RightType != RightType.Available || e.EntityView.CurrentItems.IsNullOrEmpty() ||
             e.EntityView.CurrentItems.CurrentItem == null)
            return;

         // Only the current row's sow is previewed, as a one-element list.
         var list = new List<Guid>
                    {
                        e.EntityView.CurrentItems.CurrentItem.SowId
                    };

         // Any failure in showing the preview goes through the module's CheckBusinessResult.
         e.EntityView.CheckBusinessResult(BreedingReportManager.ShowPreview(ReportFunctionalityId.LifeHistoryCard,
                                                                     list,
                                                                     null,
                                                                     true,
                                                                     false));
      }
      #endregion

      /// <summary>
      /// Occurs when the module report manager needs a set of field values.
      /// </summary>
      protected override void NeedUniqueFieldsData(NeedUniqueFieldsDataEventArgs e)
      {
         // A null argument is rejected before any field is filled.
         if (e == null)
            throw new ArgumentNullException("e");

         // The navigation PO context supplies the farm id and is passed to the farm loads.
         var context = InstanceFor<NavigationDataProvider>().CurrentNavigationContext.POContext;

         foreach (FieldData fieldData in e.FieldsData)
         {
            // Rows with a batch exit shown are counted as total, and the rest as total2. For
            // example, 10 rows with 3 exits give total 3 and total2 7. Both counts are recomputed
            // for every field.
            var total = CurrentItems.Where(item => !String.IsNullOrEmpty(item.BatchExitDisplay)).Count();
            var total2 = CurrentItems.Count - total;
            switch (fieldData.Field.Name)
            {
               case "UF_FARMNAME":
                  // Without a farm in the context, the farm name field keeps whatever value it
                  // already had.
                  if (context.FarmId != null)
                  {
                     var businessResultFarm = InstanceFor<FarmDataProvider>().LoadFarm(context, context.FarmId.Value);
                     // If the farm cannot be loaded, its id in "D" format (hyphenated digits)
                     // takes the place of the name.
                     var farmName = businessResultFarm.IsSuccess && businessResultFarm.Value != null
                                       ? businessResultFarm.Value.Name
                                       : context.FarmId.Value.ToString("D", CultureInfo.CurrentCulture);
                     var siteNumber = "";
                     // With no production unit in the filter, only the farm name is shown.
                     // Otherwise the farm name is combined with the unit's site number, which
                     // falls back to the unit id in "D" format when the load fails.
                     if (FilterModule.CurrentEntity.ProductionUnitId.IsNullOrEmpty())
                     {
                        fieldData.Value = farmName;
                     }
                     else
                     {
                        var businessResultProductionUnit = InstanceFor<FarmDataProvider>().LoadProductionUnit(context, FilterModule.CurrentEntity.ProductionUnitId);
                        siteNumber = businessResultProductionUnit.IsSuccess && businessResultProductionUnit.Value != null
                                        ? businessResultProductionUnit.Value.SiteNumber
                                        : FilterModule.CurrentEntity.ProductionUnitId.ToString("D", CultureInfo.CurrentCulture);
                        fieldData.Value = ReportRule.GetFarmNameAndSiteNumber(farmName, siteNumber);
                     }
                  }
                  break;
               case "UF_TITLE":
                  // Appending to null with += gives just the batch name. If there is no batch or
                  // the load fails, null goes into the title format.
                  string loadBatchName = null;
                  if (FilterModule.CurrentEntity.BatchId != null)
                  {
                     var _businessResultBatch =
                        InstanceFor<BatchDataProvider>().LoadBatch(UserContext.Current.Specification.Id,
                                                                   FilterModule.CurrentEntity.ProductionUnitId,
                                                                   (Guid)FilterModule.CurrentEntity.BatchId);
                     if (_businessResultBatch.IsSuccess)
                     {
                        loadBatchName += _businessResultBatch.Value.Name;
                     }
                  }
                  // The title combines the current view's name and the batch name, and is
                  // upper-cased with the current culture.
                  fieldData.Value = ApplicationResources
                     .Instance.GetString("Core.Breeding.WorkSheets.BatchSows.ResultWorkSheetBreedingBatchSowForm.ReporHeaderTitle"
                     , ViewManager.CurrentView.Name, loadBatchName).ToUpper(CultureInfo.CurrentCulture);
                  break;
               case "UF_SHOWTITLE":
                  fieldData.Value = 1;
                  break;
                  
               case "UF_DETAIL_LINE1":
                  // Appends to the field's existing value: the "period at" text with today's date
                  // in the current culture's short date format.
                  fieldData.Value = fieldData.Value + ApplicationResources
                     .Instance.GetString("Core.Breeding.Logs.Common.FilterPeriodAt",
                                         DateTime.Today.ToString("d", CultureInfo.CurrentCulture));
                  break;
               case "UF_DETAIL_LINE2":
                  // The subtitle with exits is used only when at least one row has a batch exit.
                  // Both formats receive the non-exited count first and the exited count second.
                  if (total > 0)
                     fieldData.Value = fieldData.Value + ApplicationResources
                     .Instance.GetString("Core.Breeding.WorkSheets.BatchSows.ResultWorkSheetBreedingBatchSowForm.ReporHeaderOutputSowsSubTitle", total2, total);
                  else
                     fieldData.Value = fieldData.Value + ApplicationResources
                     .Instance.GetString("Core.Breeding.WorkSheets.BatchSows.ResultWorkSheetBreedingBatchSowForm.ReporHeaderSubTitle", total2, total);
                  break;
               
               case "UF_APPNAME":
                  // The footer is built from the application name resource and
                  // Application.Current.Millesime. Field names not matched by any case keep their
                  // values.
                  fieldData.Value = ApplicationResources.Instance.GetString("//Application.Main.ReportFooter", ApplicationResources.Instance.GetString("//Application.Main.ApplicationName"), Application.Current.Millesime); 
                  break;
            }
         }
      }

      /// <summary>
      /// Occurs when the report manager is processing information to generate a column of report.
      /// </summary>
      protected override void GeneratingColumnDescription(GeneratingColumnDescriptionEventArgs e)
      {
         // Base processing runs first, so the font size set below applies on top of the base
         // description.
         base.GeneratingColumnDescription(e);

         var farmId = InstanceFor<NavigationDataProvider>().CurrentNavigationContext.FarmId.GetValueOrDefault();

         // The user's farm preference is loaded again for every column described. A failed load
         // leaves the column's font size unchanged.
         var businessResult = InstanceFor<PreferenceDataProvider>().LoadUserPreferenceFarm(UserContext.Current.Specification.Id, UserContext.Current.Id, farmId);

         // Only a successful result with the increased work-sheet lines flag set switches the
         // column to the larger report font size.
         if (CheckBusinessResult(businessResult) && businessResult.Value != null && businessResult.Value.AreReportWorkSheetLinesIncreased)
            e.ColumnDescription.FontSize = Constants.ReportWorkSheetIncreasedFontSize;
      }
   }
}
