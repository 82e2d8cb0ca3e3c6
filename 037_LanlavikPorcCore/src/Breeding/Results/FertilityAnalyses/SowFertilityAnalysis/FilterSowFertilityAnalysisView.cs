using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.AdvancedFilter;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Boars.Results;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.Results.BreedingResults;
using Lanlavik.Porc.Core.Breeding.Results.LastInformations;
using Lanlavik.Porc.Core.Breeding.SowsGroups;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.AdvancedFilter;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls.AdvancedFilter;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses.SowFertilityAnalysis
{
    public class FilterSowFertilityAnalysisView : EntityViewBase<FilterSowFertilityAnalysis>
    {
        #region Type members

        private List<FilterField> _filterFields;

        #endregion

        #region Static constructor and initialisation

        public static readonly ViewCommandProperty<FilterSowFertilityAnalysisView> RemarkCommandProperty;
        static FilterSowFertilityAnalysisView()
        {
            RemarkCommandProperty = new ViewCommandProperty<FilterSowFertilityAnalysisView>("RemarkCommand", RemarkCommandProperty_Execute);
            POValuePropertyDescriptorHelper.SetInputProperty(ParityProperty, POPropertyType.PositiveTwoDigitsIntegerValue);
            POValuePropertyDescriptorHelper.SetInputProperty(ParityMaxProperty, POPropertyType.PositiveTwoDigitsIntegerValue);
            LookupOperatorModule.LookupEvents[OperatorParityProperty].Initialize += OperatorParityLookup_Initialize;
            LookupProductionUnitModule.LookupEvents[ProductionUnitIdsProperty].Initialize += ProductionUnitIdsLookup_Initialize;
            LookupThirdModule.LookupEvents[BirthThirdIdsProperty].Initialize += BirthThirdIdsLookup_Initialize;
            LookupThirdModule.LookupEvents[OriginThirdIdsProperty].Initialize += OriginThirdIdsLookup_Initialize;
            LookupThirdModule.LookupEvents[OperatorThirdIdsProperty].Initialize += OperatorThirdIdsLookup_Initialize;

            #region Membre_Du_Lookup
            LookupRemarkBooleanListValueModule.LookupEvents[FilterView.ValueLookupProperty].Initialize += LookupRemarkBooleanListValueModule_Initialize;
            #endregion
            #region Membre_Du_Lookup
            LookupRemarkListValueModule.LookupEvents[FilterView.ValueLookupProperty].Initialize += LookupRemarkListValueModule_Initialize;
            #endregion
            OperatorParityProperty.Changed += OperatorParityProperty_Changed;
            LookupBatchResultModule.LookupEvents[BatchIdsProperty].Initialize += BatchLookup_Initialize;
            LookupSowsGroupModule.LookupEvents[SowsGroupIdsProperty].Initialize += SowsGroupIdsLookup_Initialize;
            LookupHierarchicalLocalizationModule.LookupEvents[LocalizationIdsProperty].Initialize += LocalizationIdsLookup_Initialize;
            LookupBoarResultModule.LookupEvents[CoveringBoarIdProperty].Initialize += BoarIdLookup_Initialize;
            PeriodDurationProperty.Changed += PeriodDurationProperty_Changed;
            #region Class custom code
            ProductionUnitIdsProperty.ItemsChanged += ProductionUnitIdsProperty_ItemsChanged;
            #endregion
            IsPeriodSelectedProperty.Changed += IsPeriodSelectedProperty_Changed;
            IsLastBatchSelectedProperty.Changed += IsLastBatchSelectedProperty_Changed;
            IsBatchSelectedProperty.Changed += IsBatchSelectedProperty_Changed;
            FilterSowFertilityAnalysisViewInstance.Validating += FilterSowFertilityAnalysisViewInstance_Validating;
        }
        public FilterSowFertilityAnalysisView()
        {
            POValuePropertyDescriptorHelper.SetInputProperty(PeriodNumberProperty, POPropertyType.PositiveTwoDigitsIntegerValue);
            POValuePropertyDescriptorHelper.SetInputProperty(CustomizedPeriodDurationProperty, POPropertyType.PositiveThreeDigitsIntegerValue);
            POValuePropertyDescriptorHelper.SetInputProperty(BatchesNumberProperty, POPropertyType.PositiveThreeDigitsIntegerValue);
        }
        #endregion

        #region Properties

        private static void BatchLookup_Initialize(object sender, InitializeLookupModuleEventArgs<BatchResultParams> e)
        {
            // The lookup is raised with the filter view it is bound to as sender.
            var view = sender as FilterSowFertilityAnalysisView;
            if (view == null)
                return;
            if (view.ProductionUnitIds.Count == 1)
            {
                e.Params.ProductionUnitId = view.ProductionUnitIds[0];
                e.Params.Used = true;
                e.Params.Sort = true;
                e.Params.ShowCoveredSow = true;
                e.Params.ShowFarrowingSow = true;
                e.Params.ShowWeanedSow = true;
                e.Params.BatchesManagementMode = UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceBatchesManagement(view.ProductionUnitIds[0]).BatchesManagementMode;
            }
        }

        private static void OperatorParityLookup_Initialize(object sender, InitializeLookupModuleEventArgs<CompareOperatorParams> e)
        {
            e.Params.Values = new List<CompareOperator> { CompareOperator.Equal, CompareOperator.Different, CompareOperator.SuperiorOrEqual, CompareOperator.Superior, CompareOperator.Inferior, CompareOperator.InferiorOrEqual, CompareOperator.NotEqual };
        }

        private static void IsPeriodSelectedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FilterSowFertilityAnalysis, FilterSowFertilityAnalysisView, Boolean?> e)
        {
            if (e.CurrentValue == true)
            {
                e.EntityView.IsLastBatchSelected = false;
                e.EntityView.IsBatchSelected = false;
                e.EntityView.BatchIds.Clear();
            }
        }

        private static void IsLastBatchSelectedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FilterSowFertilityAnalysis, FilterSowFertilityAnalysisView, Boolean?> e)
        {
            if (e.CurrentValue == true)
            {
                e.EntityView.IsPeriodSelected = false;
                e.EntityView.IsBatchSelected = false;
                e.EntityView.BatchIds.Clear();
                if (e.EntityView.ProductionUnitIds.Count > 0 && UIContextBase<BreedingPreferenceContext>.DefaultContext.GetPreferenceBatchesManagement(e.EntityView.ProductionUnitIds[0]).BatchesManagementMode != BatchesManagementMode.ManagedByPerformanceTrakers)
                {
                    BusinessResult<BatchSchedule> batchSchedule = e.EntityView.Module.InstanceFor<BatchDataProvider>(BatchDataProvider.Description).LoadBatchSchedule(UserContext.Current.Specification.Id, e.EntityView.ProductionUnitIds[0]);
                    if (e.EntityView.CheckBusinessResult(batchSchedule))
                    {
                        if (batchSchedule.Value != null)
                        {
                            e.EntityView.BatchesNumber = Math.Min(12, batchSchedule.Value.GroupNumber.GetValueOrDefault(0));
                        }
                    }
                }
            }
        }

        private static void IsBatchSelectedProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FilterSowFertilityAnalysis, FilterSowFertilityAnalysisView, Boolean?> e)
        {
            if (e.CurrentValue == true)
            {
                e.EntityView.IsPeriodSelected = false;
                e.EntityView.IsLastBatchSelected = false;
            }
        }

        private static void LocalizationIdsLookup_Initialize(object sender, InitializeLookupModuleEventArgs<HierarchicalLocalizationParams> e)
        {
            // The lookup is raised with the filter view it is bound to as sender.
            var view = sender as FilterSowFertilityAnalysisView;
            if (view != null && view.ProductionUnitIds.Count == 1)
            {
                e.Params.ProductionUnitId = view.ProductionUnitIds[0];
            }
            e.Params.SubStageTypes = new List<SubStageType> { SubStageType.Animal };
        }

        private static void ProductionUnitIdsLookup_Initialize(object sender, InitializeLookupModuleEventArgs<ProductionUnitParams> e)
        {
            e.Params.Activity = ProductionUnitActivity.Breeding;
            e.Params.OnlyActive = true;
            e.Params.OnlyInPortFolio = true;
            e.Params.OnlySiteNumber = true;
            e.Params.OnlyInputCovering = true;
        }

        private static void OriginThirdIdsLookup_Initialize(object sender, InitializeLookupModuleEventArgs<ThirdParam> e)
        {
            e.Params.FarmId = NavigationDataProvider.GlobalNavigationContext.FarmId.Value;
            e.Params.ThirdTypes.Add(ThirdType.Customer);
            e.Params.OnlyVisible = true;
            e.Params.ThirdFunctions = new List<ThirdFunction> { ThirdFunction.Purchaser };
        }

        private static void BirthThirdIdsLookup_Initialize(object sender, InitializeLookupModuleEventArgs<ThirdParam> e)
        {
            e.Params.FarmId = NavigationDataProvider.GlobalNavigationContext.FarmId.Value;
            e.Params.ThirdTypes.Add(ThirdType.Customer);
            e.Params.OnlyVisible = true;
            e.Params.ThirdFunctions = new List<ThirdFunction> { ThirdFunction.Purchaser };
        }

        private static void OperatorThirdIdsLookup_Initialize(object sender, InitializeLookupModuleEventArgs<ThirdParam> e)
        {
            e.Params.FarmId = NavigationDataProvider.GlobalNavigationContext.FarmId.Value;
            e.Params.ThirdTypes.Add(ThirdType.Employee);
            e.Params.ThirdTypes.Add(ThirdType.Unknown);
            e.Params.OnlyVisible = true;
            e.Params.ShowFirstName = true;
            e.Params.ShowSiteNumber = false;
        }

        private static void ProductionUnitIdsProperty_ItemsChanged(object sender, PrimitiveItemsChangedEventArgs<Guid> e)
        {
            // The list event is raised with the filter view whose production units changed as sender.
            var view = sender as FilterSowFertilityAnalysisView;
            if (view == null)
                return;
            view.SowsGroupIds.Clear();
            view.LocalizationIds.Clear();
            view.CoveringBoarId = null;
            view.BatchIds.Clear();
            if (e.CurrentItems.Count == 1)
            {
                BusinessResult<List<BreedingLastInformation>> breedingLastInformation = ServiceProviderHelper<IBreedingResultService>.Instance.LoadBreedingLastInformation(UserContext.Current.Specification.Id, e.CurrentItems[0]);
                if (view.CheckBusinessResult(breedingLastInformation) && breedingLastInformation.Value != null)
                {
                    view.PeriodEndDate = FertilityAnalysisRule.InitPeriodDateEnd(breedingLastInformation.Value, view.PeriodDuration.Value, ClientContext.Current.InstalledLicence.Country, DateTime.Today);
                }
                view.IsPeriodSelected = true;
                return;
            }
            view.PeriodEndDate = DateTime.Today;
            view.IsPeriodSelected = true;
        }

        private static void PeriodDurationProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FilterSowFertilityAnalysis, FilterSowFertilityAnalysisView, FertilityAnalysisPeriodDuration?> e)
        {
            e.EntityView.CustomizedPeriodDuration = null;
            if (e.CurrentValue == FertilityAnalysisPeriodDuration.CustomizedDays)
            {
                e.EntityView.CustomizedPeriodDuration = 7;
            }
        }

        private static void OperatorParityProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FilterSowFertilityAnalysis, FilterSowFertilityAnalysisView, CompareOperator?> e)
        {
            e.EntityView.ParityMax = null;

            if (e.CurrentValue == null)
            {
                e.EntityView.Parity = null;
            }
        }

        private static void FilterSowFertilityAnalysisViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<FilterSowFertilityAnalysis, FilterSowFertilityAnalysisView> e)
        {
            e.EntityView.CheckBusinessResult
                (FertilityAnalysisRule.CheckSowFilter(e.EntityView.UpdatingEntity));
        }

        private static void SowsGroupIdsLookup_Initialize(object sender, InitializeLookupModuleEventArgs<SowsGroupParams> e)
        {
            e.Params.IsActive = true;
            // The lookup is raised with the filter view it is bound to as sender.
            var view = sender as FilterSowFertilityAnalysisView;
            if (view == null)
                return;
            if (view.ProductionUnitIds.Count == 1)
            {
                e.Params.ProductionUnitId = view.ProductionUnitIds[0];
            }
            else
            {
                e.Params.ProductionUnitId = null;
            }
        }

        private static void BoarIdLookup_Initialize(object sender, InitializeLookupModuleEventArgs<BoarResultParams> e)
        {
            // The lookup is raised with the filter view it is bound to as sender.
            var view = sender as FilterSowFertilityAnalysisView;
            if (view == null)
                return;
            e.Params.ProductionUnitIds = new List<Guid>(view.ProductionUnitIds);
        }
        #endregion

        #region Computed properties

        [DependOnAttribute("ProductionUnitIds.Count")]
        public String ProductionUnitIdsToolTip
        {
            get
            {
                String locsToolTip = String.Empty;

                POContext labelUtilization = Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext;
                foreach (Guid productionUnitId in ProductionUnitIds)
                {
                    locsToolTip += Environment.NewLine;
                    BusinessResult<ProductionUnit> productionUnit = Module.InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadProductionUnit(labelUtilization, productionUnitId);
                    if (productionUnit.IsSuccess && productionUnit.Value != null)
                    {
                        locsToolTip += ApplicationResources.Instance.GetString("//Core.Company.Navigations.NavigationControl.ProductionUnitTooltip", productionUnit.Value.SiteNumber, productionUnit.Value.Name);
                    }
                    else
                    {
                        locsToolTip += ApplicationResources.Instance.GetString("//Core.Company.Navigations.NavigationControl.ProductionUnitTooltip", String.Empty, String.Empty);
                    }
                }
                return locsToolTip.IsEmpty() ? null : locsToolTip.Substring(2);
            }
        }

        #endregion 

        #region Lookup utilization members

        #region Modules
        public AdvancedFilterModule CoveringRemarksFilterModule
        {
            get { return Module.InstanceFor<AdvancedFilterModule>(AdvancedFilterModule.DefaultDescription); }
        }
        #endregion

        #region Internal usage
        private static void LookupRemarkListValueModule_Initialize(object sender, InitializeLookupModuleEventArgs<RemarkListValueParams> e)
        {
            var filter = sender as FilterView;
            if (filter != null)
            {
                e.Params.ConceptKind = RemarkConceptKind.Covering;
                e.Params.IsPreviewed = false;
                e.Params.RemarkId = new Guid(filter.FilterFieldId);
            }
        }

        private static void LookupRemarkBooleanListValueModule_Initialize(object sender, InitializeLookupModuleEventArgs<RemarkBooleanListValueParams> e)
        {
            if (sender is FilterView)
            {
                e.Params.IsPreviewed = false;
            }
        }
        #endregion

        #endregion

        #region Commands

        public ViewCommand RemarkCommand
        {
            get { return GetValue(RemarkCommandProperty); }
        }

        private static void RemarkCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<FilterSowFertilityAnalysisView> e)
        {
            using (var f = new AdvancedFilterForm(e.EntityView.CoveringRemarksFilterModule))
            {
                var filters = e.EntityView.UpdatingEntity.Remarks.DeepCopy();
                if (f.ShowDialog(filters, e.EntityView.FilterFields, true, ApplicationResources.Instance.GetString("Core.Breeding.Results.Controls.SowRemarksFilterForm.Title")) == DialogResult.OK)
                {
                    e.EntityView.Remarks.SetValues(filters, true);
                }
                e.EntityView.RefreshRemarkCommandName();
            }
        }

        /// <summary>
        /// Force la mise à jour du titre du filtre sur les remarques
        /// </summary>
        public void RefreshRemarkCommandName()
        {
            RaisePropertyChanged("RemarksLabel");
            RaisePropertyChanged("RemarkCommandName");
        }
        [DependOnUICulture]
        public String RemarkCommandName
        {
            get
            {
                String locRemarkCommandTitle = String.Empty;
                if (UpdatingEntity.Remarks.IsNullOrEmpty())
                {
                    locRemarkCommandTitle = ApplicationResources.Instance.GetString("Core.Breeding.Results.Controls.SowFilterResultControl.RemarksCommandNameEmpty");
                }
                else
                {
                    locRemarkCommandTitle = ApplicationResources.Instance.GetString("Core.Breeding.Results.Controls.SowFilterResultControl.RemarksCommandNameNotEmpty", FilterCount(UpdatingEntity.Remarks));
                }
                return locRemarkCommandTitle;
            }
        }

        private static int FilterCount(List<FilterElement> filters)
        {
            Int32 result = 0;
            foreach (FilterElement item in filters)
            {
                if (item.Filter != null)
                {
                    result++;
                }
                else if (item.Group != null)
                {
                    result += FilterCount(item.Group.Filters);
                }
            }
            return result;
        }

        [DependOnUICulture]
        public String RemarksLabel
        {
            get
            {
                String expression = Module.InstanceFor<FilterLiteralExpressionAdapter>(FilterLiteralExpressionAdapter.Description).GetLiteralExpression(UpdatingEntity.Remarks, FilterFields);

                return expression.IsEmpty() ? null : expression;
            }
        }

        public List<FilterField> FilterFields
        {
            get
            {
                _filterFields = new List<FilterField>();
                var remarks = Module.InstanceFor<RemarkDataProvider>(RemarkDataProvider.Description).LoadRemarks(RemarkConceptKind.Covering, RemarkSubConceptKind.Customer);
                if (CheckBusinessResult(remarks))
                {
                    _filterFields = RemarkValueRule.GetFilterFields(remarks.Value.ToList(), ApplicationResources.Instance.GetString("Core.Breeding.Results.ReturnAnalyses.FilterReturnAnalysisControl.FilterRemarkChapterName"));
                }

                return _filterFields;
            }
        }

        [DependOnAttribute("PeriodEndDate")]
        public String PeriodEndDay
        {
            get
            {
                if (PeriodEndDate == null) return String.Empty;
                else return PeriodEndDate.Value.ToString("dddd", System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat);
            }
        }

        [DependOnAttribute("PeriodDuration")]
        public RightType CustomRightType
        {
            get
            {
                return PeriodDuration == FertilityAnalysisPeriodDuration.CustomizedDays ? RightType.ReadWrite : RightType.ReadOnly;
            }
        }

        #endregion

        #region Generated properties

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<FilterSowFertilityAnalysis, FilterSowFertilityAnalysisView> FilterSowFertilityAnalysisViewInstance = new EntityInstanceProperty<FilterSowFertilityAnalysis, FilterSowFertilityAnalysisView>();
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterSowFertilityAnalysis, FilterSowFertilityAnalysisView, Guid> ProductionUnitIdsProperty = new EntityListPrimitiveProperty<FilterSowFertilityAnalysis, FilterSowFertilityAnalysisView, Guid>("ProductionUnitIds");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterSowFertilityAnalysis, FilterSowFertilityAnalysisView, bool?> IsPeriodSelectedProperty = new EntityValueProperty<FilterSowFertilityAnalysis, FilterSowFertilityAnalysisView, bool?>("IsPeriodSelected");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterSowFertilityAnalysis, FilterSowFertilityAnalysisView, DateTime?> PeriodEndDateProperty = new EntityValueProperty<FilterSowFertilityAnalysis, FilterSowFertilityAnalysisView, DateTime?>("PeriodEndDate");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterSowFertilityAnalysis, FilterSowFertilityAnalysisView, int?> PeriodNumberProperty = new EntityValueProperty<FilterSowFertilityAnalysis, FilterSowFertilityAnalysisView, int?>("PeriodNumber");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterSowFertilityAnalysis, FilterSowFertilityAnalysisView, FertilityAnalysisPeriodDuration?> PeriodDurationProperty = new EntityValueProperty<FilterSowFertilityAnalysis, FilterSowFertilityAnalysisView, FertilityAnalysisPeriodDuration?>("PeriodDuration");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterSowFertilityAnalysis, FilterSowFertilityAnalysisView, int?> CustomizedPeriodDurationProperty = new EntityValueProperty<FilterSowFertilityAnalysis, FilterSowFertilityAnalysisView, int?>("CustomizedPeriodDuration");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterSowFertilityAnalysis, FilterSowFertilityAnalysisView, bool?> IsLastBatchSelectedProperty = new EntityValueProperty<FilterSowFertilityAnalysis, FilterSowFertilityAnalysisView, bool?>("IsLastBatchSelected");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterSowFertilityAnalysis, FilterSowFertilityAnalysisView, int?> BatchesNumberProperty = new EntityValueProperty<FilterSowFertilityAnalysis, FilterSowFertilityAnalysisView, int?>("BatchesNumber");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterSowFertilityAnalysis, FilterSowFertilityAnalysisView, BatchesFertilityAnalisysEvent?> BatchesEventProperty = new EntityValueProperty<FilterSowFertilityAnalysis, FilterSowFertilityAnalysisView, BatchesFertilityAnalisysEvent?>("BatchesEvent");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterSowFertilityAnalysis, FilterSowFertilityAnalysisView, bool?> IsBatchSelectedProperty = new EntityValueProperty<FilterSowFertilityAnalysis, FilterSowFertilityAnalysisView, bool?>("IsBatchSelected");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterSowFertilityAnalysis, FilterSowFertilityAnalysisView, Guid> BatchIdsProperty = new EntityListPrimitiveProperty<FilterSowFertilityAnalysis, FilterSowFertilityAnalysisView, Guid>("BatchIds");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterSowFertilityAnalysis, FilterSowFertilityAnalysisView, Guid> SowsGroupIdsProperty = new EntityListPrimitiveProperty<FilterSowFertilityAnalysis, FilterSowFertilityAnalysisView, Guid>("SowsGroupIds");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterSowFertilityAnalysis, FilterSowFertilityAnalysisView, Guid> BreedIdsProperty = new EntityListPrimitiveProperty<FilterSowFertilityAnalysis, FilterSowFertilityAnalysisView, Guid>("BreedIds");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterSowFertilityAnalysis, FilterSowFertilityAnalysisView, Guid> CoveringTypeIdsProperty = new EntityListPrimitiveProperty<FilterSowFertilityAnalysis, FilterSowFertilityAnalysisView, Guid>("CoveringTypeIds");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterSowFertilityAnalysis, FilterSowFertilityAnalysisView, Guid> BirthThirdIdsProperty = new EntityListPrimitiveProperty<FilterSowFertilityAnalysis, FilterSowFertilityAnalysisView, Guid>("BirthThirdIds");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterSowFertilityAnalysis, FilterSowFertilityAnalysisView, Guid> LocalizationIdsProperty = new EntityListPrimitiveProperty<FilterSowFertilityAnalysis, FilterSowFertilityAnalysisView, Guid>("LocalizationIds");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterSowFertilityAnalysis, FilterSowFertilityAnalysisView, Guid> OperatorThirdIdsProperty = new EntityListPrimitiveProperty<FilterSowFertilityAnalysis, FilterSowFertilityAnalysisView, Guid>("OperatorThirdIds");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<FilterSowFertilityAnalysis, FilterSowFertilityAnalysisView, FilterElement, FilterElementView> RemarksProperty = new EntityListProperty<FilterSowFertilityAnalysis, FilterSowFertilityAnalysisView, FilterElement, FilterElementView>("Remarks");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<FilterSowFertilityAnalysis, FilterSowFertilityAnalysisView, Guid> OriginThirdIdsProperty = new EntityListPrimitiveProperty<FilterSowFertilityAnalysis, FilterSowFertilityAnalysisView, Guid>("OriginThirdIds");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterSowFertilityAnalysis, FilterSowFertilityAnalysisView, Guid?> CoveringBoarIdProperty = new EntityValueProperty<FilterSowFertilityAnalysis, FilterSowFertilityAnalysisView, Guid?>("CoveringBoarId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterSowFertilityAnalysis, FilterSowFertilityAnalysisView, CompareOperator?> OperatorParityProperty = new EntityValueProperty<FilterSowFertilityAnalysis, FilterSowFertilityAnalysisView, CompareOperator?>("OperatorParity");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterSowFertilityAnalysis, FilterSowFertilityAnalysisView, int?> ParityProperty = new EntityValueProperty<FilterSowFertilityAnalysis, FilterSowFertilityAnalysisView, int?>("Parity");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<FilterSowFertilityAnalysis, FilterSowFertilityAnalysisView, int?> ParityMaxProperty = new EntityValueProperty<FilterSowFertilityAnalysis, FilterSowFertilityAnalysisView, int?>("ParityMax");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Guid> ProductionUnitIds
        {
            get { return GetValue<IList<Guid>>(ProductionUnitIdsProperty); }
            set { SetValue<IList<Guid>>(ProductionUnitIdsProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsPeriodSelected
        {
            get { return GetValue<bool?>(IsPeriodSelectedProperty); }
            set { SetValue<bool?>(IsPeriodSelectedProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? PeriodEndDate
        {
            get { return GetValue<DateTime?>(PeriodEndDateProperty); }
            set { SetValue<DateTime?>(PeriodEndDateProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? PeriodNumber
        {
            get { return GetValue<int?>(PeriodNumberProperty); }
            set { SetValue<int?>(PeriodNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public FertilityAnalysisPeriodDuration? PeriodDuration
        {
            get { return GetValue<FertilityAnalysisPeriodDuration?>(PeriodDurationProperty); }
            set { SetValue<FertilityAnalysisPeriodDuration?>(PeriodDurationProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? CustomizedPeriodDuration
        {
            get { return GetValue<int?>(CustomizedPeriodDurationProperty); }
            set { SetValue<int?>(CustomizedPeriodDurationProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsLastBatchSelected
        {
            get { return GetValue<bool?>(IsLastBatchSelectedProperty); }
            set { SetValue<bool?>(IsLastBatchSelectedProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? BatchesNumber
        {
            get { return GetValue<int?>(BatchesNumberProperty); }
            set { SetValue<int?>(BatchesNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public BatchesFertilityAnalisysEvent? BatchesEvent
        {
            get { return GetValue<BatchesFertilityAnalisysEvent?>(BatchesEventProperty); }
            set { SetValue<BatchesFertilityAnalisysEvent?>(BatchesEventProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsBatchSelected
        {
            get { return GetValue<bool?>(IsBatchSelectedProperty); }
            set { SetValue<bool?>(IsBatchSelectedProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Guid> BatchIds
        {
            get { return GetValue<IList<Guid>>(BatchIdsProperty); }
            set { SetValue<IList<Guid>>(BatchIdsProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Guid> SowsGroupIds
        {
            get { return GetValue<IList<Guid>>(SowsGroupIdsProperty); }
            set { SetValue<IList<Guid>>(SowsGroupIdsProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Guid> BreedIds
        {
            get { return GetValue<IList<Guid>>(BreedIdsProperty); }
            set { SetValue<IList<Guid>>(BreedIdsProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Guid> CoveringTypeIds
        {
            get { return GetValue<IList<Guid>>(CoveringTypeIdsProperty); }
            set { SetValue<IList<Guid>>(CoveringTypeIdsProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Guid> BirthThirdIds
        {
            get { return GetValue<IList<Guid>>(BirthThirdIdsProperty); }
            set { SetValue<IList<Guid>>(BirthThirdIdsProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Guid> LocalizationIds
        {
            get { return GetValue<IList<Guid>>(LocalizationIdsProperty); }
            set { SetValue<IList<Guid>>(LocalizationIdsProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Guid> OperatorThirdIds
        {
            get { return GetValue<IList<Guid>>(OperatorThirdIdsProperty); }
            set { SetValue<IList<Guid>>(OperatorThirdIdsProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ListView<FilterElementView> Remarks
        {
            get { return GetValue<ListView<FilterElementView>>(RemarksProperty); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<Guid> OriginThirdIds
        {
            get { return GetValue<IList<Guid>>(OriginThirdIdsProperty); }
            set { SetValue<IList<Guid>>(OriginThirdIdsProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid? CoveringBoarId
        {
            get { return GetValue<Guid?>(CoveringBoarIdProperty); }
            set { SetValue<Guid?>(CoveringBoarIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public CompareOperator? OperatorParity
        {
            get { return GetValue<CompareOperator?>(OperatorParityProperty); }
            set { SetValue<CompareOperator?>(OperatorParityProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? Parity
        {
            get { return GetValue<int?>(ParityProperty); }
            set { SetValue<int?>(ParityProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? ParityMax
        {
            get { return GetValue<int?>(ParityMaxProperty); }
            set { SetValue<int?>(ParityMaxProperty, value); }
        }

        #endregion
    }
}
