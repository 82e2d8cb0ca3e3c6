using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Text;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.ComponentModel;
using Lanlavik.Rights;

using Lanlavik.Porc.Core.Breeding.Results;
using Lanlavik.Porc.Core.Breeding.Results.Controls;
using Lanlavik.Porc.Core.Breeding.Results.BreedingResults;

using Lanlavik.Porc.Core.Common;

using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;

namespace Lanlavik.Porc.Core.Breeding.Results.PeriodResults.ResultPeriodResult
{
  public class FilterPeriodResultColumnView : EntityViewBase<FilterPeriodResultColumn>
  {

    #region Constructeur

    static FilterPeriodResultColumnView()
    {
      UILookupModuleBase<LookupProductionUnitModule, ProductionUnit, EntityViewBase<ProductionUnit>, Guid, ProductionUnitParams, EntityViewBase<ProductionUnitParams>>.LookupEvents[SowFilterResultView.ProductionUnitIdsProperty].Initialize += ProductionUnitIdsLookup_Initialize;
      KindProperty.Changed += KindProperty_Changed;
    }

    public FilterPeriodResultColumnView()
    {
    }

    #endregion

    #region Variables

    private static void KindProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<FilterPeriodResultColumn, FilterPeriodResultColumnView, PeriodResultKind> e)
    {
      Guid? productionUnitid = e.EntityView.Module.InstanceFor<Lanlavik.Porc.Core.Company.Navigations.NavigationDataProvider>().CurrentNavigationContext.ProductionUnitId;
      // Construction d'une instance de filtre liée à ce type
      SowFilterResult sowFilterResult = new SowFilterResult();

      if(productionUnitid != null)
      sowFilterResult.ProductionUnitIds.Add(productionUnitid.Value);

      // Affectation
      e.EntityView.SowFilterResult.SetValues(sowFilterResult, true);
      e.EntityView.DateFrom = null;
      e.EntityView.DateTo = null;
   
      PeriodResultKind periodResultKind = e.CurrentValue;
      if (periodResultKind == PeriodResultKind.WeaningAndPigs && productionUnitid != null)
      {        
          e.EntityView.GetLastWeaningDate();        
      }
    }

    private void GetLastWeaningDate()
    {
        DateTime? dateTo = null;
        var result = Lanlavik.ServiceModel.ServiceProviderHelper<IBreedingResultService>.Instance.GetLastWeaningDate(this.SowFilterResult.ProductionUnitIds);
        CheckBusinessResult(result);
        if (result.IsSuccess)
        {
            dateTo = result.Value;
        }

        if (dateTo != null)
        {
            DateTo = dateTo; ;
            DateFrom = DateTo.Value.AddMonths(-6).AddDays(1);
        }
    }
    #endregion

    #region"Lookup"
    private static void ProductionUnitIdsLookup_Initialize(object sender, InitializeLookupModuleEventArgs<ProductionUnitParams> e)
    {
      e.Params.Activity = ProductionUnitActivity.Breeding;
      e.Params.OnlyActive = true;
      e.Params.OnlyInPortFolio = true;
      e.Params.OnlySiteNumber = true;
    }
    #endregion

    #region Propriétés calculées

    public RightType KindColumnRightType
    {
      get
      {
        FilterPeriodResultView filterPeriodResultView = ParentView as FilterPeriodResultView;
        if (filterPeriodResultView == null)
          return RightType.ReadOnly;

        if (ColumnNo.Value == 1)
          return RightType.ReadOnly;

        if (ColumnNo >= 3 && filterPeriodResultView.FilterPeriodResultColumns[ColumnNo.Value - 2].UpdatingEntity.Kind == default(PeriodResultKind))
          return RightType.ReadOnly;

        return RightType.Inherited;
      }
    }

    public void RefreshKindColumnRightType()
    {
      RaisePropertyChanged("KindColumnRightType");
    }

