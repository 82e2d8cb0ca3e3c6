namespace Lanlavik.Porc.Core.Breeding.Inputs.Entries.InputBreedingEntry
{
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using Lanlavik.ComponentModel;
    using Lanlavik.Data;
    using Lanlavik.Data.PropertyDescription;
    using Lanlavik.Data.Query;
    using Lanlavik.Porc.Core.Administration;
    using Lanlavik.Porc.Core.Breeding;
    using Lanlavik.Porc.Core.Breeding.Batches;
    using Lanlavik.Porc.Core.Breeding.Inputs.Coverings;
    using Lanlavik.Porc.Core.Breeding.Preferences;
    using Lanlavik.Porc.Core.Breeding.SowsGroups;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.Porc.Core.Common.Preferences;
    using Lanlavik.Porc.Core.Company.Navigations;
    using Lanlavik.Porc.Core.Thirds;
    using Lanlavik.Progiciel.Data.Licence;
    using Lanlavik.Progiciel.Data.PostalAddress;
    using Lanlavik.Progiciel.PostalAddress;
    using Lanlavik.Progiciel.ServiceModel;
    using Lanlavik.Resources;
    using Lanlavik.Rights;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.Internal;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Lookups;
    using Lanlavik.Windows.Lookups.Internal;
    
    /// <summary>
    /// Représentation de <see cref="T:Lanlavik.Porc.Core.Breeding.Inputs.Entries.BreedingEntry" />.
    /// </summary>
    public class BreedingEntryView : EntityViewBase<BreedingEntry>
    {
        /// <summary>
        /// Identifie la propriete <see cref="P:Lanlavik.Porc.Core.Breeding.Inputs.Entries.InputBreedingEntry.BreedingEntryView.ExpectedFarrowingDate" />.
        /// </summary>
        public static readonly ViewValueProperty<BreedingEntryView, System.Nullable<System.DateTime>> ExpectedFarrowingDateProperty = new ViewValueProperty<BreedingEntryView, System.Nullable<System.DateTime>>("ExpectedFarrowingDate", ViewPropertyOptions.PreserveVisualState);
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public new static readonly EntityInstanceProperty<BreedingEntry, BreedingEntryView> BreedingEntryViewInstance = new EntityInstanceProperty<BreedingEntry, BreedingEntryView>();
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingEntry, BreedingEntryView, System.Guid> IdProperty = new EntityValueProperty<BreedingEntry, BreedingEntryView, System.Guid>("Id");
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<BreedingEntry, BreedingEntryView, EntryBreeder, EntryBreederView> BreederProperty = new EntityReferenceProperty<BreedingEntry, BreedingEntryView, EntryBreeder, EntryBreederView>("Breeder");
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingEntry, BreedingEntryView, System.Nullable<System.Guid>> OriginThirdIdProperty = new EntityValueProperty<BreedingEntry, BreedingEntryView, System.Nullable<System.Guid>>("OriginThirdId");
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingEntry, BreedingEntryView, System.Nullable<System.DateTime>> EntryDateProperty = new EntityValueProperty<BreedingEntry, BreedingEntryView, System.Nullable<System.DateTime>>("EntryDate");
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingEntry, BreedingEntryView, System.Nullable<int>> ParityProperty = new EntityValueProperty<BreedingEntry, BreedingEntryView, System.Nullable<int>>("Parity");
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingEntry, BreedingEntryView, System.Nullable<BreedingEventNature>> NatureProperty = new EntityValueProperty<BreedingEntry, BreedingEntryView, System.Nullable<BreedingEventNature>>("Nature");
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingEntry, BreedingEntryView, System.Nullable<decimal>> WeightProperty = new EntityValueProperty<BreedingEntry, BreedingEntryView, System.Nullable<decimal>>("Weight");
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingEntry, BreedingEntryView, string> VoucherNumberProperty = new EntityValueProperty<BreedingEntry, BreedingEntryView, string>("VoucherNumber");
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingEntry, BreedingEntryView, string> InvoiceNumberProperty = new EntityValueProperty<BreedingEntry, BreedingEntryView, string>("InvoiceNumber");
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingEntry, BreedingEntryView, System.Nullable<System.DateTime>> DeliveryDateProperty = new EntityValueProperty<BreedingEntry, BreedingEntryView, System.Nullable<System.DateTime>>("DeliveryDate");
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingEntry, BreedingEntryView, System.Nullable<decimal>> PurchasePriceProperty = new EntityValueProperty<BreedingEntry, BreedingEntryView, System.Nullable<decimal>>("PurchasePrice");
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<BreedingEntry, BreedingEntryView, System.Guid> SowsGroupIdsProperty = new EntityListPrimitiveProperty<BreedingEntry, BreedingEntryView, System.Guid>("SowsGroupIds");
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<BreedingEntry, BreedingEntryView, BreedingCovering, BreedingCoveringView> CoveringProperty = new EntityReferenceProperty<BreedingEntry, BreedingEntryView, BreedingCovering, BreedingCoveringView>("Covering");
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingEntry, BreedingEntryView, BreedingEntrySource> SourceProperty = new EntityValueProperty<BreedingEntry, BreedingEntryView, BreedingEntrySource>("Source");
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingEntry, BreedingEntryView, System.Nullable<System.Guid>> TattooingIdProperty = new EntityValueProperty<BreedingEntry, BreedingEntryView, System.Nullable<System.Guid>>("TattooingId");
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingEntry, BreedingEntryView, System.Nullable<bool>> IsTattooingRenewalProperty = new EntityValueProperty<BreedingEntry, BreedingEntryView, System.Nullable<bool>>("IsTattooingRenewal");
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingEntry, BreedingEntryView, System.Nullable<bool>> ExistTattooingProperty = new EntityValueProperty<BreedingEntry, BreedingEntryView, System.Nullable<bool>>("ExistTattooing");
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingEntry, BreedingEntryView, System.Nullable<bool>> OnlyOneTattooedAndInFarmProperty = new EntityValueProperty<BreedingEntry, BreedingEntryView, System.Nullable<bool>>("OnlyOneTattooedAndInFarm");
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingEntry, BreedingEntryView, System.Nullable<bool>> ExistAfterEventProperty = new EntityValueProperty<BreedingEntry, BreedingEntryView, System.Nullable<bool>>("ExistAfterEvent");
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingEntry, BreedingEntryView, System.Nullable<bool>> IsBoarAIProperty = new EntityValueProperty<BreedingEntry, BreedingEntryView, System.Nullable<bool>>("IsBoarAI");
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingEntry, BreedingEntryView, System.Nullable<bool>> ExistBoarCoveringProperty = new EntityValueProperty<BreedingEntry, BreedingEntryView, System.Nullable<bool>>("ExistBoarCovering");
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingEntry, BreedingEntryView, System.Nullable<System.Guid>> EntryTempHerdItemIdProperty = new EntityValueProperty<BreedingEntry, BreedingEntryView, System.Nullable<System.Guid>>("EntryTempHerdItemId");
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingEntry, BreedingEntryView, System.Nullable<bool>> ExistTempHerdBirthDateProperty = new EntityValueProperty<BreedingEntry, BreedingEntryView, System.Nullable<bool>>("ExistTempHerdBirthDate");
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingEntry, BreedingEntryView, System.Nullable<bool>> ExistTempHerdFatherProperty = new EntityValueProperty<BreedingEntry, BreedingEntryView, System.Nullable<bool>>("ExistTempHerdFather");
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingEntry, BreedingEntryView, System.Nullable<bool>> ExistTempHerdMotherProperty = new EntityValueProperty<BreedingEntry, BreedingEntryView, System.Nullable<bool>>("ExistTempHerdMother");
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingEntry, BreedingEntryView, System.Nullable<bool>> PreLivestockProperty = new EntityValueProperty<BreedingEntry, BreedingEntryView, System.Nullable<bool>>("PreLivestock");
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingEntry, BreedingEntryView, System.Nullable<System.Guid>> LocalizationIdProperty = new EntityValueProperty<BreedingEntry, BreedingEntryView, System.Nullable<System.Guid>>("LocalizationId");
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingEntry, BreedingEntryView, System.Nullable<bool>> IsCulledProperty = new EntityValueProperty<BreedingEntry, BreedingEntryView, System.Nullable<bool>>("IsCulled");
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<BreedingEntry, BreedingEntryView, Lanlavik.Porc.Core.Common.Remarks.RemarkValues, Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView> RemarkValuesProperty = new EntityReferenceProperty<BreedingEntry, BreedingEntryView, Lanlavik.Porc.Core.Common.Remarks.RemarkValues, Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView>("RemarkValues");
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingEntry, BreedingEntryView, System.Nullable<System.DateTime>> FirstHealthTreatmentDateProperty = new EntityValueProperty<BreedingEntry, BreedingEntryView, System.Nullable<System.DateTime>>("FirstHealthTreatmentDate");
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingEntry, BreedingEntryView, System.Nullable<bool>> IsTreatmentToDeleteProperty = new EntityValueProperty<BreedingEntry, BreedingEntryView, System.Nullable<bool>>("IsTreatmentToDelete");
        
        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="T:Lanlavik.Porc.Core.Breeding.Inputs.Entries.InputBreedingEntry.BreedingEntryView" />.
        /// </summary>
        public BreedingEntryView()
        {
            BreedingEntryViewInstance.Validating += new System.EventHandler<EntityInstancePropertyValidatingEventArgs<BreedingEntry, BreedingEntryView>>(this.BreedingEntryViewInstance_Validating);
            BreedingEntryViewInstance.Initialized += new System.EventHandler<EntityInstancePropertyInitializedEventArgs<BreedingEntry, BreedingEntryView>>(this.BreedingEntryViewInstance_Initialized);
            LookupSowsGroupModule.LookupEvents[SowsGroupIdsProperty].Initialize += new System.EventHandler<InitializeLookupModuleEventArgs<SowsGroupParams>>(this.SowsGroupIdsLookup_Initialize);
            EntryBreederView.SexProperty.Changed += new System.EventHandler<UpdatablePropertyChangedEventArgs<EntryBreeder, EntryBreederView, Lanlavik.Porc.Core.Breeding.Sex>>(this.SexProperty_Changed);
            ExpectedFarrowingDateProperty.Changed += new System.EventHandler<UpdatablePropertyChangedEventArgs<BreedingEntry, BreedingEntryView, System.Nullable<System.DateTime>>>(this.ExpectedFarrowingDateProperty_Changed);
            EntryBreederView.FatherAdditionalNoProperty.Changing += new System.EventHandler<UpdatablePropertyChangingEventArgs<EntryBreeder, EntryBreederView, string>>(this.FatherAdditionalNoProperty_Changing);
            EntryBreederView.MotherAdditionalNoProperty.Changing += new System.EventHandler<UpdatablePropertyChangingEventArgs<EntryBreeder, EntryBreederView, string>>(this.MotherAdditionalNoProperty_Changing);
            ParityProperty.Changing += new System.EventHandler<UpdatablePropertyChangingEventArgs<BreedingEntry, BreedingEntryView, System.Nullable<int>>>(this.ParityProperty_Changing);
            InvoiceNumberProperty.Changed += new System.EventHandler<UpdatablePropertyChangedEventArgs<BreedingEntry, BreedingEntryView, string>>(this.InvoiceNumberProperty_Changed);
            VoucherNumberProperty.Changed += new System.EventHandler<UpdatablePropertyChangedEventArgs<BreedingEntry, BreedingEntryView, string>>(this.VoucherNumberProperty_Changed);
        }
        
        static BreedingEntryView()
        {
            BreedingEntryViewInstance.SetDefaultValues += new System.EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<BreedingEntry, BreedingEntryView>>(BreedingEntryViewInstance_SetDefaultValues);
            EntryBreederView.BirthDateProperty.Changing += new System.EventHandler<UpdatablePropertyChangingEventArgs<EntryBreeder, EntryBreederView, System.Nullable<System.DateTime>>>(BirthDateProperty_Changing);
            EntryDateProperty.Changing += new System.EventHandler<UpdatablePropertyChangingEventArgs<BreedingEntry, BreedingEntryView, System.Nullable<System.DateTime>>>(EntryDateProperty_Changing);
            DeliveryDateProperty.Changing += new System.EventHandler<UpdatablePropertyChangingEventArgs<BreedingEntry, BreedingEntryView, System.Nullable<System.DateTime>>>(DeliveryDateProperty_Changing);
            InvoiceNumberProperty.MaxLength = ((int)(50));
            VoucherNumberProperty.MaxLength = ((int)(50));
            POValuePropertyDescriptorHelper.SetInputProperty(WeightProperty, POPropertyType.Weight);
            POValuePropertyDescriptorHelper.SetInputProperty(PurchasePriceProperty, POPropertyType.Price);
            POValuePropertyDescriptorHelper.SetInputProperty(ParityProperty, POPropertyType.PositiveTwoDigitsIntegerValue);
        }
        
        private static void BirthDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<EntryBreeder, EntryBreederView, System.Nullable<System.DateTime>> e)
        {
            // Si une date est renseignée
            if (e.ProposedValue.HasValue)
            {
                // Récupération des paramètres d'avertissement
                Lanlavik.Data.BusinessResult bResult = new Lanlavik.Data.BusinessResult();
                Lanlavik.Data.BusinessResult<PreferenceSpecification> pResult = e.EntityView.Module.InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).LoadPreferenceSpecification();
                bResult.Merge(pResult);
                if (pResult.IsSuccess)
                {
                    // Contrôle de la tolérance de la date saisie
                    bResult.Merge(CheckRule.CheckCurrentDate(e.ProposedValue.Value, pResult.Value.BirthDateToleranceMax, pResult.Value.BirthDateToleranceMaxWarning, null));
                }

                ((ViewBase<Porc.Core.Breeding.Inputs.Entries.EntryBreeder>)e.EntityView).CheckBusinessResult(bResult);
            }
        }
        
        private static void EntryDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<BreedingEntry, BreedingEntryView, System.Nullable<System.DateTime>> e)
        {
            // Si une date est renseignée
            if (e.ProposedValue.HasValue)
            {
                // Récupération des paramètres d'avertissement
                Lanlavik.Data.BusinessResult bResult = new Lanlavik.Data.BusinessResult();
                Lanlavik.Data.BusinessResult<PreferenceSpecification> pResult = e.EntityView.Module.InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).LoadPreferenceSpecification();
                if (pResult.IsSuccess)
                {
                    bResult.Merge(pResult);

                    // Contrôle de la tolérance de la date saisie
                    bResult.Merge(CheckRule.CheckCurrentDate(e.ProposedValue.Value, pResult.Value.EntryDateToleranceMax, pResult.Value.EntryDateToleranceMaxWarning, null));
                }

                // Contrôle de impact sur l'historique de santé
                if (e.EntityView.FirstHealthTreatmentDate.HasValue && DateHelper.IsLessThan(e.EntityView.FirstHealthTreatmentDate, e.ProposedValue, DateComparisonType.OnlyDate))
                {
                    if (DialogBox.Confirm("Core.Breeding.Inputs.Entries.Errors.DeleteTreatmentConfirm") == System.Windows.MessageBoxResult.OK)
                    {
                        e.EntityView.IsTreatmentToDelete = true;
                    }
                    else
                    {
                        bResult.AddError(BusinessErrorKindsCore.Health.TreatmentDateEntryDateInvalid, "Core.Breeding.Inputs.Entries.Errors.TreatmentDateEntryDateInvalid", new object[] { e.EntityView.FirstHealthTreatmentDate.Value });
                    }
                }

                ((ViewBase<Porc.Core.Breeding.Inputs.Entries.BreedingEntry>)e.EntityView).CheckBusinessResult(bResult);
            }
        }
        
        private static void DeliveryDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<BreedingEntry, BreedingEntryView, System.Nullable<System.DateTime>> e)
        {
            // Si une date est renseignée
            if (e.ProposedValue.HasValue)
            {
                // Récupération des paramètres d'avertissement
                Lanlavik.Data.BusinessResult bResult = new Lanlavik.Data.BusinessResult();
                Lanlavik.Data.BusinessResult<PreferenceSpecification> pResult = e.EntityView.Module.InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).LoadPreferenceSpecification();
                bResult.Merge(pResult);
                if (pResult.IsSuccess)
                {
                    // Contrôle de la tolérance de la date saisie
                    bResult.Merge(CheckRule.CheckCurrentDate(e.ProposedValue.Value, pResult.Value.DeliveryDateToleranceMax, pResult.Value.DeliveryDateToleranceMaxWarning, null));
                }

                ((ViewBase<Porc.Core.Breeding.Inputs.Entries.BreedingEntry>)e.EntityView).CheckBusinessResult(bResult);
            }
        }
        
        /// <summary>
        /// Context de navigation courant.
        /// </summary>
        public NavigationContext CurrentNavigationContext
        {
            get
            {
                return this.Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext;
            }
        }
        
        /// <summary>
        /// Date prenaissance estimée.
        /// </summary>
        public System.Nullable<System.DateTime> ExpectedFarrowingDate
        {
            get
            {
                return this.GetValue<System.Nullable<System.DateTime>>(ExpectedFarrowingDateProperty);
            }
            set
            {
                this.SetValue<System.Nullable<System.DateTime>>(ExpectedFarrowingDateProperty, value);
            }
        }
        
        private void BreedingEntryViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<BreedingEntry, BreedingEntryView> e)
        {
            // Si truie saillie
            if (this.Entity.Covering.CoveringDate.HasValue)
            {
                this.ExpectedFarrowingDate = SowRule.CalculateFarrowingDate(this.Entity.Covering.CoveringDate.Value, BreedingPreferenceContext.DefaultContext.GetPreferenceAverageValue(this.CurrentNavigationContext.ProductionUnitId.Value).CoveringFarrowingAverageValue.Value);
            }
        }

        private static void BreedingEntryViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<BreedingEntry, BreedingEntryView> e)
        {
            e.NewEntity.Id = System.Guid.NewGuid();
            e.NewEntity.Nature = BreedingEventNature.Arrival;
            e.NewEntity.Source = BreedingEntrySource.Purchase;
            e.NewEntity.Breeder.Id = System.Guid.NewGuid();
            e.NewEntity.Breeder.Sex = Sex.Female;
            e.NewEntity.Parity = 0;
        }

        /// <inheritdoc />
        public override bool IsReadOnly
        {
            get
            {
                bool result = base.IsReadOnly;

                if (!result)
                {
                    result = this.ExistAfterEvent.Value || this.Breeder.Sex == Sex.Male && this.ExistBoarCovering.Value;
                }

                return result;
            }
            set
            {
                base.IsReadOnly = value;
            }
        }

        private void ParityProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<BreedingEntry, BreedingEntryView, System.Nullable<int>> e)
        {

            // Récupération des préférences
            var limitPreferences = BreedingPreferenceContext.DefaultContext.PreferenceLimit;

            var result = BreedingEntryRule.CheckEntryParity(e.ProposedValue, this.Breeder.Sex, null, null, null, limitPreferences, null, null, false);

            ((ViewBase<Porc.Core.Breeding.Inputs.Entries.BreedingEntry>)e.EntityView).CheckBusinessResult(result);
        }

        private void MotherAdditionalNoProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<EntryBreeder, EntryBreederView, string> e)
        {
            // Lorsque la modification vient du serveur on ne effectue pas le contrôle car il ressaisi une valeur valide
            if (e.PropertyChangeTrigger != PropertyChangeTrigger.None)
            {
                return;
            }

            var inputFarmPref = BreedingPreferenceContext.DefaultContext.PreferenceInputFarm;

            if (!string.IsNullOrEmpty(e.ProposedValue))
            {
                // On récupère les pays
                var countriesResult = this.Module.InstanceFor<LocationDataProvider>(LocationDataProvider.Description).GetCountries(null);

                if (this.CheckBusinessResult(countriesResult))
                {
                    this.CheckBusinessResult(BreederRule.CheckAdditionalNo(e.ProposedValue, inputFarmPref.IdentificationKind, countriesResult.Value, DateTime.Today, true, null, null, null, null, true));
                }
            }
        }

        private void FatherAdditionalNoProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<EntryBreeder, EntryBreederView, string> e)
        {
            // Lorsque la modification vient du serveur on ne effectue pas le contrôle car il ressaisi une valeur valide
            if (e.PropertyChangeTrigger != PropertyChangeTrigger.None)
            {
                return;
            }

            var inputFarmPref = BreedingPreferenceContext.DefaultContext.PreferenceInputFarm;

            if (!string.IsNullOrEmpty(e.ProposedValue))
            {
                // On récupère les pays
                var countriesResult = this.Module.InstanceFor<LocationDataProvider>(LocationDataProvider.Description).GetCountries(null);

                if (this.CheckBusinessResult(countriesResult))
                {
                    this.CheckBusinessResult(BreederRule.CheckAdditionalNo(e.ProposedValue, inputFarmPref.IdentificationKind, countriesResult.Value, DateTime.Today, true, null, null, null, null, true));
                }
            }
        }

        private void VoucherNumberProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<BreedingEntry, BreedingEntryView, string> e)
        {
            if (e.CurrentValue.IsNullOrEmpty() && e.EntityView.InvoiceNumber.IsNullOrEmpty())
            {
                e.EntityView.PurchasePrice = null;
            }
        }

        private void InvoiceNumberProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<BreedingEntry, BreedingEntryView, string> e)
        {
            if (e.CurrentValue.IsNullOrEmpty() && e.EntityView.VoucherNumber.IsNullOrEmpty())
            {
                e.EntityView.PurchasePrice = null;
            }
        }

        private void SexProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<EntryBreeder, EntryBreederView, Porc.Core.Breeding.Sex> e)
        {
            // Si mâle
            if (e.CurrentValue.Equals(Sex.Male))
            {
                this.Parity = null;
                this.ExpectedFarrowingDate = null;

                this.Covering.SetValues(new BreedingCovering { Id = this.Covering.Id }, true);
                this.SowsGroupIds = new System.Collections.Generic.List<System.Guid>();
            }

            // Si femelle
            if (e.CurrentValue.Equals(Sex.Female))
            {
                e.EntityView.Name = "";
            }
        }

        private void ExpectedFarrowingDateProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<BreedingEntry, BreedingEntryView, System.Nullable<System.DateTime>> e)
        {
            // Si date modifiée
            if (e.CurrentValue.HasValue)
            {
                e.EntityView.Covering.BeginEdit();
                e.EntityView.Covering.CoveringDate = SowRule.CalculateCoveringDate(e.CurrentValue.Value, BreedingPreferenceContext.DefaultContext.GetPreferenceAverageValue(this.CurrentNavigationContext.ProductionUnitId.Value).CoveringFarrowingAverageValue.Value);

                if (BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement(e.EntityView.CurrentNavigationContext.ProductionUnitId.Value).BatchesManagementMode != BatchesManagementMode.None)
                {
                    var batchResult = new Lanlavik.Data.BusinessResult<System.Nullable<System.Guid>> { Value = null };

                    var batchBreedingEventParams = new BatchBreedingEventParams
                    {
                        //Initialiser avec les valeurs actuelle
                        Id = e.EntityView.Id,
                        Kind = BreedingEventKind.CoveringFarrowing,
                        Nature = BreedingEventNature.ActualTemp,
                        BatchId = e.EntityView.Covering.BatchId,

                        // Alimentation des paramètres d'après-projection
                        CoveringDate = null,
                        FarrowingDate = e.CurrentValue,
                        WeaningDate = null,

                        PreviousBatchId = null
                    };
                    batchResult = e.EntityView.Module.InstanceFor<BatchDataProvider>(BatchDataProvider.Description).GetDefaultBatch(UserContext.Current.Specification.Id, e.EntityView.CurrentNavigationContext.ProductionUnitId.GetValueOrDefault(), batchBreedingEventParams);

                    if (batchResult.IsSuccess && batchResult.Value != null)
                    {
                        e.EntityView.Covering.BatchId = batchResult.Value;
                    }
                    else if (batchResult.HasViolations(BusinessErrorKindsCore.NotAccessibleBatch))
                    {
                        e.EntityView.Covering.BatchId = null;
                    }
                }
                else
                {
                    e.EntityView.Covering.BatchId = null;
                }
            }
            else
            {
                e.EntityView.Covering.SetValues(new BreedingCovering { Id = e.EntityView.Covering.Id }, true);
            }
        }

        private void SowsGroupIdsLookup_Initialize(object sender, InitializeLookupModuleEventArgs<SowsGroupParams> e)
        {
            e.Params.IsActive = true;
        }
        
        /// <summary>
        /// Droit identification.
        /// </summary>
        [DependOnAttribute("IsAdding")]
        [DependOnAttribute("IsAdded")]
        public RightType RegisterNoRightType
        {
            get
            {
                if (this.IsAdding || this.IsAdded)
                {
                    return RightType.Write;
                }

                return RightType.Read;
            }
        }

        /// <summary>
        /// Droit numéro additionnel.
        /// </summary>
        [DependOnAttribute("IsAdding")]
        [DependOnAttribute("IsAdded")]
        public RightType AdditionalNoRightType
        {
            get
            {
                if ((!this.IsAdding && !this.IsAdded) || (POCountryHelper.GetCountryCode(((InstalledLicenceBase)ClientContext.Current.InstalledLicence).Country) == CountryCode.France && this.PreLivestock.Value))
                {
                    return RightType.Read;
                }

                return RightType.Write;
            }
        }

        /// <summary>
        /// Retourne true si le champ prix d'achat doit être désactivé.
        /// </summary>
        [DependOnAttribute("InvoiceNumber")]
        [DependOnAttribute("VoucherNumber")]
        public bool IsPurchasePriceReadOnly
        {
            get
            {
                return this.InvoiceNumber.IsNullOrEmpty() && this.VoucherNumber.IsNullOrEmpty();
            }
        }

        /// <summary>
        /// Retourne true si la source d'entrée est un tatouage ou un cheptel temporaire.
        /// </summary>
        [DependOnAttribute("Source")]
        public bool IsSourceTattooingTempHerd
        {
            get
            {
                return (this.Source.Equals(BreedingEntrySource.Tattooing) || this.Source.Equals(BreedingEntrySource.TempChange));
            }
        }

        /// <summary>
        /// Retourne true si la source d'entrée est un tatouage ou un cheptel temporaire (non renouvelé) ou entrée insémination.
        /// </summary>
        [DependOnAttribute("Source")]
        public bool IsSourceTattooingTempHerdTattooingTempHerd
        {
            get
            {
                return (this.Source.Equals(BreedingEntrySource.Tattooing) || this.Source.Equals(BreedingEntrySource.TempChange) || this.Source.Equals(BreedingEntrySource.TempHerd));
            }
        }

        /// <summary>
        /// Retourne true si la source d'entrée est un tatouage ou un cheptel temporaire (non renouvelé) ou entrée insémination ou un boar AI.
        /// </summary>
        [DependOnAttribute("Source")]
        public bool IsSourceTattooingTempHerdTattooingTempHerdBoarAI
        {
            get
            {
                return IsSourceTattooingTempHerdTattooingTempHerd || this.IsBoarAI.Value;
            }
        }

        /// <summary>
        /// Retourne true si la source d'entrée est un cheptel temporaire.
        /// </summary>
        [DependOnAttribute("Source")]
        public bool IsSourceTempHerd
        {
            get
            {
                return (this.Source.Equals(BreedingEntrySource.TempHerd));
            }
        }

        /// <summary>
        /// Droit date de naissance.
        /// </summary>
        [DependOnAttribute("ExistTattooing")]
        [DependOnAttribute("Breeder.BirthDate")]
        [DependOnAttribute("Source")]
        [DependOnAttribute("ExistTempHerdBirthDate")]
        public RightType BirthDateRightType
        {
            get
            {
                // S'il y a un renouvellement de tatouage si source entrée = cheptel temp et que l'entrée n'est pas ajoutée
                if (this.ExistTattooing.GetValueOrDefault() || (this.Breeder.BirthDate.HasValue && (this.Source.Equals(BreedingEntrySource.TempChange) || this.Source.Equals(BreedingEntrySource.TempHerd)) && ((!this.IsAdded && !this.IsAdding) || this.ExistTempHerdBirthDate.Value)))
                {
                    return RightType.Read;
                }

                return RightType.Write;
            }
        }

        /// <summary>
        /// Droit tiers origine.
        /// </summary>
        /// <value>
        ///   <para>Read : si le tatouage existe.</para>
        ///   <para>Write : si le tatouage n'existe pas.</para>
        /// </value>
        [DependOnAttribute("ExistTattooing")]
        [DependOnAttribute("Source")]
        public RightType BirthThirdIdRightType
        {
            get
            {
                // S'il y a un renouvellement de tatouage
                if (this.ExistTattooing.GetValueOrDefault())
                {
                    return RightType.Read;
                }

                return RightType.Write;
            }
        }

        /// <summary>
        /// Droit numéro additionnel père.
        /// </summary>
        [DependOnAttribute("ExistTattooing")]
        [DependOnAttribute("Breeder.FatherAdditionalNo")]
        [DependOnAttribute("Source")]
        [DependOnAttribute("ExistTempHerdFather")]
        public RightType FatherRightType
        {
            get
            {
                // S'il y a un renouvellement de tatouage si source entrée = cheptel temp que l'entrée n'est pas ajoutée
                if (this.ExistTattooing.GetValueOrDefault() || (!string.IsNullOrEmpty(this.Breeder.FatherAdditionalNo) && (this.Source.Equals(BreedingEntrySource.TempChange) || this.Source.Equals(BreedingEntrySource.TempHerd)) && ((!this.IsAdded && !this.IsAdding) || this.ExistTempHerdFather.Value)))
                {
                    return RightType.Read;
                }

                return RightType.Write;
            }
        }

        /// <summary>
        /// Droit numéro additionnel mère.
        /// </summary>
        [DependOnAttribute("ExistTattooing")]
        [DependOnAttribute("Breeder.MotherAdditionalNo")]
        [DependOnAttribute("Source")]
        [DependOnAttribute("ExistTempHerdMother")]
        public RightType MotherRightType
        {
            get
            {
                // S'il y a un renouvellement de tatouage si source entrée = cheptel temp que l'entrée n'est pas ajoutée
                if (this.ExistTattooing.GetValueOrDefault() || (!string.IsNullOrEmpty(this.Breeder.MotherAdditionalNo) && (this.Source.Equals(BreedingEntrySource.TempChange) || this.Source.Equals(BreedingEntrySource.TempHerd)) && ((!this.IsAdded && !this.IsAdding) || this.ExistTempHerdMother.Value)))
                {
                    return RightType.Read;
                }

                return RightType.Write;
            }
        }

        /// <summary>
        /// Droit race.
        /// </summary>
        /// <value>Read si il y a un seul tatoué, un seul dans l'élevage sinon Write.</value>
        [DependOnAttribute("OnlyOneTattooedAndInFarm")]
        public RightType BreedRightType
        {
            get
            {
                return !this.OnlyOneTattooedAndInFarm.GetValueOrDefault() ?  RightType.Write : RightType.Read;
            }
        }

        private void BreedingEntryViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<BreedingEntry, BreedingEntryView> e)
        {
            // A ne pas vérifier pendant le préchargement
            if (!e.EntityView.Module.States.IsActive(InputBreedingEntryModule.PreLoadState))
            {
                Lanlavik.Data.BusinessResult bResult = new Lanlavik.Data.BusinessResult();

                // Récupération des préférences
                var inputFarmPref = BreedingPreferenceContext.DefaultContext.PreferenceInputFarm;
                var inputProductionUnitPref = BreedingPreferenceContext.DefaultContext.GetPreferenceInputProductionUnit(this.CurrentNavigationContext.ProductionUnitId.Value);
                var averageValuePref = BreedingPreferenceContext.DefaultContext.GetPreferenceAverageValue(this.CurrentNavigationContext.ProductionUnitId.Value);
                var limitPreferences = BreedingPreferenceContext.DefaultContext.PreferenceLimit;
                var targetAlertPreferences = new PreferenceTargetAlert();

                if (bResult.IsSuccess)
                {
                    BreedingEntry entry = e.EntityView.UpdatingEntity;

                    if (e.EntityView.EntryDate.HasValue)
                    {
                        targetAlertPreferences = BreedingPreferenceContext.DefaultContext.GetPreferenceTargetAlert(this.CurrentNavigationContext.ProductionUnitId.Value);

                        // Pré-remplissage des valeurs en fonction du contexte
                        BreedingEntryRule.InitEntry(entry, inputProductionUnitPref, averageValuePref, limitPreferences, targetAlertPreferences);

                        // Correction des valeurs avant enregistrement
                        BreedingEntryRule.CorrectEntry(entry, inputProductionUnitPref, averageValuePref, limitPreferences);

                        this.SetValues(entry, true);
                    }

                    string siteNumber = "";
                    string countryCodeISO = "";

                    if (e.EntityView.Breeder.BirthThirdId.HasValue)
                    {
                        Third originThird = this.Module.InstanceFor<ThirdDataProvider>(ThirdDataProvider.Description).KeyToEntity(e.EntityView.Breeder.BirthThirdId.Value);
                        siteNumber = originThird.SiteNumber;
                        countryCodeISO = originThird.Address.CountryCodeISO;
                    }

                    // On récupère les pays
                    var countriesResult = this.Module.InstanceFor<LocationDataProvider>(LocationDataProvider.Description).GetCountries(null);

                    if (e.EntityView.CheckBusinessResult(countriesResult))
                    {
                        bResult = BreedingEntryRule.CheckEntry(e.EntityView.UpdatingEntity, siteNumber, countryCodeISO, inputFarmPref, inputProductionUnitPref, averageValuePref, limitPreferences, targetAlertPreferences, countriesResult.Value, DateTime.Today);
                    }

                    if (bResult.HasViolations(BusinessErrorKindsCore.EntryDateExpectedFarrowingDateInvalid))
                    {
                        bResult.Clear(BusinessErrorKindsCore.EntryDateExpectedFarrowingDateInvalid);
                        bResult.AddError<System.Nullable<System.DateTime>>(() => e.EntityView.ExpectedFarrowingDate, BusinessErrorKindsCore.EntryDateExpectedFarrowingDateInvalid, "Core.Breeding.Inputs.Entries.Errors.EntryDateExpectedFarrowingDateInvalid", new object[] { });
                    }
                }

                ((ViewBase<Porc.Core.Breeding.Inputs.Entries.BreedingEntry>)e.EntityView).CheckBusinessResult(bResult);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid Id
        {
            get
            {
                return this.GetValue<System.Guid>(IdProperty);
            }
            set
            {
                this.SetValue<System.Guid>(IdProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public EntryBreederView Breeder
        {
            get
            {
                return this.GetValue<EntryBreederView>(BreederProperty);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> OriginThirdId
        {
            get
            {
                return this.GetValue<System.Nullable<System.Guid>>(OriginThirdIdProperty);
            }
            set
            {
                this.SetValue<System.Nullable<System.Guid>>(OriginThirdIdProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> EntryDate
        {
            get
            {
                return this.GetValue<System.Nullable<System.DateTime>>(EntryDateProperty);
            }
            set
            {
                this.SetValue<System.Nullable<System.DateTime>>(EntryDateProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> Parity
        {
            get
            {
                return this.GetValue<System.Nullable<int>>(ParityProperty);
            }
            set
            {
                this.SetValue<System.Nullable<int>>(ParityProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<BreedingEventNature> Nature
        {
            get
            {
                return this.GetValue<System.Nullable<BreedingEventNature>>(NatureProperty);
            }
            set
            {
                this.SetValue<System.Nullable<BreedingEventNature>>(NatureProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> Weight
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(WeightProperty);
            }
            set
            {
                this.SetValue<System.Nullable<decimal>>(WeightProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string VoucherNumber
        {
            get
            {
                return this.GetValue<string>(VoucherNumberProperty);
            }
            set
            {
                this.SetValue<string>(VoucherNumberProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string InvoiceNumber
        {
            get
            {
                return this.GetValue<string>(InvoiceNumberProperty);
            }
            set
            {
                this.SetValue<string>(InvoiceNumberProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> DeliveryDate
        {
            get
            {
                return this.GetValue<System.Nullable<System.DateTime>>(DeliveryDateProperty);
            }
            set
            {
                this.SetValue<System.Nullable<System.DateTime>>(DeliveryDateProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> PurchasePrice
        {
            get
            {
                return this.GetValue<System.Nullable<decimal>>(PurchasePriceProperty);
            }
            set
            {
                this.SetValue<System.Nullable<decimal>>(PurchasePriceProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Collections.Generic.IList<System.Guid> SowsGroupIds
        {
            get
            {
                return this.GetValue<System.Collections.Generic.IList<System.Guid>>(SowsGroupIdsProperty);
            }
            set
            {
                this.SetValue<System.Collections.Generic.IList<System.Guid>>(SowsGroupIdsProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public BreedingCoveringView Covering
        {
            get
            {
                return this.GetValue<BreedingCoveringView>(CoveringProperty);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public BreedingEntrySource Source
        {
            get
            {
                return this.GetValue<BreedingEntrySource>(SourceProperty);
            }
            set
            {
                this.SetValue<BreedingEntrySource>(SourceProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> TattooingId
        {
            get
            {
                return this.GetValue<System.Nullable<System.Guid>>(TattooingIdProperty);
            }
            set
            {
                this.SetValue<System.Nullable<System.Guid>>(TattooingIdProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> IsTattooingRenewal
        {
            get
            {
                return this.GetValue<System.Nullable<bool>>(IsTattooingRenewalProperty);
            }
            set
            {
                this.SetValue<System.Nullable<bool>>(IsTattooingRenewalProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> ExistTattooing
        {
            get
            {
                return this.GetValue<System.Nullable<bool>>(ExistTattooingProperty);
            }
            set
            {
                this.SetValue<System.Nullable<bool>>(ExistTattooingProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> OnlyOneTattooedAndInFarm
        {
            get
            {
                return this.GetValue<System.Nullable<bool>>(OnlyOneTattooedAndInFarmProperty);
            }
            set
            {
                this.SetValue<System.Nullable<bool>>(OnlyOneTattooedAndInFarmProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> ExistAfterEvent
        {
            get
            {
                return this.GetValue<System.Nullable<bool>>(ExistAfterEventProperty);
            }
            set
            {
                this.SetValue<System.Nullable<bool>>(ExistAfterEventProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> IsBoarAI
        {
            get
            {
                return this.GetValue<System.Nullable<bool>>(IsBoarAIProperty);
            }
            set
            {
                this.SetValue<System.Nullable<bool>>(IsBoarAIProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> ExistBoarCovering
        {
            get
            {
                return this.GetValue<System.Nullable<bool>>(ExistBoarCoveringProperty);
            }
            set
            {
                this.SetValue<System.Nullable<bool>>(ExistBoarCoveringProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> EntryTempHerdItemId
        {
            get
            {
                return this.GetValue<System.Nullable<System.Guid>>(EntryTempHerdItemIdProperty);
            }
            set
            {
                this.SetValue<System.Nullable<System.Guid>>(EntryTempHerdItemIdProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> ExistTempHerdBirthDate
        {
            get
            {
                return this.GetValue<System.Nullable<bool>>(ExistTempHerdBirthDateProperty);
            }
            set
            {
                this.SetValue<System.Nullable<bool>>(ExistTempHerdBirthDateProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> ExistTempHerdFather
        {
            get
            {
                return this.GetValue<System.Nullable<bool>>(ExistTempHerdFatherProperty);
            }
            set
            {
                this.SetValue<System.Nullable<bool>>(ExistTempHerdFatherProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> ExistTempHerdMother
        {
            get
            {
                return this.GetValue<System.Nullable<bool>>(ExistTempHerdMotherProperty);
            }
            set
            {
                this.SetValue<System.Nullable<bool>>(ExistTempHerdMotherProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> PreLivestock
        {
            get
            {
                return this.GetValue<System.Nullable<bool>>(PreLivestockProperty);
            }
            set
            {
                this.SetValue<System.Nullable<bool>>(PreLivestockProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> LocalizationId
        {
            get
            {
                return this.GetValue<System.Nullable<System.Guid>>(LocalizationIdProperty);
            }
            set
            {
                this.SetValue<System.Nullable<System.Guid>>(LocalizationIdProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> IsCulled
        {
            get
            {
                return this.GetValue<System.Nullable<bool>>(IsCulledProperty);
            }
            set
            {
                this.SetValue<System.Nullable<bool>>(IsCulledProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView RemarkValues
        {
            get
            {
                return this.GetValue<Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView>(RemarkValuesProperty);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> FirstHealthTreatmentDate
        {
            get
            {
                return this.GetValue<System.Nullable<System.DateTime>>(FirstHealthTreatmentDateProperty);
            }
            set
            {
                this.SetValue<System.Nullable<System.DateTime>>(FirstHealthTreatmentDateProperty, value);
            }
        }

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> IsTreatmentToDelete
        {
            get
            {
                return this.GetValue<System.Nullable<bool>>(IsTreatmentToDeleteProperty);
            }
            set
            {
                this.SetValue<System.Nullable<bool>>(IsTreatmentToDeleteProperty, value);
            }
        }
    }
}
