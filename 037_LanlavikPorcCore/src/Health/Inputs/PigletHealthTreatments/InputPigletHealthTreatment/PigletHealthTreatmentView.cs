namespace Lanlavik.Porc.Core.Health.Inputs.PigletHealthTreatments.InputPigletHealthTreatment
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Breeding;
    using Lanlavik.Porc.Core.Breeding.Preferences;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.Porc.Core.Common.Localizations;
    using Lanlavik.Porc.Core.Health.Lists;
    using Lanlavik.Porc.Core.Thirds;
    using Lanlavik.Rights;
    using Lanlavik.ServiceModel;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Controls;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Lookups;
    using Lanlavik.Windows.Lookups.Internal;
    using InitializeLookupModuleEventArgs = Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.Porc.Core.Health.Inputs.HealthTreatmentBreederParams>;

    /// <summary>   Represents a Piglet Health Treatment data view.  </summary>
    public class PigletHealthTreatmentView : HealthTreatmentView<PigletHealthTreatment>
    {
        #region Input Properties
        /// <summary>   Gets the input descriptor for the PigletHealthTreatmentViewInstance.  </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<PigletHealthTreatment, PigletHealthTreatmentView> PigletHealthTreatmentViewInstance = new EntityInstanceProperty<PigletHealthTreatment, PigletHealthTreatmentView>();

        /// <summary>   Gets the descriptor for the BreedingEventId property.  </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PigletHealthTreatment, PigletHealthTreatmentView, System.Nullable<System.Guid>> BreedingEventIdProperty = new EntityValueProperty<PigletHealthTreatment, PigletHealthTreatmentView, System.Nullable<System.Guid>>("BreedingEventId");

        /// <summary>   Gets the descriptor for the AllPiglets property.  </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PigletHealthTreatment, PigletHealthTreatmentView, System.Nullable<bool>> AllPigletsProperty = new EntityValueProperty<PigletHealthTreatment, PigletHealthTreatmentView, System.Nullable<bool>>("AllPiglets");

        /// <summary>   Gets the descriptor for the PigletNumber property.  </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PigletHealthTreatment, PigletHealthTreatmentView, System.Nullable<int>> PigletNumberProperty = new EntityValueProperty<PigletHealthTreatment, PigletHealthTreatmentView, System.Nullable<int>>("PigletNumber");

        /// <summary>   Gets the descriptor for the LocalizationId property.  </summary>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PigletHealthTreatment, PigletHealthTreatmentView, System.Nullable<System.Guid>> LocalizationIdProperty = new EntityValueProperty<PigletHealthTreatment, PigletHealthTreatmentView, System.Nullable<System.Guid>>("LocalizationId");

        #endregion
        #region Properties

        /// <summary>  Gets the breeder.  </summary>  <value> A local data view of the breeder.  </value>
        [DependOn("BreederId")]
        public HealthTreatmentBreeder Sow
        {
            get
            {
                // No sow
                if (GuidHelper.IsNullOrEmpty(this.BreederId))
                {
                    return null;
                }

                return this.Module.InstanceFor<HealthTreatmentBreederDataProvider>(HealthTreatmentBreederDataProvider.Description).LoadBreeder(this.BreederId.Value);
            }
        }

        /// <summary>   Returns the register no of truie used by sort.  </summary>  <value>   The register no truie used by sort.   </value>
        [DependOn("BreederId")]
        public string RegisterNoForSort
        {
            get
            {
                if (!GuidHelper.IsNullOrEmpty(this.BreederId))
                {
                    return BreederRule.RegisterNoForSort(this.Sow.RegisterNo);
                }

                return null;
            }
        }

        /// <summary>   Returns the piglet number right type if no piglets is False or None if not.  </summary>  <value>   The piglet number right type.   </value>
        [DependOn("AllPiglets")]
        public RightType PigletNumberRightType
        {
            get
            {
                return this.AllPiglets == true ? RightType.None : RightType.Enter;
            }
        }
        #endregion
        #region Constructors
        /// <summary>   Static constructor.   </summary>
        static PigletHealthTreatmentView()
        {
            PigletHealthTreatmentView.PigletHealthTreatmentViewInstance.SetDefaultValues += PigletHealthTreatmentViewInstance_SetDefaultValues;
        }

        /// <summary>   Initializes a new instance of the PigletHealthTreatments.InputPigletHealthTreatment.PigletHealthTreatmentView class.   </summary>
        public PigletHealthTreatmentView()
        {
            PigletHealthTreatmentView.PigletHealthTreatmentViewInstance.Validating += PigletHealthTreatmentViewInstance_Validating;
            LookupPigletHealthTreatmentBreederModule.LookupEvents[BreederIdProperty].Initialize += this.PigletHealthTreatmentView_Initialize;
            TreatmentDateProperty.Changing += TreatmentDateProperty_Changing;
            BreederIdProperty.Changing += BreederIdProperty_Changing;
            AllPigletsProperty.Changed += AllPigletsProperty_Changed;

            // Init format
            PigletNumberProperty.SetInputProperty(POPropertyType.PositiveTwoDigitsIntegerValue);
        }

        /// <summary>   Piglets health treatment view instance set default values.  </summary>
        /// <param name="sender">   Source of the event.   </param>
        /// <param name="e">        Entity instance property set default values event information.   </param>
        private static void PigletHealthTreatmentViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<PigletHealthTreatment, PigletHealthTreatmentView> e)
        {
            e.NewEntity.AllPiglets = true;
        }

        /// <summary>   Piglets health treatment view instance validating.   </summary>
        /// <param name="sender">   Source of the event.  </param>
        /// <param name="e">        Entity instance property validating event information.  </param>
        private void PigletHealthTreatmentViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<PigletHealthTreatment, PigletHealthTreatmentView> e)
        {
            // Return if prevalidate
            if (this.Module.States.IsActive(InputHealthTreatmentModule<PigletHealthTreatment, PigletHealthTreatmentView>.PreLoadState))
            {
                return;
            }

            var result = new BusinessResult();

            var veterinaryProductsResult = this.Module.InstanceFor<VeterinaryProductDataProvider>(VeterinaryProductDataProvider.Description).LoadVeterinaryProducts();
            result.Merge(veterinaryProductsResult);

            var therapeuticClassesResult = this.Module.InstanceFor<TherapeuticClassDataProvider>(TherapeuticClassDataProvider.Description).GetTherapeuticClasses();
            result.Merge(therapeuticClassesResult);

            var healthReasonsResult = this.Module.InstanceFor<HealthReasonDataProvider>(HealthReasonDataProvider.Description).LoadHealthReasons();
            result.Merge(healthReasonsResult);

            Guid farmId = this.Module.InstanceFor<Company.Navigations.NavigationDataProvider>(Company.Navigations.NavigationDataProvider.Description).CurrentNavigationContext.FarmId.Value;
            BusinessResult thirdsResult;
            IEnumerable<Third> thirds = this.Module.InstanceFor<ThirdDataProvider>(ThirdDataProvider.Description).GetEntities(new ThirdParam { FarmId = farmId }, out thirdsResult);
            result.Merge(thirdsResult);

            var healthUnitsResult = this.Module.InstanceFor<HealthUnitDataProvider>(HealthUnitDataProvider.Description).GetHealthUnits();
            result.Merge(healthUnitsResult);

            if (result.IsSuccess)
            {
                if (this.BreederId != null && this.TreatmentDate != null)
                {
                    var breeder = this.Module.InstanceFor<HealthTreatmentBreederDataProvider>(HealthTreatmentBreederDataProvider.Description).LoadBreeder(this.BreederId.Value);
                    if (breeder != null)
                    {
                        var mortalityValuesResult = new BusinessResult<Dictionary<Guid, List<Breeding.PigletMortalityValues.PigletMortalityValue>>> { Value = new Dictionary<Guid, List<Breeding.PigletMortalityValues.PigletMortalityValue>>() };

                        if (!e.EntityView.UpdatingEntity.AllPiglets && this.BreedingEventId.HasValue)
                        {
                            mortalityValuesResult = ServiceProviderHelper<Lanlavik.Porc.Core.Breeding.Lists.IPigletMortalityService>.Instance.LoadPigletMortalityValues(new List<Guid> { this.BreedingEventId.Value });
                            this.CheckBusinessResult(mortalityValuesResult);
                        }

                        result.Merge(
                            PigletHealthTreatmentRule.CheckPigletHealthTreatment(
                            e.EntityView.UpdatingEntity,
                            breeder.LactationPeriods,
                            mortalityValuesResult.Value,
                            veterinaryProductsResult.Value.ToList(),
                            therapeuticClassesResult.Value.ToList(),
                            healthReasonsResult.Value.ToList(),
                            thirds.ToList(),
                            healthUnitsResult.Value.ToList(),
                            UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceLimit.WeaningPigletsAgeMax.GetValueOrDefault()));
                    }
                    else
                    {
                        result.AddError(() => this.BreederId, Lanlavik.Porc.Core.BusinessErrorKindsCore.Health.PigletHealthTreatmentBreederNotFound, "Core.Health.Inputs.PigletHealthTreatments.InputPigletHealthTreatmentForm.PigletHealthTreatmentBreederNotFound");
                    }
                }
                else
                {
                    if (!this.TreatmentDate.HasValue)
                    {
                        result.AddError(() => this.TreatmentDate, BusinessErrorKindsCore.Health.HealthTreatmentDateEmpty, "Core.Health.Inputs.Errors.HealthTreatmentDateEmpty");
                    }

                    if (!this.BreederId.HasValue)
                    {
                        result.AddError(() => this.BreederId, BusinessErrorKindsCore.Health.PigletHealthTreatmentBreederEmpty, "Core.Health.Inputs.PigletHealthTreatments.InputPigletHealthTreatmentForm.PigletHealthTreatmentBreederEmpty");
                    }
                }
            }

            this.CheckBusinessResult(result);
        }

        /// <summary>   Returns the full path code.  </summary>
        /// <value> The full path code.  </value>
        [DependOn("LocalizationId")]
        public string LocalizationFullPathCode
        {
            get
            {
                string path = string.Empty;

                if (!GuidHelper.IsNullOrEmpty(this.LocalizationId))
                {
                    var result = this.Module.InstanceFor<LocalizationDataProvider>(LocalizationDataProvider.Description).GetFullPathCode(this.LocalizationId.GetValueOrDefault());
                    this.CheckBusinessResult(result);
                    path = result.IsSuccess ? result.Value : string.Empty;
                }

                return path;
            }
        }

        /// <summary>   Piglet health treatment view initialize.   </summary>
        /// <param name="sender">   Source of the event.  </param>
        /// <param name="e">        Initialize lookup module event information.   </param>
        private void PigletHealthTreatmentView_Initialize(object sender, InitializeLookupModuleEventArgs e)
        {
            e.Params.TreatmentDate = this.TreatmentDate;
        }

        /// <summary>   Breeder identifier property changing.   </summary>
        /// <param name="sender">   Source of the event.  </param>
        /// <param name="e">        Updatable property changing event information.   </param>
        private void BreederIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<PigletHealthTreatment, HealthTreatmentView<PigletHealthTreatment>, Guid?> e)
        {
            this.UpdateOthersItems(
                this.TreatmentDate,
                e.ProposedValue,
                this.BreedingEventId,
                e.EntityView.IsAdded || e.EntityView.IsAdding);
        }

        /// <summary>   Treatment date property changing.   </summary>
        /// <param name="sender">   Source of the event.  </param>
        /// <param name="e">        Updatable property changing event information.   </param>
        private void TreatmentDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<PigletHealthTreatment, HealthTreatmentView<PigletHealthTreatment>, DateTime?> e)
        {
            this.UpdateOthersItems(
                e.ProposedValue,
                this.BreederId,
                this.BreedingEventId,
                e.EntityView.IsAdded || e.EntityView.IsAdding);
        }

        /// <summary>   Updates the others items.   </summary>
        /// <param name="treatmentDate">    Date of the treatment.   </param>
        /// <param name="breederId">        Identifier for the breeder.   </param>
        /// <param name="breedingEventId">  Event identifier for the breeding.   </param>
        /// <param name="isAdded">          true if this object is added.   </param>
        private void UpdateOthersItems(DateTime? treatmentDate, Guid? breederId, Guid? breedingEventId, bool isAdded)
        {
            // The existing Lactation period
            var lactationPeriod = new LactationPeriod();
            bool doLoadBreedingPeriod = false;

            if (treatmentDate.HasValue && !GuidHelper.IsNullOrEmpty(breederId))
            {
                var sow = this.Module.InstanceFor<HealthTreatmentBreederDataProvider>(HealthTreatmentBreederDataProvider.Description).LoadBreeder(breederId.Value);
                if (sow != null)
                {
                    // Check for update, yes in add if this.BreedingEventId is null that's ok
                    if (!isAdded && breedingEventId.HasValue)
                    {
                        lactationPeriod = sow.LactationPeriods.FirstOrDefault(item => GuidHelper.IsEqual(item.StartEventId, this.BreedingEventId) || GuidHelper.IsEqual(item.EndEventId, breedingEventId));

                        // The existing event is not under the treatment date, so recompute!
                        if (lactationPeriod == null || DateHelper.IsLessThan(treatmentDate, lactationPeriod.StartDate) || DateHelper.IsGreaterThan(treatmentDate, lactationPeriod.EndDate))
                        {
                            doLoadBreedingPeriod = true;
                        }
                    }

                    // Compute all information: Add | BreedingEvent is Null | New treatmentDate is not under the Last Event Date
                    // First Breeding Event : Update Breederid in add
                    if (isAdded || breedingEventId == null || doLoadBreedingPeriod)
                    {
                        // Get the Breeding event compatible with Health treatment date argument & context
                        BusinessResult<LactationPeriod> lactationPeriodResult = PigletHealthTreatmentRule.GetLactationPeriod(treatmentDate.Value, sow.LactationPeriods, UIContextBase<BreedingPreferenceContext>.DefaultContext.PreferenceLimit.WeaningPigletsAgeMax.GetValueOrDefault());
                        this.CheckBusinessResult(lactationPeriodResult);

                        // If we didn't find compatible event, BreedingEventId = null
                        if (lactationPeriodResult.IsSuccess && lactationPeriodResult.Value != null)
                        {
                            // Breeding Event found
                            lactationPeriod = lactationPeriodResult.Value;

                            // Weaning is an Start event
                            if (lactationPeriod.StartEventKind == BreedingEventKind.Weaning)
                            {
                                this.BreedingEventId = lactationPeriod.StartEventId;
                                this.BatchId = lactationPeriod.StartBatchId;
                                this.LocalizationId = lactationPeriod.StartLocalizationId;
                                return;
                            }

                            this.BreedingEventId = lactationPeriod.EndEventId;
                            this.BatchId = lactationPeriod.EndBatchId;
                            this.LocalizationId = lactationPeriod.EndLocalizationId;
                        }
                        else
                        {
                            this.BreedingEventId = null;
                            this.BatchId = null;
                            this.LocalizationId = null;
                        }
                    }
                }
            }
        }

        /// <summary>   Groups if all piglets changed.   </summary>
        /// <param name="sender">   Source of the event.  </param>
        /// <param name="e">        Updatable property changed event information.   </param>
        private void AllPigletsProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<PigletHealthTreatment, PigletHealthTreatmentView, bool?> e)
        {
            // Reset piglet number value
            if (e.CurrentValue == true)
            {
                this.PigletNumber = null;
            }
        }
        #endregion
        #region Generated properties
        /// <summary>   Gets or sets the value of BreedingEventId.  This property is read/write.  </summary>
        /// <value> The value of BreedingEventId.  </value>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> BreedingEventId
        {
            get { return this.GetValue(BreedingEventIdProperty); }
            set { this.SetValue(BreedingEventIdProperty, value); }
        }

        /// <summary>   Gets or sets the value of AllPiglets.  This property is read/write.  </summary>
        /// <value> The value of AllPiglets.  </value>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? AllPiglets
        {
            get { return this.GetValue(AllPigletsProperty); }
            set { this.SetValue(AllPigletsProperty, value); }
        }

        /// <summary>   Gets or sets the value of PigletNumber.  This property is read/write.  </summary>
        /// <value> The value of PigletNumber.  </value>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? PigletNumber
        {
            get { return this.GetValue(PigletNumberProperty); }
            set { this.SetValue(PigletNumberProperty, value); }
        }

        /// <summary>   Gets or sets the value of LocalizationId.  This property is read/write.  </summary>
        /// <value> The value of LocalizationId.  </value>
        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> LocalizationId
        {
            get { return this.GetValue(LocalizationIdProperty); }
            set { this.SetValue(LocalizationIdProperty, value); }
        }
        #endregion
    }
}