    [DependOn("Kind")]
    public RightType ProductionUnitIdsRightType
    {
      get
      {
        if (this.Kind != PeriodResultKind.WeaningAndPigs || !Module.InstanceFor<Lanlavik.Porc.Core.Company.Navigations.NavigationDataProvider>().CurrentNavigationContext.HasManyBreedingProductionUnit)
          return RightType.Hidden;

        return RightType.Inherited;
      }
    }

    [DependOn("Kind")]
    public RightType ProductionUnitIdRightType
    {
      get
      {
        if (this.Kind != PeriodResultKind.Litter || !Module.InstanceFor<Lanlavik.Porc.Core.Company.Navigations.NavigationDataProvider>().CurrentNavigationContext.HasManyBreedingProductionUnit)
          return RightType.Hidden;

        return RightType.Inherited;       
      }
    }

    [DependOn("Kind")]
    public RightType PeriodDataVisibleRightType
    {
      get
      {
        if (this.Kind != PeriodResultKind.WeaningAndPigs)
        {
          return RightType.Hidden;
        }
        else
        {
          return RightType.Inherited;
        }
      }
    }

    [DependOn("SowFilterResult.ProductionUnitIds.Count")]
    public String ProductionUnitIdsToolTip
    {
      get
      {
        return GetProductionUnitIdsToolTip(this.SowFilterResult.ProductionUnitIds);
      }
    }

    [DependOn("Kind")]
    public string ProductionUnitLookupName
    {
      get
      {
        if (Kind == PeriodResultKind.WeaningAndPigs)
          return "ProductionUnitFormLookup";
        else if (Kind == PeriodResultKind.Litter)
          return "ProductionUnitLookup";
        else
          return "ProductionUnitLookup";
      }
    }

    [DependOn("SowFilterResult.ProductionUnitIds.Count")]
    public String ProductionUnitIdNumbersList
    {
      get
      {
        return GetProductionUnitIdNumbersList(this.SowFilterResult.ProductionUnitIds);
      }
    }
    private string GetProductionUnitIdsToolTip(IList<Guid> productionUnitIds)
    {
      string labelString = string.Empty;
      POContext wsContext = Module.InstanceFor<Lanlavik.Porc.Core.Company.Navigations.NavigationDataProvider>().CurrentNavigationContext.POContext;
      foreach (Guid productionUnitId in productionUnitIds)
      {
        labelString += "\r\n";
        var result = Module.InstanceFor<FarmDataProvider>().LoadProductionUnit(wsContext, productionUnitId);
        if (result.IsSuccess && result.Value != null)
        {
          labelString += Lanlavik.ApplicationResources.Instance.GetString("Core.Company.Navigations.NavigationControl.ProductionUnitTooltip", result.Value.SiteNumber, result.Value.Name);
        }
        else
        {
          labelString += Lanlavik.ApplicationResources.Instance.GetString("Core.Company.Navigations.NavigationControl.ProductionUnitTooltip", string.Empty, string.Empty);
        }
      }

      if (!EnumerableHelper.IsEmpty(labelString))
      {
        return labelString.Substring(2);
      }
      else
      {
        return null;
      }
    }
    private string GetProductionUnitIdNumbersList(IList<Guid> productionUnitIds)
    {
      string labelString = string.Empty;
      POContext wsContext = Module.InstanceFor<Lanlavik.Porc.Core.Company.Navigations.NavigationDataProvider>().CurrentNavigationContext.POContext;
      foreach (Guid productionUnitId in productionUnitIds)
      {
        labelString += ", ";
        var result = Module.InstanceFor<FarmDataProvider>().LoadProductionUnit(wsContext, productionUnitId);
        if (result.IsSuccess && result.Value != null)
        {
          labelString += result.Value.SiteNumber.Trim();
        }
        else
        {
          labelString +=string.Empty;
        }
      }

      if (!EnumerableHelper.IsEmpty(labelString))
      {
        return Lanlavik.ApplicationResources.Instance.GetString("Core.Breeding.Results.PeriodResults.ResultPeriodResultForm.ReportFormPUList", labelString.Substring(2));
      }
      else
      {
        return null;
      }
    }

