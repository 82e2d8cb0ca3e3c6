using System;
using System.CodeDom.Compiler;
using System.Linq.Expressions;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Transfers.InputBreedingTransfer
{
    public class BreedingTransferView : EntityViewBase<BreedingTransfer>
    {

        public static readonly ViewValueProperty<BreedingTransferView, Guid> BreederIdAdditionalNoProperty = new ViewValueProperty<BreedingTransferView, Guid>("BreederIdAdditionalNo");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<BreedingTransfer, BreedingTransferView> BreedingTransferViewInstance = new EntityInstanceProperty<BreedingTransfer, BreedingTransferView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingTransfer, BreedingTransferView, Guid> BreedingEventOutputIdProperty = new EntityValueProperty<BreedingTransfer, BreedingTransferView, Guid>("BreedingEventOutputId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingTransfer, BreedingTransferView, Guid> BreedingEventEntryIdProperty = new EntityValueProperty<BreedingTransfer, BreedingTransferView, Guid>("BreedingEventEntryId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingTransfer, BreedingTransferView, Guid> ProductionUnitOutputIdProperty = new EntityValueProperty<BreedingTransfer, BreedingTransferView, Guid>("ProductionUnitOutputId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingTransfer, BreedingTransferView, Guid> BreederIdProperty = new EntityValueProperty<BreedingTransfer, BreedingTransferView, Guid>("BreederId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingTransfer, BreedingTransferView, bool?> IsRegisterNoToRenumberProperty = new EntityValueProperty<BreedingTransfer, BreedingTransferView, bool?>("IsRegisterNoToRenumber");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingTransfer, BreedingTransferView, bool?> IsEarTagNoToDeleteProperty = new EntityValueProperty<BreedingTransfer, BreedingTransferView, bool?>("IsEarTagNoToDelete");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingTransfer, BreedingTransferView, DateTime?> TransferDateProperty = new EntityValueProperty<BreedingTransfer, BreedingTransferView, DateTime?>("TransferDate");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingTransfer, BreedingTransferView, Guid> ProductionUnitEntryIdProperty = new EntityValueProperty<BreedingTransfer, BreedingTransferView, Guid>("ProductionUnitEntryId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingTransfer, BreedingTransferView, string> RegisterNoEntryProperty = new EntityValueProperty<BreedingTransfer, BreedingTransferView, string>("RegisterNoEntry");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingTransfer, BreedingTransferView, string> EarTagNoEntryProperty = new EntityValueProperty<BreedingTransfer, BreedingTransferView, string>("EarTagNoEntry");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingTransfer, BreedingTransferView, decimal?> WeightProperty = new EntityValueProperty<BreedingTransfer, BreedingTransferView, decimal?>("Weight");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<BreedingTransfer, BreedingTransferView, DateTime?> FirstHealthTreatmentEntryProperty = new EntityValueProperty<BreedingTransfer, BreedingTransferView, DateTime?>("FirstHealthTreatmentEntry");

        /// <summary>
        /// Crée une vue
        /// </summary>
        public BreedingTransferView()
        {
        }

        static BreedingTransferView()
        {
            POValuePropertyDescriptorHelper.SetInputProperty(WeightProperty, POPropertyType.Weight);
            POValuePropertyDescriptorHelper.SetInputProperty(RegisterNoEntryProperty, POPropertyType.RegisterNo);
            POValuePropertyDescriptorHelper.SetInputProperty(BreederIdAdditionalNoProperty, POPropertyType.AdditionalNo);
            POValuePropertyDescriptorHelper.SetInputProperty(EarTagNoEntryProperty, POPropertyType.EarTagNo);

            LookupProductionUnitModule.LookupEvents[ProductionUnitOutputIdProperty].Initialize += LookupProductionUnitOutput_Initialize;
            LookupTransferBreederModule.LookupEvents[BreederIdAdditionalNoProperty].Initialize += InputBreedingTransferModule_Initialize;
            LookupProductionUnitModule.LookupEvents[ProductionUnitEntryIdProperty].Initialize += LookupProductionUnitEntry_Initialize;

            BreedingTransferViewInstance.Initialized += BreedingTransferViewInstance_Initialized;
            TransferDateProperty.Changing += TransferDateProperty_Changing;
            BreederIdAdditionalNoProperty.Changed += BreederIdAdditionalNoProperty_Changed;
            ProductionUnitEntryIdProperty.Changing += ProductionUnitEntryIdProperty_Changing;
        }

        private static void BreedingTransferViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<BreedingTransfer, BreedingTransferView> e)
        {
            e.EntityView.BreederIdAdditionalNo = e.EntityView.BreederId;
        }

        private static void LookupProductionUnitOutput_Initialize(object sender, Windows.Lookups.InitializeLookupModuleEventArgs<ProductionUnitParams> e)
        {
            e.Params.OnlyActive = true;
            e.Params.OnlySiteNumber = true;
            e.Params.OnlyDelegationAccess = true;
            e.Params.OnlyInPortFolio = true;
        }

        private static void InputBreedingTransferModule_Initialize(object sender, Windows.Lookups.InitializeLookupModuleEventArgs<TransferBreederParams> e)
        {
            e.Params.ShowAdditionalNo = true;
        }

        private static void LookupProductionUnitEntry_Initialize(object sender, Windows.Lookups.InitializeLookupModuleEventArgs<ProductionUnitParams> e)
        {
            // The lookup is raised with the transfer view it is bound to as sender.
            var view = sender as BreedingTransferView;
            if (view == null)
                return;
            e.Params.OnlyActive = true;
            e.Params.OnlySiteNumber = true;
            e.Params.OnlyNotInList = new System.Collections.Generic.List<Guid>() { view.ProductionUnitOutputId };
        }

        private static void TransferDateProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<BreedingTransfer, BreedingTransferView, DateTime?> e)
        {
            BusinessResult result = new BusinessResult();
            if (e.ProposedValue != null)
            {
                var businessResult = e.EntityView.Module.InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).LoadPreferenceSpecification();
                result.Merge(businessResult);
                if (businessResult.IsSuccess)
                {
                    result.Merge(CheckRule.CheckCurrentDate(e.ProposedValue.Value, businessResult.Value.TransferDateToleranceMax, businessResult.Value.TransferDateToleranceMaxWarning, null));
                }
                e.EntityView.CheckBusinessResult(result);
                if (result.IsSuccess)
                {
                    TransferBreeder breeder = e.EntityView.Breeder;
                    e.EntityView.CheckBusinessResult(BreedingTransferRule.CheckTransferDate(e.ProposedValue.Value, breeder.Sex, breeder.LastEventKind, breeder.LastEventNature, breeder.LastEventDate, breeder.RegisterNoOutput, breeder.AdditionalNoOutput, breeder.EntryDate, breeder.LastHealthTreatmentOutput, e.EntityView.FirstHealthTreatmentEntry));
                }
            }
        }

        private static void BreederIdAdditionalNoProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<BreedingTransfer, BreedingTransferView, Guid> e)
        {
            e.EntityView.BreederId = e.CurrentValue;
        }

        private static void ProductionUnitEntryIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<BreedingTransfer, BreedingTransferView, Guid> e)
        {
            if (e.EntityView.FirstHealthTreatmentEntry != null)
            {
                e.EntityView.CheckBusinessError(() => e.EntityView.ProductionUnitEntryId, BusinessErrorKindsCore.Transfer.HealthTreatmentExist, "Core.Breeding.Inputs.Transfers.InputBreedingTransferForm.HealthTreatmentExist");
            }            
        }       

        ///<summary>
        /// La propriété retourne le tiers destinataire (tiers reçu)
        ///</summary>
        [DependOn("BreederId")]
        public TransferBreeder Breeder
        {
            get
            {
                TransferBreeder breeder = null;
                if (!GuidHelper.IsNullOrEmpty(ProductionUnitOutputId) && !GuidHelper.IsNullOrEmpty(BreederId))
                {
                    breeder = Module.InstanceFor<TransferBreederDataProvider>(TransferBreederDataProvider.Description).LoadBreeder(ProductionUnitOutputId, BreederId);
                }

                if (breeder != null)
                {
                    return breeder;
                }

                return new TransferBreeder();
            }
        }

        public string RegisterNoForSort
        {
            get
            {
                return BreederRule.RegisterNoForSort(Breeder.RegisterNoOutput);
            }
        }

        public string RegisterNoForSort1
        {
            get
            {
                return BreederRule.RegisterNoForSort(RegisterNoEntry);
            }
        }

        #region Droits (Rights)

        ///<summary>
        /// Calcul du droit d'accès à la propriété ProductionUnitEntryId, propriété désactivée lors d'une entrée d'animaux où un premier soin sanitaire est renseigné
        ///</summary>
        [DependOn("FirstHealthTreatmentEntry")]
        public RightType ProductionUnitEntryRightType
        {
            get
            {
                if (!this.FirstHealthTreatmentEntry.HasValue)
                {
                    return RightType.Allowed;
                }
                else
                {
                    return RightType.Disabled;
                }
            }
        }
        #endregion Droits (Rights)

        public Guid BreederIdAdditionalNo
        {
            get
            {
                return GetValue<Guid>(BreederIdAdditionalNoProperty);
            }
            set
            {
                SetValue<Guid>(BreederIdAdditionalNoProperty, value);
            }
        }

        ///<summary>
        /// La propriété retourne TransferDateInit si TransferDateInitFake vaut null
        ///</summary>
        public DateTime? TransferDateInitFake
        {
            get
            {
                if (this._transfetDateInitFake != null)
                {
                    return this._transfetDateInitFake;
                }
                else
                {
                    return TransferDateInit;
                }
            }
            set
            {
                this._transfetDateInitFake = value;
            }
        }
        private DateTime? _transfetDateInitFake = null;

        ///<summary>
        /// Date de transfert init
        ///</summary>
        public static DateTime TransferDateInit
        {
            get
            {
                return DateTime.Today;
            }
        }

        public override bool IsReadOnly
        {
            get
            {
                bool isReadOnly = base.IsReadOnly;
                if (!isReadOnly && Module != null)
                {
                    if (Module.States.IsActive(InputBreedingTransferModule.PreLoadState) ||
                        this.IsAdding || this.IsAdded || this.IsModifying || this.IsModified)
                    {
                        isReadOnly = false;
                    }
                    else
                    {
                        isReadOnly = false;

                        if (!GuidHelper.IsNullOrEmpty(this.Breeder.Id))
                        {
                            if (!DateHelper.IsLessThan(this.Breeder.LastEventDate.GetValueOrDefault(), Entity.TransferDate, DateComparisonType.CompleteDate) ||
                                    !GuidHelper.IsEqual(this.Breeder.LastEventProductionUnitId.GetValueOrDefault(), Entity.ProductionUnitOutputId))
                            {
                                isReadOnly = true;
                            }
                        }
                    }
                }

                return isReadOnly;
            }
            set
            {
                base.IsReadOnly = value;
            }
        }

        ///<summary>
        /// Calcul du droit d'accès à la propriété RegisterNo éditable uniquement à la création
        ///</summary>
        [DependOn("IsAdding")]
        [DependOn("IsAdded")]
        public RightType IsEnabledRegisterNoRightType
        {
            get
            {
                if (this.IsAdding || this.IsAdded)
                {
                    return RightType.Allowed;
                }
                else
                {
                    return RightType.Disabled;
                }
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid BreedingEventOutputId
        {
            get
            {
                return GetValue<Guid>(BreedingEventOutputIdProperty);
            }
            set
            {
                SetValue<Guid>(BreedingEventOutputIdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid BreedingEventEntryId
        {
            get
            {
                return GetValue<Guid>(BreedingEventEntryIdProperty);
            }
            set
            {
                SetValue<Guid>(BreedingEventEntryIdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid ProductionUnitOutputId
        {
            get
            {
                return GetValue<Guid>(ProductionUnitOutputIdProperty);
            }
            set
            {
                SetValue<Guid>(ProductionUnitOutputIdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid BreederId
        {
            get
            {
                return GetValue<Guid>(BreederIdProperty);
            }
            set
            {
                SetValue<Guid>(BreederIdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsRegisterNoToRenumber
        {
            get
            {
                return GetValue<bool?>(IsRegisterNoToRenumberProperty);
            }
            set
            {
                SetValue<bool?>(IsRegisterNoToRenumberProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsEarTagNoToDelete
        {
            get
            {
                return GetValue<bool?>(IsEarTagNoToDeleteProperty);
            }
            set
            {
                SetValue<bool?>(IsEarTagNoToDeleteProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? TransferDate
        {
            get
            {
                return GetValue<DateTime?>(TransferDateProperty);
            }
            set
            {
                SetValue<DateTime?>(TransferDateProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid ProductionUnitEntryId
        {
            get
            {
                return GetValue<Guid>(ProductionUnitEntryIdProperty);
            }
            set
            {
                SetValue<Guid>(ProductionUnitEntryIdProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string RegisterNoEntry
        {
            get
            {
                return GetValue<string>(RegisterNoEntryProperty);
            }
            set
            {
                SetValue<string>(RegisterNoEntryProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string EarTagNoEntry
        {
            get
            {
                return GetValue<string>(EarTagNoEntryProperty);
            }
            set
            {
                SetValue<string>(EarTagNoEntryProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? Weight
        {
            get
            {
                return GetValue<decimal?>(WeightProperty);
            }
            set
            {
                SetValue<decimal?>(WeightProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? FirstHealthTreatmentEntry
        {
            get
            {
                return GetValue<DateTime?>(FirstHealthTreatmentEntryProperty);
            }
            set
            {
                SetValue<DateTime?>(FirstHealthTreatmentEntryProperty, value);
            }
        }

    }
}
