using System;
using System.CodeDom.Compiler;
using Lanlavik.Data;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Rights;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Rights;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Windows;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.ComponentModel;

namespace Lanlavik.Porc.Core.Breeding.Inputs.ArtificialWeanings.InputArtificialWeaning {
  /// <summary>
  /// Vue d'accès aux données pour <see cref="ArtificialWeaning"/> (Sevrages artificiels)
  /// </summary>
  public class ArtificialWeaningView : EntityViewBase<ArtificialWeaning> {

    #region Descriptions statiques

    /// <summary>
    /// Description de propriété d'instance pour la propriété <see cref="Core.Breeding.Inputs.ArtificialWeanings.InputArtificialWeaning.ArtificialWeaningView.ArtificialWeaningViewInstance"/>
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityInstanceProperty<ArtificialWeaning, Core.Breeding.Inputs.ArtificialWeanings.InputArtificialWeaning.ArtificialWeaningView> ArtificialWeaningViewInstance = new EntityInstanceProperty<ArtificialWeaning, Core.Breeding.Inputs.ArtificialWeanings.InputArtificialWeaning.ArtificialWeaningView>();

    /// <summary>
    /// Description de propriété pour la propriété <see cref="Core.Breeding.Inputs.ArtificialWeanings.InputArtificialWeaning.ArtificialWeaningView.Id"/>
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<ArtificialWeaning, Core.Breeding.Inputs.ArtificialWeanings.InputArtificialWeaning.ArtificialWeaningView, Guid> IdProperty = new EntityValueProperty<ArtificialWeaning, Core.Breeding.Inputs.ArtificialWeanings.InputArtificialWeaning.ArtificialWeaningView, Guid>("Id");

    /// <summary>
    /// Description de propriété pour la propriété <see cref="Core.Breeding.Inputs.ArtificialWeanings.InputArtificialWeaning.ArtificialWeaningView.NursingRobotId"/>
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<ArtificialWeaning, Core.Breeding.Inputs.ArtificialWeanings.InputArtificialWeaning.ArtificialWeaningView, Guid> NursingRobotIdProperty = new EntityValueProperty<ArtificialWeaning, Core.Breeding.Inputs.ArtificialWeanings.InputArtificialWeaning.ArtificialWeaningView, Guid>("NursingRobotId");

    /// <summary>
    /// Description de propriété pour la propriété <see cref="Core.Breeding.Inputs.ArtificialWeanings.InputArtificialWeaning.ArtificialWeaningView.BatchId"/>
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<ArtificialWeaning, Core.Breeding.Inputs.ArtificialWeanings.InputArtificialWeaning.ArtificialWeaningView, Nullable<Guid>> BatchIdProperty = new EntityValueProperty<ArtificialWeaning, Core.Breeding.Inputs.ArtificialWeanings.InputArtificialWeaning.ArtificialWeaningView, Nullable<Guid>>("BatchId");

    /// <summary>
    /// Description de propriété pour la propriété <see cref="Core.Breeding.Inputs.ArtificialWeanings.InputArtificialWeaning.ArtificialWeaningView.AdoptionDate"/>
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<ArtificialWeaning, Core.Breeding.Inputs.ArtificialWeanings.InputArtificialWeaning.ArtificialWeaningView, Nullable<DateTime>> AdoptionDateProperty = new EntityValueProperty<ArtificialWeaning, Core.Breeding.Inputs.ArtificialWeanings.InputArtificialWeaning.ArtificialWeaningView, Nullable<DateTime>>("AdoptionDate");

    /// <summary>
    /// Description de propriété pour la propriété <see cref="Core.Breeding.Inputs.ArtificialWeanings.InputArtificialWeaning.ArtificialWeaningView.WeaningDate"/>
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<ArtificialWeaning, Core.Breeding.Inputs.ArtificialWeanings.InputArtificialWeaning.ArtificialWeaningView, Nullable<DateTime>> WeaningDateProperty = new EntityValueProperty<ArtificialWeaning, Core.Breeding.Inputs.ArtificialWeanings.InputArtificialWeaning.ArtificialWeaningView, Nullable<DateTime>>("WeaningDate");

