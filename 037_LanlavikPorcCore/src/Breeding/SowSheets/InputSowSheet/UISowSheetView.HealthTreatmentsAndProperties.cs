#region Usings
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Health;
using Lanlavik.Porc.Core.Health.Inputs.BreederHealthTreatments;
using Lanlavik.Porc.Core.Health.Inputs.PigletHealthTreatments;
using Lanlavik.Porc.Core.Health.Lists;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Breeding;
#endregion

namespace Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet
{
  public partial class UISowSheetView : EntityViewBase<UISowSheet>
  {

    #region Health treatments
    void SowSheetBreederHealthTreatmentViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<SowSheetBreederHealthTreatment, SowSheetBreederHealthTreatmentView> e)
    {
      var businessResult = new BusinessResult();

      var veterinaryProductsResult = Module.InstanceFor<VeterinaryProductDataProvider>().LoadVeterinaryProducts();
      businessResult.Merge(veterinaryProductsResult);

      var therapeuticClassesResult = Module.InstanceFor<TherapeuticClassDataProvider>().GetTherapeuticClasses();
      businessResult.Merge(therapeuticClassesResult);

      var healthReasonsResult = Module.InstanceFor<HealthReasonDataProvider>().LoadHealthReasons();
      businessResult.Merge(healthReasonsResult);

      BusinessResult bResult;

      var thirds = Module.InstanceFor<ThirdDataProvider>().GetEntities(new ThirdParam { FarmId = CurrentNavigationContext.FarmId.Value }, out bResult);
      businessResult.Merge(bResult);

      var result = Module.InstanceFor<HealthUnitDataProvider>().GetHealthUnits();
      businessResult.Merge(result);

      if (businessResult.IsSuccess)
      {
        var breedingEventData = new BreederRangePresence()
        {
          ProductionUnitId = CurrentPUIdentity.ProductionUnitId,
          EntryDate = CurrentPUIdentity.Entity.Entry.EventDate.Value,
          EntryParity = CurrentPUIdentity.Entity.Entry.Parity.GetValueOrDefault(0)
        };

        if (CurrentPUIdentity.Entity.Output != null && CurrentPUIdentity.Entity.Output.EventDate.HasValue)
        {
          breedingEventData.OutputDate = CurrentPUIdentity.Entity.Output.EventDate;
          breedingEventData.OutputNature = CurrentPUIdentity.Entity.Output.Nature;
        }
        else if (CurrentPUIdentity.Entity.TransferOutput != null && CurrentPUIdentity.Entity.TransferOutput.EventDate.HasValue)
        {
          breedingEventData.OutputDate = CurrentPUIdentity.Entity.TransferOutput.EventDate;
          breedingEventData.OutputNature = CurrentPUIdentity.Entity.TransferOutput.Nature;
        }

        businessResult.Merge(BreederHealthTreatmentRule.CheckBreederHealthTreatment(SowSheetRule.ConvertSowSheetBreederHealthTreatmentToBreederHealthTreatment(Id, e.EntityView.UpdatingEntity),
                                                                                    breedingEventData,
                                                                                    veterinaryProductsResult.Value.ToList(),
                                                                                    therapeuticClassesResult.Value.ToList(),
                                                                                    healthReasonsResult.Value.ToList(),
                                                                                    thirds.ToList(),
                                                                                    result.Value.ToList()));
      }

      CheckBusinessResult(POBusinessResultHelper.ChangeViolationsPath(businessResult, e.EntityView));
    }
    #endregion

    #region Piglet health treatments

    void SowSheetPigletHealthTreatmentViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<SowSheetPigletHealthTreatment, SowSheetPigletHealthTreatmentView> e)
    {
      UpdatePigletHealthTreatmentBreedingEventData(e.EntityView);
    }

    void PigletHealthTreatmentBreedingEventIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<SowSheetPigletHealthTreatment, SowSheetPigletHealthTreatmentView, Guid?> e)
    {
      e.EntityView.Parity = null;
      e.EntityView.BatchName = null;
      e.EntityView.LocalizationName = null;
      UpdatePigletHealthTreatmentBreedingEventData(e.EntityView);
    }

    void UpdatePigletHealthTreatmentBreedingEventData(SowSheetPigletHealthTreatmentView treatmentView)
    {
      if (treatmentView.BreedingEventId.HasValue)
      {
        var breedingEvent = Entity.BreedingEvents.FirstOrDefault(item => Lanlavik.GuidHelper.IsEqual(item.Id, treatmentView.BreedingEventId.Value));
        if (breedingEvent != null)
        {
          treatmentView.Parity = breedingEvent.Parity;
          if (breedingEvent.BatchId.HasValue)
          {
            var result = Module.InstanceFor<BatchDataProvider>().LoadBatch(UserContext.Current.Specification.Id, breedingEvent.ProductionUnitId, breedingEvent.BatchId.Value);
            if (treatmentView.CheckBusinessResult(result) && result.Value != null)
            {
              treatmentView.BatchName = result.Value.Name;
            }
          }

          if (breedingEvent.LocalizationId.HasValue)
          {
            var result = Module.InstanceFor<LocalizationDataProvider>().GetFullPathCode(breedingEvent.LocalizationId.Value);
            if (treatmentView.CheckBusinessResult(result))
            {
              treatmentView.LocalizationName = result.Value;
            }
          }
        }
      }
    }

    void PigletHealthTreatmentDateProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<SowSheetPigletHealthTreatment, SowSheetHealthTreatmentView<SowSheetPigletHealthTreatment>, DateTime?> e)
    {
      if (e.CurrentValue.HasValue)
      {
        var result = PigletHealthTreatmentRule.GetLactationPeriod(e.CurrentValue.Value, LactationPeriods, PreferenceLimit.WeaningPigletsAgeMax.GetValueOrDefault());
        LactationPeriod lactationPeriod = result.Value;
        if (result.IsSuccess && lactationPeriod != null)
        {
          if (lactationPeriod.StartEventKind == BreedingEventKind.Farrowing)
          {
            (e.EntityView as SowSheetPigletHealthTreatmentView).BreedingEventId = lactationPeriod.StartEventId;
          }
          else
          {
            (e.EntityView as SowSheetPigletHealthTreatmentView).BreedingEventId = lactationPeriod.EndEventId;
          }
        }
        else
        {
          (e.EntityView as SowSheetPigletHealthTreatmentView).BreedingEventId = null;
        }
      }
    }

    void PigletHealthTreatmentDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<SowSheetPigletHealthTreatment, SowSheetHealthTreatmentView<SowSheetPigletHealthTreatment>, DateTime?> e)
    {
      if (e.ProposedValue.HasValue)
      {
        var result = PigletHealthTreatmentRule.GetLactationPeriod(e.ProposedValue.Value, LactationPeriods, PreferenceLimit.WeaningPigletsAgeMax.GetValueOrDefault());
        e.EntityView.CheckBusinessResult(result);
      }
    }

    public System.Collections.Generic.List<LactationPeriod> LactationPeriods
    {
      get;
      set;
    }

    void SowSheetPigletHealthTreatmentViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<SowSheetPigletHealthTreatment, SowSheetPigletHealthTreatmentView> e)
    {
      var businessResult = new BusinessResult();
      var veterinaryProductsResult = this.Module.InstanceFor<VeterinaryProductDataProvider>().LoadVeterinaryProducts();
      businessResult.Merge(veterinaryProductsResult);

      var therapeuticClassesResult = this.Module.InstanceFor<TherapeuticClassDataProvider>().GetTherapeuticClasses();
      businessResult.Merge(therapeuticClassesResult);

      var healthReasonsResult = this.Module.InstanceFor<HealthReasonDataProvider>().LoadHealthReasons();
      businessResult.Merge(healthReasonsResult);

      BusinessResult bResult;
      Guid farmId = this.Module.InstanceFor<NavigationDataProvider>().CurrentNavigationContext.FarmId.Value;
      IEnumerable<Third> thirds = this.Module.InstanceFor<ThirdDataProvider>().GetEntities(new ThirdParam { FarmId = farmId }, out bResult);
      businessResult.Merge(bResult);

      var result = Module.InstanceFor<HealthUnitDataProvider>().GetHealthUnits();
      businessResult.Merge(result);

      if (businessResult.IsSuccess)
      {
        var pigletMortalityValues = new Dictionary<Guid, List<PigletMortalityValues.PigletMortalityValue>>();
        SowSheetBreedingEvent breedingEvent = Entity.BreedingEvents.FirstOrDefault(item => Lanlavik.GuidHelper.IsEqual(item.Id, e.EntityView.BreedingEventId));
        if (breedingEvent != null)
        {
          if (breedingEvent.Kind == BreedingEventKind.Farrowing)
          {
            pigletMortalityValues.Add(breedingEvent.Id, (breedingEvent as SowSheetBreedingFarrowing).PigletMortalityValues);
          }
          else if (breedingEvent.Kind == BreedingEventKind.Weaning && breedingEvent.Nature == BreedingEventNature.AdoptiveWeaning)
          {
            pigletMortalityValues.Add(breedingEvent.Id, (breedingEvent as SowSheetBreedingAdoptiveWeaning).PigletMortalityValues);
          }
        }

        businessResult.Merge(PigletHealthTreatmentRule.CheckPigletHealthTreatment(
          SowSheetRule.ConvertSowSheetPigletHealthTreatmentToPigletHealthTreatment(Id, e.EntityView.UpdatingEntity),
          LactationPeriods,
          pigletMortalityValues,
          veterinaryProductsResult.Value.ToList(),
          therapeuticClassesResult.Value.ToList(),
          healthReasonsResult.Value.ToList(),
          thirds.ToList(), 
          result.Value.ToList(), 
          UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceLimit.WeaningPigletsAgeMax.GetValueOrDefault()));
      }

      CheckBusinessResult(POBusinessResultHelper.ChangeViolationsPath(businessResult, e.EntityView));
    }
    #endregion

    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public System.Guid Id
    {
      get
      {
        return base.GetValue<System.Guid>(((Lanlavik.Windows.Data.PropertyDescription.IInputPropertyDescriptor<System.Guid>)(Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet.UISowSheetView.IdProperty)));
      }
      set
      {
        base.SetValue<System.Guid>(((Lanlavik.Windows.Data.PropertyDescription.IInputPropertyDescriptor<System.Guid>)(Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet.UISowSheetView.IdProperty)), value);
      }
    }

    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet.SowSheetFarmIdentityView FarmIdentity
    {
      get
      {
        return base.GetValue<Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet.SowSheetFarmIdentityView>(((Lanlavik.Windows.Data.PropertyDescription.IInputPropertyDescriptor<Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet.SowSheetFarmIdentityView>)(Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet.UISowSheetView.FarmIdentityProperty)));
      }
    }

    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Lanlavik.Windows.Data.ListView<Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet.SowSheetProductionUnitIdentityView> ProductionUnitIdentities
    {
      get
      {
        return base.GetValue<Lanlavik.Windows.Data.ListView<Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet.SowSheetProductionUnitIdentityView>>(((Lanlavik.Windows.Data.PropertyDescription.IInputPropertyDescriptor<Lanlavik.Windows.Data.ListView<Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet.SowSheetProductionUnitIdentityView>>)(Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet.UISowSheetView.ProductionUnitIdentitiesProperty)));
      }
    }

    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Lanlavik.Windows.Data.ListView<Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet.SowSheetBreederHealthTreatmentView> BreederHealthTreatments
    {
      get
      {
        return base.GetValue<Lanlavik.Windows.Data.ListView<Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet.SowSheetBreederHealthTreatmentView>>(((Lanlavik.Windows.Data.PropertyDescription.IInputPropertyDescriptor<Lanlavik.Windows.Data.ListView<Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet.SowSheetBreederHealthTreatmentView>>)(Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet.UISowSheetView.BreederHealthTreatmentsProperty)));
      }
    }

    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Lanlavik.Windows.Data.ListView<Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet.SowSheetPigletHealthTreatmentView> PigletHealthTreatments
    {
      get
      {
        return base.GetValue<Lanlavik.Windows.Data.ListView<Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet.SowSheetPigletHealthTreatmentView>>(((Lanlavik.Windows.Data.PropertyDescription.IInputPropertyDescriptor<Lanlavik.Windows.Data.ListView<Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet.SowSheetPigletHealthTreatmentView>>)(Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet.UISowSheetView.PigletHealthTreatmentsProperty)));
      }
    }

    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Lanlavik.Windows.Data.ListView<Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet.SowCareerResultCriterionView> SowCareerResultCriteria
    {
      get
      {
        return base.GetValue<Lanlavik.Windows.Data.ListView<Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet.SowCareerResultCriterionView>>(((Lanlavik.Windows.Data.PropertyDescription.IInputPropertyDescriptor<Lanlavik.Windows.Data.ListView<Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet.SowCareerResultCriterionView>>)(Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet.UISowSheetView.SowCareerResultCriteriaProperty)));
      }
    }

    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet.SowCareerResultCriterionView SowCareerResultCriterion
    {
      get
      {
        return base.GetValue<Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet.SowCareerResultCriterionView>(((Lanlavik.Windows.Data.PropertyDescription.IInputPropertyDescriptor<Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet.SowCareerResultCriterionView>)(Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet.UISowSheetView.SowCareerResultCriterionProperty)));
      }
    }

    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public Lanlavik.Windows.Data.ListView<Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet.SowSheetDownTimeSerieView> DownTimeGraph
    {
      get
      {
        return base.GetValue<Lanlavik.Windows.Data.ListView<Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet.SowSheetDownTimeSerieView>>(((Lanlavik.Windows.Data.PropertyDescription.IInputPropertyDescriptor<Lanlavik.Windows.Data.ListView<Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet.SowSheetDownTimeSerieView>>)(Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet.UISowSheetView.DownTimeGraphProperty)));
      }
    }

    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public string NegativeAlerts
    {
      get
      {
        return base.GetValue<string>(((Lanlavik.Windows.Data.PropertyDescription.IInputPropertyDescriptor<string>)(Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet.UISowSheetView.NegativeAlertsProperty)));
      }
      set
      {
        base.SetValue<string>(((Lanlavik.Windows.Data.PropertyDescription.IInputPropertyDescriptor<string>)(Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet.UISowSheetView.NegativeAlertsProperty)), value);
      }
    }

    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public string NegativeAlertsToolTip
    {
      get
      {
        return base.GetValue<string>(((Lanlavik.Windows.Data.PropertyDescription.IInputPropertyDescriptor<string>)(Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet.UISowSheetView.NegativeAlertsToolTipProperty)));
      }
      set
      {
        base.SetValue<string>(((Lanlavik.Windows.Data.PropertyDescription.IInputPropertyDescriptor<string>)(Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet.UISowSheetView.NegativeAlertsToolTipProperty)), value);
      }
    }

    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public string PositiveAlerts
    {
      get
      {
        return base.GetValue<string>(((Lanlavik.Windows.Data.PropertyDescription.IInputPropertyDescriptor<string>)(Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet.UISowSheetView.PositiveAlertsProperty)));
      }
      set
      {
        base.SetValue<string>(((Lanlavik.Windows.Data.PropertyDescription.IInputPropertyDescriptor<string>)(Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet.UISowSheetView.PositiveAlertsProperty)), value);
      }
    }

    [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public string PositiveAlertsToolTip
    {
      get
      {
        return base.GetValue<string>(((Lanlavik.Windows.Data.PropertyDescription.IInputPropertyDescriptor<string>)(Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet.UISowSheetView.PositiveAlertsToolTipProperty)));
      }
      set
      {
        base.SetValue<string>(((Lanlavik.Windows.Data.PropertyDescription.IInputPropertyDescriptor<string>)(Lanlavik.Porc.Core.Breeding.SowSheets.InputSowSheet.UISowSheetView.PositiveAlertsToolTipProperty)), value);
      }
    }
  }
}
