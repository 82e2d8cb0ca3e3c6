namespace Lanlavik.Porc.Core.Breeding.Inputs.Transfers.InputDefaultValueBreedingTransfer
{

    public class DefaultValueBreedingTransferView : Lanlavik.Windows.Data.EntityViewBase<DefaultValueBreedingTransfer>
    {


        #region InstanceProperty

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<DefaultValueBreedingTransfer, DefaultValueBreedingTransferView> DefaultValueBreedingTransferViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<DefaultValueBreedingTransfer, DefaultValueBreedingTransferView>();

        #endregion

        #region Properties

        #region TransferDate

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DefaultValueBreedingTransfer, DefaultValueBreedingTransferView, System.Nullable<System.DateTime>> TransferDateProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DefaultValueBreedingTransfer, DefaultValueBreedingTransferView, System.Nullable<System.DateTime>>(nameof(TransferDate));

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> TransferDate
        {
            get
            {
                return this.GetValue(TransferDateProperty);
            }
            set
            {
                this.SetValue(TransferDateProperty, value);
            }
        }

        #endregion



        #region ProductionUnitOutputId

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DefaultValueBreedingTransfer, DefaultValueBreedingTransferView, System.Nullable<System.Guid>> ProductionUnitOutputIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DefaultValueBreedingTransfer, DefaultValueBreedingTransferView, System.Nullable<System.Guid>>(nameof(ProductionUnitOutputId));

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> ProductionUnitOutputId
        {
            get
            {
                return this.GetValue(ProductionUnitOutputIdProperty);
            }
            set
            {
                this.SetValue(ProductionUnitOutputIdProperty, value);
            }
        }

        #endregion



        #region ProductionUnitEntryId

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DefaultValueBreedingTransfer, DefaultValueBreedingTransferView, System.Nullable<System.Guid>> ProductionUnitEntryIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DefaultValueBreedingTransfer, DefaultValueBreedingTransferView, System.Nullable<System.Guid>>(nameof(ProductionUnitEntryId));

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> ProductionUnitEntryId
        {
            get
            {
                return this.GetValue(ProductionUnitEntryIdProperty);
            }
            set
            {
                this.SetValue(ProductionUnitEntryIdProperty, value);
            }
        }

        #endregion



        #region Weight

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DefaultValueBreedingTransfer, DefaultValueBreedingTransferView, System.Nullable<decimal>> WeightProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DefaultValueBreedingTransfer, DefaultValueBreedingTransferView, System.Nullable<decimal>>(nameof(Weight));

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<decimal> Weight
        {
            get
            {
                return this.GetValue(WeightProperty);
            }
            set
            {
                this.SetValue(WeightProperty, value);
            }
        }

        #endregion



        #region KeepRegisterNo

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DefaultValueBreedingTransfer, DefaultValueBreedingTransferView, System.Nullable<bool>> KeepRegisterNoProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DefaultValueBreedingTransfer, DefaultValueBreedingTransferView, System.Nullable<bool>>(nameof(KeepRegisterNo));

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> KeepRegisterNo
        {
            get
            {
                return this.GetValue(KeepRegisterNoProperty);
            }
            set
            {
                this.SetValue(KeepRegisterNoProperty, value);
            }
        }

        #endregion



        #region KeepEarTagNo

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DefaultValueBreedingTransfer, DefaultValueBreedingTransferView, System.Nullable<bool>> KeepEarTagNoProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<DefaultValueBreedingTransfer, DefaultValueBreedingTransferView, System.Nullable<bool>>(nameof(KeepEarTagNo));

        [System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> KeepEarTagNo
        {
            get
            {
                return this.GetValue(KeepEarTagNoProperty);
            }
            set
            {
                this.SetValue(KeepEarTagNoProperty, value);
            }
        }

        #endregion



        #endregion

        /// <summary>
        /// The view whose handlers are currently attached to the shared events.
        /// </summary>
        private static DefaultValueBreedingTransferView attachedView;

        public DefaultValueBreedingTransferView()
        {


            var previousView = attachedView;
            if (previousView != null)
            {
                Lanlavik.Porc.Core.Company.LookupProductionUnitModule.LookupEvents[ProductionUnitOutputIdProperty].Initialize -= previousView.LookupProductionUnitOutput_Initialize;
                Lanlavik.Porc.Core.Company.LookupProductionUnitModule.LookupEvents[ProductionUnitEntryIdProperty].Initialize -= previousView.LookupProductionUnitEntry_Initialize;
                TransferDateProperty.Changing -= previousView.TransferDateProperty_Changing;
                WeightProperty.Changing -= previousView.WeightProperty_Changing;
                DefaultValueBreedingTransferViewInstance.Validating -= previousView.DefaultValueBreedingTransferViewInstance_Validating;
            }

            attachedView = this;

            Lanlavik.Porc.Core.Company.LookupProductionUnitModule.LookupEvents[ProductionUnitOutputIdProperty].Initialize += this.LookupProductionUnitOutput_Initialize;
            Lanlavik.Porc.Core.Company.LookupProductionUnitModule.LookupEvents[ProductionUnitEntryIdProperty].Initialize += this.LookupProductionUnitEntry_Initialize;

            Lanlavik.Porc.Core.Common.POValuePropertyDescriptorHelper.SetInputProperty(WeightProperty, Lanlavik.Porc.Core.Common.POPropertyType.Weight);

            TransferDateProperty.Changing += this.TransferDateProperty_Changing;
            WeightProperty.Changing += this.WeightProperty_Changing;
            DefaultValueBreedingTransferViewInstance.Validating += this.DefaultValueBreedingTransferViewInstance_Validating;
        }

        private void DefaultValueBreedingTransferViewInstance_Validating(object sender, Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<DefaultValueBreedingTransfer, DefaultValueBreedingTransferView> e)
        {
            if (Lanlavik.GuidHelper.IsNullOrEmpty(e.EntityView.ProductionUnitOutputId))
            {
                e.EntityView.CheckBusinessError(() => e.EntityView.ProductionUnitOutputId, Lanlavik.Porc.Core.BusinessErrorKindsCore.Transfer.ProductionUnitOutputIdMandatory, "Core.Breeding.Inputs.Transfers.InputBreedingTransferForm.ProductionUnitOutputIdMandatory");
            }
        }

        private void LookupProductionUnitOutput_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.Porc.Core.Company.ProductionUnitParams> e)
        {
            e.Params.OnlyActive = true;
            e.Params.OnlyDelegationAccess = true;
            e.Params.OnlyInPortFolio = true;
            e.Params.OnlySiteNumber = true;
        }

        private void LookupProductionUnitEntry_Initialize(object sender, Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs<Lanlavik.Porc.Core.Company.ProductionUnitParams> e)
        {
            e.Params.OnlyActive = true;
            e.Params.OnlySiteNumber = true;
            if (!Lanlavik.GuidHelper.IsNullOrEmpty(this.ProductionUnitOutputId))
            {
                e.Params.OnlyNotInList = new System.Collections.Generic.List<System.Guid>() { (System.Guid)this.ProductionUnitOutputId };
            }
        }

        private void TransferDateProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<DefaultValueBreedingTransfer, DefaultValueBreedingTransferView, System.Nullable<System.DateTime>> e)
        {
            if (e.ProposedValue != null)
            {
                Lanlavik.Data.BusinessResult message = new Lanlavik.Data.BusinessResult();

                var preferences = e.EntityView.Module.InstanceFor(Lanlavik.Porc.Core.Common.PreferenceDataProvider.Description).LoadPreferenceSpecification();
                if (preferences.IsSuccess)
                {
                    message.Merge(preferences);
                    message.Merge(Lanlavik.Porc.Core.Common.CheckRule.CheckCurrentDate((System.DateTime)e.ProposedValue, preferences.Value.TransferDateToleranceMax, preferences.Value.TransferDateToleranceMaxWarning, null));
                }

                e.EntityView.CheckBusinessResult(message);
            }
        }

        private void WeightProperty_Changing(object sender, Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<DefaultValueBreedingTransfer, DefaultValueBreedingTransferView, System.Nullable<decimal>> e)
        {
            if (e.ProposedValue != null)
            {
                e.EntityView.CheckBusinessResult(Lanlavik.Porc.Core.Breeding.Inputs.Transfers.BreedingTransferRule.CheckTransferWeight(
                    e.ProposedValue,
                    null,
                    Lanlavik.Porc.Core.Breeding.Preferences.BreedingPreferenceContext.DefaultContext.PreferenceLimit.GiltEntryWeightMin,
                    Lanlavik.Porc.Core.Breeding.Preferences.BreedingPreferenceContext.DefaultContext.PreferenceLimit.CullSowWeightMax,
                    Lanlavik.Porc.Core.Breeding.Preferences.BreedingPreferenceContext.DefaultContext.PreferenceLimit.BoarEntryWeightMin,
                    Lanlavik.Porc.Core.Breeding.Preferences.BreedingPreferenceContext.DefaultContext.PreferenceLimit.CullBoarWeightMax));
            }
        }
    }
}