    /// <summary>
    /// Description de propriété pour la propriété <see cref="Core.Breeding.Inputs.ArtificialWeanings.InputArtificialWeaning.ArtificialWeaningView.AdoptedNumber"/>
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<ArtificialWeaning, Core.Breeding.Inputs.ArtificialWeanings.InputArtificialWeaning.ArtificialWeaningView, Nullable<int>> AdoptedNumberProperty = new EntityValueProperty<ArtificialWeaning, Core.Breeding.Inputs.ArtificialWeanings.InputArtificialWeaning.ArtificialWeaningView, Nullable<int>>("AdoptedNumber");

    /// <summary>
    /// Description de propriété pour la propriété <see cref="Core.Breeding.Inputs.ArtificialWeanings.InputArtificialWeaning.ArtificialWeaningView.RemovedNumber"/>
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<ArtificialWeaning, Core.Breeding.Inputs.ArtificialWeanings.InputArtificialWeaning.ArtificialWeaningView, Nullable<int>> RemovedNumberProperty = new EntityValueProperty<ArtificialWeaning, Core.Breeding.Inputs.ArtificialWeanings.InputArtificialWeaning.ArtificialWeaningView, Nullable<int>>("RemovedNumber");

    /// <summary>
    /// Description de propriété pour la propriété <see cref="Core.Breeding.Inputs.ArtificialWeanings.InputArtificialWeaning.ArtificialWeaningView.DeadNumber"/>
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<ArtificialWeaning, Core.Breeding.Inputs.ArtificialWeanings.InputArtificialWeaning.ArtificialWeaningView, Nullable<int>> DeadNumberProperty = new EntityValueProperty<ArtificialWeaning, Core.Breeding.Inputs.ArtificialWeanings.InputArtificialWeaning.ArtificialWeaningView, Nullable<int>>("DeadNumber");

    /// <summary>
    /// Description de propriété pour la propriété <see cref="Core.Breeding.Inputs.ArtificialWeanings.InputArtificialWeaning.ArtificialWeaningView.WeanedByNumber"/>
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<ArtificialWeaning, Core.Breeding.Inputs.ArtificialWeanings.InputArtificialWeaning.ArtificialWeaningView, Nullable<int>> WeanedByNumberProperty = new EntityValueProperty<ArtificialWeaning, Core.Breeding.Inputs.ArtificialWeanings.InputArtificialWeaning.ArtificialWeaningView, Nullable<int>>("WeanedByNumber");

    /// <summary>
    /// Description de propriété pour la propriété <see cref="Core.Breeding.Inputs.ArtificialWeanings.InputArtificialWeaning.ArtificialWeaningView.WeanedAverageAge"/>
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<ArtificialWeaning, Core.Breeding.Inputs.ArtificialWeanings.InputArtificialWeaning.ArtificialWeaningView, Nullable<int>> WeanedAverageAgeProperty = new EntityValueProperty<ArtificialWeaning, Core.Breeding.Inputs.ArtificialWeanings.InputArtificialWeaning.ArtificialWeaningView, Nullable<int>>("WeanedAverageAge");

    /// <summary>
    /// Description de propriété pour la propriété <see cref="Core.Breeding.Inputs.ArtificialWeanings.InputArtificialWeaning.ArtificialWeaningView.WeanedTotalWeight"/>
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public static readonly EntityValueProperty<ArtificialWeaning, Core.Breeding.Inputs.ArtificialWeanings.InputArtificialWeaning.ArtificialWeaningView, Nullable<Decimal>> WeanedTotalWeightProperty = new EntityValueProperty<ArtificialWeaning, Core.Breeding.Inputs.ArtificialWeanings.InputArtificialWeaning.ArtificialWeaningView, Nullable<Decimal>>("WeanedTotalWeight");

    #endregion Descriptions statiques

    /// <summary>
    /// Obtient l'instance du <see cref="NavigationContext"/> courant.
    /// </summary>
    public NavigationContext CurrentNavigationContext {
      get {
        if (Module == null) {
          return new NavigationContext();
        }
        else {
          return Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext;
        }
      }
    }

    /// <summary>
    /// Obtient la date d'aujourd'hui
    /// </summary>
    public static DateTime? WeaningDateInit {
      get {
        return DateTime.Today;
      }
    }

    #region Indicators

    /// <summary>
    /// Obtient les préférences de cet écran.
    /// </summary>
    public static PreferenceLimit PreferenceLimit {
      get {
        return BreedingPreferenceContext.DefaultContext.PreferenceLimit;
      }
    }

