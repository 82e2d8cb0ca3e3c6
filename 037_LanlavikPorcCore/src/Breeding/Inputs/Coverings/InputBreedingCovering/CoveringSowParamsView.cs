namespace Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering
{
  using System;
  using System.CodeDom.Compiler;
  using System.Collections.Generic;
  using Lanlavik.Porc.Core.Breeding.Batches;
  using Lanlavik.Porc.Core.Breeding.SowsGroups;
  using Lanlavik.Porc.Core.Company.Navigations;
  using Lanlavik.Windows.Data;
  using Lanlavik.Windows.Data.PropertyDescription;
  using Lanlavik.Windows.Lookups;

  /// <summary>Vue représentant des paramètres pour sélectionner des truies</summary>
  ///
  /// $lang fr
  /// $index Breeding/Batches/CoveringSowParams
  /// $category 9.4 Reproduction}Gestion des lots de truies
  /// $label CoveringSowParamsView
  /// $col Classes
  ///
  /// <remarks>
  /// $remarks Utilisé pour la montée
  /// </remarks>
  public class CoveringSowParamsView : EntityViewBase<CoveringSowParams>
  {
    /// <summary>Valeur permettant de preciser si on ne veut que des truies ou que des cochettes.</summary>
    public static readonly ViewValueProperty<CoveringSowParamsView, bool> IsGiltProperty =
      new ViewValueProperty<CoveringSowParamsView, bool>(
        "IsGilt",
        ViewPropertyOptions.ReadWrite);

    /// <see cref="Lanlavik.Porc.Core.Company.Navigations.NavigationDataProvider.CurrentNavigationContext" />
    public NavigationContext CurrentNavigationContext
    {
      get { return this.Module.InstanceFor<Lanlavik.Porc.Core.Company.Navigations.NavigationDataProvider>(Lanlavik.Porc.Core.Company.Navigations.NavigationDataProvider.Description).CurrentNavigationContext; }
    }

    static CoveringSowParamsView()
    {
      // Recherche des lots de truies.
      LookupSowsGroupModule.LookupEvents[SowsGroupIdsProperty].Initialize += SowsGroupIdsLookup_Initialize;

      IsGiltProperty.Changed += IsGiltProperty_Changed;

      IsSowProperty.Changed += IsSowProperty_Changed;

      CoveringSowParamsViewInstance.Initialized += CoveringSowParamsViewInstance_Initialized;

      // Recherche des lots.
      LookupBatchResultModule.LookupEvents[SowBatchIdProperty].Initialize += LookupBatchResultLookup_Initialize;
    }

    /// <summary>Applique le filtre de la vue qui ouvre la recherche des lots.</summary>
    private static void LookupBatchResultLookup_Initialize(object sender, InitializeLookupModuleEventArgs<BatchResultParams> e)
    {
      CoveringSowParamsView view = sender as CoveringSowParamsView;
      if (view != null)
      {
        view.LookupBatchResult_Initialize(sender, e);
      }
    }

    /// <summary>Constructeur par défaut.</summary>
    public CoveringSowParamsView()
    {
    }

    private static void IsSowProperty_Changed(
      object sender,
      UpdatablePropertyChangedEventArgs<CoveringSowParams, CoveringSowParamsView, System.Nullable<bool>> e)
    {
      if (e.CurrentValue.HasValue)
      {
        if (!e.CurrentValue.Value)
        {
          e.EntityView.SowBatchId = null;
          e.EntityView.FilterWeanedSince = null;
        }
      }
    }

    private static void CoveringSowParamsViewInstance_Initialized(
      object sender,
      EntityInstancePropertyBaseEventArgs<CoveringSowParams, CoveringSowParamsView> e)
    {
      // Initialisation de la valeur IsGilt à true si IsCycledGilt ou IsNotCycledGilt à true
      e.EntityView.IsGilt = e.EntityView.IsCycledGilt.GetValueOrDefault() || e.EntityView.IsNotCycledGilt.GetValueOrDefault();
    }

    private void LookupBatchResult_Initialize(object sender, InitializeLookupModuleEventArgs<BatchResultParams> e)
    {
      // Recherche que sur les lots utilisés
      e.Params.Used = true;
      e.Params.Sort = true;

      // Recherche avec le contexte de la navigation en cours
      e.Params.ProductionUnitId = this.CurrentNavigationContext.ProductionUnitId.Value;

      // Liste des lots de truies à rechercher
      e.Params.ShowCoveredSow = false;
      e.Params.ShowFarrowingSow = false;
      e.Params.ShowWeanedSow = false;
    }

    private static void SowsGroupIdsLookup_Initialize(
      object sender,
      InitializeLookupModuleEventArgs<SowsGroupParams> e)
    {
      e.Params.IsActive = true;
    }

    /// <summary>Valeur permettant de preciser si on ne veut que des truies ou que des cochettes.</summary>
    public bool IsGilt
    {
      get { return this.GetValue(IsGiltProperty); }
      set { this.SetValue(IsGiltProperty, value); }
    }

    /// <summary>Reporte la valeur IsGilt sur les filtres des cochettes cyclées et non cyclées.</summary>
    private static void IsGiltProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<CoveringSowParams, CoveringSowParamsView, bool> e)
    {
      e.EntityView.IsCycledGilt = e.CurrentValue;
      e.EntityView.IsNotCycledGilt = e.CurrentValue;
    }

    /// <summary>Le lot de truies à coucher</summary>
    [GeneratedCode(
      "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator",
      "9.8.12.0")]
    public System.Nullable<System.Guid> SowBatchId
    {
      get { return this.GetValue(Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.CoveringSowParamsView.SowBatchIdProperty); }
      set { this.SetValue(Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.CoveringSowParamsView.SowBatchIdProperty, value); }
    }

    /// <summary>La liste des lots de truies à sélectionner.</summary>
    [GeneratedCode(
      "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator",
      "9.8.12.0")]
    public System.Collections.Generic.IList<System.Guid> SowsGroupIds
    {
      get { return this.GetValue(Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.CoveringSowParamsView.SowsGroupIdsProperty); }
      set { this.SetValue(Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.CoveringSowParamsView.SowsGroupIdsProperty, value); }
    }

    /// <summary>Filtre permettant de préciser le sevrage depuis moins d'un nombre de jours saisi.</summary>
    [GeneratedCode(
      "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator",
      "9.8.12.0")]
    public System.Nullable<int> FilterWeanedSince
    {
      get { return this.GetValue(Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.CoveringSowParamsView.FilterWeanedSinceProperty); }
      set { this.SetValue(Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.CoveringSowParamsView.FilterWeanedSinceProperty, value); }
    }

    /// <summary>Filtre permettant de préciser si on souhaite des truies.</summary>
    [GeneratedCode(
      "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator",
      "9.8.12.0")]
    public System.Nullable<bool> IsSow
    {
      get { return this.GetValue(Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.CoveringSowParamsView.IsSowProperty); }
      set { this.SetValue(Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.CoveringSowParamsView.IsSowProperty, value); }
    }

    /// <summary>Filtre permettant de préciser si on souhaitcoucher ou non des cochettes cyclées.</summary>
    [GeneratedCode(
      "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator",
      "9.8.12.0")]
    public System.Nullable<bool> IsCycledGilt
    {
      get { return this.GetValue(Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.CoveringSowParamsView.IsCycledGiltProperty); }
      set { this.SetValue(Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.CoveringSowParamsView.IsCycledGiltProperty, value); }
    }

    /// <summary>Filtre permettant de préciser si on souhaitcoucher ou non des cochettes non cyclées.</summary>
    [GeneratedCode(
      "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator",
      "9.8.12.0")]
    public System.Nullable<bool> IsNotCycledGilt
    {
      get { return this.GetValue(Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.CoveringSowParamsView.IsNotCycledGiltProperty); }
      set { this.SetValue(Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.CoveringSowParamsView.IsNotCycledGiltProperty, value); }
    }

    /// <summary>La liste des bâtv où déplacer les truies à coucher.</summary>
    [GeneratedCode(
      "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator",
      "9.8.12.0")]
    public System.Collections.Generic.IList<System.Guid> LocalizationIds
    {
      get { return this.GetValue(Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.CoveringSowParamsView.LocalizationIdsProperty); }
      set { this.SetValue(Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.CoveringSowParamsView.LocalizationIdsProperty, value); }
    }

    [GeneratedCode(
      "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator",
      "9.8.12.0")]
    public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.Porc.Core.Breeding.Inputs.Coverings.CoveringSowParams, Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.CoveringSowParamsView> CoveringSowParamsViewInstance =
      new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.Porc.Core.Breeding.Inputs.Coverings.CoveringSowParams, Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.CoveringSowParamsView>();

    [GeneratedCode(
      "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator",
      "9.8.12.0")]
    public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Inputs.Coverings.CoveringSowParams, Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.CoveringSowParamsView, System.Nullable<System.Guid>> SowBatchIdProperty =
      new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Inputs.Coverings.CoveringSowParams, Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.CoveringSowParamsView, System.Nullable<System.Guid>>("SowBatchId");

    [GeneratedCode(
      "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator",
      "9.8.12.0")]
    public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<Lanlavik.Porc.Core.Breeding.Inputs.Coverings.CoveringSowParams, Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.CoveringSowParamsView, System.Guid> SowsGroupIdsProperty =
      new Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<Lanlavik.Porc.Core.Breeding.Inputs.Coverings.CoveringSowParams, Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.CoveringSowParamsView, System.Guid>("SowsGroupIds");

    [GeneratedCode(
      "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator",
      "9.8.12.0")]
    public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Inputs.Coverings.CoveringSowParams, Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.CoveringSowParamsView, System.Nullable<int>> FilterWeanedSinceProperty =
      new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Inputs.Coverings.CoveringSowParams, Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.CoveringSowParamsView, System.Nullable<int>>("FilterWeanedSince");

    [GeneratedCode(
      "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator",
      "9.8.12.0")]
    public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Inputs.Coverings.CoveringSowParams, Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.CoveringSowParamsView, System.Nullable<bool>> IsSowProperty =
      new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Inputs.Coverings.CoveringSowParams, Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.CoveringSowParamsView, System.Nullable<bool>>("IsSow");

    [GeneratedCode(
      "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator",
      "9.8.12.0")]
    public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Inputs.Coverings.CoveringSowParams, Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.CoveringSowParamsView, System.Nullable<bool>> IsCycledGiltProperty =
      new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Inputs.Coverings.CoveringSowParams, Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.CoveringSowParamsView, System.Nullable<bool>>("IsCycledGilt");

    [GeneratedCode(
      "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator",
      "9.8.12.0")]
    public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Inputs.Coverings.CoveringSowParams, Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.CoveringSowParamsView, System.Nullable<bool>> IsNotCycledGiltProperty =
      new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Breeding.Inputs.Coverings.CoveringSowParams, Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.CoveringSowParamsView, System.Nullable<bool>>("IsNotCycledGilt");

    [GeneratedCode(
      "Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator",
      "9.8.12.0")]
    public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<Lanlavik.Porc.Core.Breeding.Inputs.Coverings.CoveringSowParams, Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.CoveringSowParamsView, System.Guid> LocalizationIdsProperty =
      new Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<Lanlavik.Porc.Core.Breeding.Inputs.Coverings.CoveringSowParams, Lanlavik.Porc.Core.Breeding.Inputs.Coverings.InputBreedingCovering.CoveringSowParamsView, System.Guid>("LocalizationIds");
  }
}