    public string GetProductionUnitNumber(Guid productionUnitId)
    {
      POContext wsContext = Module.InstanceFor<Lanlavik.Porc.Core.Company.Navigations.NavigationDataProvider>().CurrentNavigationContext.POContext;
      var result = Module.InstanceFor<FarmDataProvider>().LoadProductionUnit(wsContext, productionUnitId);
      if (result.IsSuccess && result.Value != null)
      {
        return result.Value.SiteNumber.Trim();
      }
      else
      {
        return string.Empty;
      }
    }

    [DependOn("SowFilterResult.ProductionUnitId")]
    public String ProductionUnitIdToolTip
    {
      get
      {
        POContext wsContext = Module.InstanceFor<Lanlavik.Porc.Core.Company.Navigations.NavigationDataProvider>().CurrentNavigationContext.POContext;
        var result = Module.InstanceFor<FarmDataProvider>().LoadProductionUnit(wsContext, this.SowFilterResult.ProductionUnitId);
        if (result.IsSuccess && result.Value != null)
        {
          return Lanlavik.ApplicationResources.Instance.GetString("Core.Company.Navigations.NavigationControl.ProductionUnitTooltip", result.Value.SiteNumber, result.Value.Name);
        }
        else
        {
          return Lanlavik.ApplicationResources.Instance.GetString("Core.Company.Navigations.NavigationControl.ProductionUnitTooltip", string.Empty, string.Empty);
        }
      }
    }

    #endregion

    #region Propriétés générées

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public int? ColumnNo
    {
      get { return GetValue<int?>(ColumnNoProperty); }
      set { SetValue<int?>(ColumnNoProperty, value); }
    }

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public PeriodResultKind Kind
    {
      get { return GetValue<PeriodResultKind>(KindProperty); }
      set { SetValue<PeriodResultKind>(KindProperty, value); }
    }

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public DateTime? DateFrom
    {
      get { return GetValue<DateTime?>(DateFromProperty); }
      set { SetValue<DateTime?>(DateFromProperty, value); }
    }

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public DateTime? DateTo
    {
      get { return GetValue<DateTime?>(DateToProperty); }
      set { SetValue<DateTime?>(DateToProperty, value); }
    }

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public SowFilterResultView SowFilterResult
    {
      get { return GetValue<SowFilterResultView>(SowFilterResultProperty); }
    }

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityInstanceProperty<FilterPeriodResultColumn, FilterPeriodResultColumnView> FilterPeriodResultColumnViewInstance = new EntityInstanceProperty<FilterPeriodResultColumn, FilterPeriodResultColumnView>();

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<FilterPeriodResultColumn, FilterPeriodResultColumnView, int?> ColumnNoProperty = new EntityValueProperty<FilterPeriodResultColumn, FilterPeriodResultColumnView, int?>("ColumnNo");

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<FilterPeriodResultColumn, FilterPeriodResultColumnView, PeriodResultKind> KindProperty = new EntityValueProperty<FilterPeriodResultColumn, FilterPeriodResultColumnView, PeriodResultKind>("Kind");

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<FilterPeriodResultColumn, FilterPeriodResultColumnView, DateTime?> DateFromProperty = new EntityValueProperty<FilterPeriodResultColumn, FilterPeriodResultColumnView, DateTime?>("DateFrom");

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<FilterPeriodResultColumn, FilterPeriodResultColumnView, DateTime?> DateToProperty = new EntityValueProperty<FilterPeriodResultColumn, FilterPeriodResultColumnView, DateTime?>("DateTo");

    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityReferenceProperty<FilterPeriodResultColumn, FilterPeriodResultColumnView, SowFilterResult, SowFilterResultView> SowFilterResultProperty = new EntityReferenceProperty<FilterPeriodResultColumn, FilterPeriodResultColumnView, SowFilterResult, SowFilterResultView>("SowFilterResult");

    #endregion
  }
}