    /// <summary>
    /// Obtient la préférence d'entrée en production utilisé pour les calculs.
    /// </summary>
    public PreferenceInputProductionUnit PreferenceInputProductionUnit {
      get {
        return BreedingPreferenceContext.DefaultContext.GetPreferenceInputProductionUnit(CurrentNavigationContext.ProductionUnitId.Value);
      }
    }

    #endregion Indicators

    #region Automatic properties

    /// <summary>
    /// Récupération du poids moyen récupéré
    /// </summary>
    [DependOn(nameof(WeanedTotalWeight))]
    [DependOn(nameof(WeanedByNumber))]
    public decimal? WeanedAverageWeight {
      get {
        if (WeanedByNumber == null || (WeanedByNumber == 0) || WeanedTotalWeight == null) {
          return null;
        }

        return WeanedTotalWeight.Value / WeanedByNumber.Value;
      }
    }

    /// <summary>
    /// Récupération du total de l'âge récupéré
    /// </summary>
    [DependOn(nameof(WeanedAverageAge))]
    [DependOn(nameof(WeanedByNumber))]
    public int? TotalWeanedAge {
      get {
        if (WeanedAverageAge == null || WeanedByNumber == null) {
          return null;
        }
        return WeanedAverageAge * WeanedByNumber;
      }
    }

    /// <summary>
    /// Récupération du solde
    /// </summary>
    [DependOn(nameof(DeadNumber))]
    [DependOn(nameof(AdoptedNumber))]
    [DependOn(nameof(RemovedNumber))]
    [DependOn(nameof(WeanedByNumber))]
    public int Balance {
      get {
        return (AdoptedNumber ?? 0) - (RemovedNumber ?? 0) - (DeadNumber ?? 0) - (WeanedByNumber ?? 0);
      }
    }

    /// <summary>
    /// Obtient le type de droits de l'onglet batch
    /// </summary>
    [DependOn(nameof(WeaningDate))]
    [DependOn(nameof(IsReadOnly))]
    public RightType BatchRightType {
      get {
        return RightTypeHelper.ReadOnlyToRightType(!WeaningDate.HasValue);
      }
    }

    #endregion Automatic properties

    #region Wiring

    static ArtificialWeaningView() {
      ArtificialWeaningViewInstance.SetDefaultValues += ArtificialWeaningViewInstance_SetDefaultValues;
      AdoptionDateProperty.Changing += AdoptionDateProperty_Changing;
      WeaningDateProperty.Changing += WeaningDateProperty_Changing;
      WeaningDateProperty.Changed += WeaningDateProperty_Changed;
      WeanedAverageAgeProperty.Changing += WeanedAverageAgeProperty_Changing;
      WeanedTotalWeightProperty.Changing += WeanedTotalWeightProperty_Changing;

      AdoptedNumberProperty.IsNullable = false;
      RemovedNumberProperty.IsNullable = false;
      DeadNumberProperty.IsNullable = false;
      WeanedByNumberProperty.IsNullable = false;

      POValuePropertyDescriptorHelper.SetInputProperty(BatchIdProperty, POPropertyType.BatchNumber);
      POValuePropertyDescriptorHelper.SetInputProperty(AdoptedNumberProperty, POPropertyType.PositiveFourDigitsIntegerValue);
      POValuePropertyDescriptorHelper.SetInputProperty(RemovedNumberProperty, POPropertyType.PositiveFourDigitsIntegerValue);
      POValuePropertyDescriptorHelper.SetInputProperty(DeadNumberProperty, POPropertyType.PositiveFourDigitsIntegerValue);
      POValuePropertyDescriptorHelper.SetInputProperty(WeanedByNumberProperty, POPropertyType.PositiveFourDigitsIntegerValue);
      POValuePropertyDescriptorHelper.SetInputProperty(WeanedAverageAgeProperty, POPropertyType.PositiveTwoDigitsIntegerValue);

      WeanedTotalWeightProperty.MinValue = 0;
      WeanedTotalWeightProperty.MaxValue = 500000;
      WeanedTotalWeightProperty.FixedInteger = true;
      WeanedTotalWeightProperty.FixedDecimal = true;
      WeanedTotalWeightProperty.FormatText = "#####0.00";
      WeanedTotalWeightProperty.InputFormatText = "#####0.00";
      WeanedTotalWeightProperty.FilterChar = "-";
      WeanedTotalWeightProperty.FilterCharMode = FilterCharMode.Exclude;
    }

    /// <summary>
    /// Initialise une nouvelle instance de <see cref="ArtificialWeaningView"/>.
    /// </summary>
    public ArtificialWeaningView() {
      LookupBatchBreedingEventModule.LookupEvents[BatchIdProperty].Initialize += ArtificialWeaningView_Initialize;
    }

    private static void AdoptionDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<ArtificialWeaning, ArtificialWeaningView, Nullable<DateTime>> e) {
      var proposedAdoptionDate = e.ProposedValue;
      if (proposedAdoptionDate != null) {
        var result = new BusinessResult();

        var preferenceSpecificationResult = e.EntityView.Module.InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).LoadPreferenceSpecification();
        if (preferenceSpecificationResult.IsSuccess) {
          result.Merge(preferenceSpecificationResult);
          result.Merge(CheckRule.CheckCurrentDate(e.ProposedValue.Value, preferenceSpecificationResult.Value.AdoptionDateToleranceMax, preferenceSpecificationResult.Value.AdoptionDateToleranceMaxWarning));
        }

        e.EntityView.CheckBusinessResult(result);
      }
    }

    private void ArtificialWeaningView_Initialize(object sender, InitializeLookupModuleEventArgs<BatchBreedingEventParams> e) {
      e.Params.Id = Id;
      e.Params.ProductionUnitId = CurrentNavigationContext.ProductionUnitId.GetValueOrDefault();
      e.Params.Kind = BreedingEventKind.Weaning;
      e.Params.BatchId = BatchId;
      e.Params.CoveringDate = null;
      e.Params.FarrowingDate = null;
      e.Params.WeaningDate = WeaningDate;
      e.Params.PreviousBatchId = null;
    }

    private static void ArtificialWeaningViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<ArtificialWeaning, ArtificialWeaningView> e) {
      e.NewEntity.Id = Guid.NewGuid();
    }

    private static void WeaningDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<ArtificialWeaning, ArtificialWeaningView, Nullable<DateTime>> e) {
      var proposedWeaningDate = e.ProposedValue;
      if (proposedWeaningDate != null) {
        var result = new BusinessResult();

        var preferenceSpecificationResult = e.EntityView.Module.InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).LoadPreferenceSpecification();
        if (preferenceSpecificationResult.IsSuccess) {
          result.Merge(preferenceSpecificationResult);
          result.Merge(CheckRule.CheckCurrentDate(e.ProposedValue.Value, preferenceSpecificationResult.Value.WeaningDateToleranceMax, preferenceSpecificationResult.Value.WeaningDateToleranceMaxWarning));
        }

        e.EntityView.CheckBusinessResult(result);
      }

      e.EntityView.CheckBusinessResult(
        BatchHelper.GetDefaultBatch(
          e.EntityView.Module, UserContext.Current.Specification.Id, e.EntityView.CurrentNavigationContext.ProductionUnitId.Value, null, null,
          e.ProposedValue, BreedingEventKind.Weaning, BreedingEventNature.Removal, e.EntityView.BatchId, null, 
          BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement(e.EntityView.CurrentNavigationContext.ProductionUnitId.Value).BatchesManagementMode,
          BreedingPreferenceContext.DefaultContext.GetPreferenceAverageValue(e.EntityView.CurrentNavigationContext.ProductionUnitId.Value),
          ClientContext.Current.InstalledLicence.Country
        )
      );
    }

    private static void WeaningDateProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ArtificialWeaning, ArtificialWeaningView, Nullable<DateTime>> e) {
      if (e.CurrentValue != null) {
        var batchResult = BatchHelper.GetDefaultBatch(
          e.EntityView.Module, UserContext.Current.Specification.Id, e.EntityView.CurrentNavigationContext.ProductionUnitId.Value, null, null,
          e.CurrentValue, BreedingEventKind.Weaning, BreedingEventNature.Removal, e.EntityView.BatchId, null, 
          BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement(e.EntityView.CurrentNavigationContext.ProductionUnitId.Value).BatchesManagementMode,
          BreedingPreferenceContext.DefaultContext.GetPreferenceAverageValue(e.EntityView.CurrentNavigationContext.ProductionUnitId.Value),
          ClientContext.Current.InstalledLicence.Country
        );

        if (batchResult.IsSuccess) {
          e.EntityView.BatchId = batchResult.Value;
        }

        e.EntityView.CheckBusinessResult(batchResult);
      }
      else {
        e.EntityView.BatchId = null;
      }
    }

    private static void WeanedTotalWeightProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<ArtificialWeaning, ArtificialWeaningView, Nullable<decimal>> e) {
      if(e.ProposedValue != null && e.EntityView.WeanedByNumber != null && e.EntityView.WeanedByNumber > 0) {
        var weanedAverageWeight = e.ProposedValue.GetValueOrDefault() / e.EntityView.WeanedByNumber.GetValueOrDefault();
      }
    }

    private static void WeanedAverageAgeProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<ArtificialWeaning, ArtificialWeaningView, Nullable<int>> e) {
      e.EntityView.CheckBusinessResult(ArtificialWeaningRule.CheckPigletsAgeMax(e.ProposedValue, PreferenceLimit));
    }
    #endregion Wiring

    #region Propriétés

    /// <summary>
    /// Obtient ou définit l'identifiant.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Guid Id {
      get {
        return GetValue<Guid>(IdProperty);
      }
      set {
        SetValue<Guid>(IdProperty, value);
      }
    }

    /// <summary>
    /// Obtient ou définit l'identifiant du robot d'allaitement.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Guid NursingRobotId {
      get {
        return GetValue<Guid>(NursingRobotIdProperty);
      }
      set {
        SetValue<Guid>(NursingRobotIdProperty, value);
      }
    }

    /// <summary>
    /// Obtient ou définit l'identifiant de la bande.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<Guid> BatchId {
      get {
        return GetValue<Nullable<Guid>>(BatchIdProperty);
      }
      set {
        SetValue<Nullable<Guid>>(BatchIdProperty, value);
      }
    }

    /// <summary>
    /// Obtient ou définit la date d'adoption.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<DateTime> AdoptionDate {
      get {
        return GetValue<Nullable<DateTime>>(AdoptionDateProperty);
      }
      set {
        SetValue<Nullable<DateTime>>(AdoptionDateProperty, value);
      }
    }

    /// <summary>
    /// Obtient ou définit la date de sevrage.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<DateTime> WeaningDate {
      get {
        return GetValue<Nullable<DateTime>>(WeaningDateProperty);
      }
      set {
        SetValue<Nullable<DateTime>>(WeaningDateProperty, value);
      }
    }

    /// <summary>
    /// Obtient ou définit le nombre d'adoptés.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<int> AdoptedNumber {
      get {
        return GetValue<Nullable<int>>(AdoptedNumberProperty);
      }
      set {
        SetValue<Nullable<int>>(AdoptedNumberProperty, value);
      }
    }

    /// <summary>
    /// Obtient ou définit le nombre de retirés.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<int> RemovedNumber {
      get {
        return GetValue<Nullable<int>>(RemovedNumberProperty);
      }
      set {
        SetValue<Nullable<int>>(RemovedNumberProperty, value);
      }
    }

    /// <summary>
    /// Obtient ou définit le nombre de morts.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<int> DeadNumber {
      get {
        return GetValue<Nullable<int>>(DeadNumberProperty);
      }
      set {
        SetValue<Nullable<int>>(DeadNumberProperty, value);
      }
    }

    /// <summary>
    /// Obtient ou définit le nombre de sevrés.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<int> WeanedByNumber {
      get {
        return GetValue<Nullable<int>>(WeanedByNumberProperty);
      }
      set {
        SetValue<Nullable<int>>(WeanedByNumberProperty, value);
      }
    }

    /// <summary>
    /// Obtient ou définit l'âge moyen des sevrés.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<int> WeanedAverageAge {
      get {
        return GetValue<Nullable<int>>(WeanedAverageAgeProperty);
      }
      set {
        SetValue<Nullable<int>>(WeanedAverageAgeProperty, value);
      }
    }

    /// <summary>
    /// Obtient ou définit le poids total des sevrés.
    /// </summary>
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Nullable<decimal> WeanedTotalWeight {
      get {
        return GetValue<Nullable<decimal>>(WeanedTotalWeightProperty);
      }
      set {
        SetValue<Nullable<decimal>>(WeanedTotalWeightProperty, value);
      }
    }

    #endregion Propriétés
  }
}
