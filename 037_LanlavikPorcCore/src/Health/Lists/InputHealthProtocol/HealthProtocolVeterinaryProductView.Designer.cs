namespace Lanlavik.Porc.Core.Health.Lists.InputHealthProtocol
{
    using System;

    using Lanlavik;
    using Lanlavik.Rights;
    using Lanlavik.Data;
    using Lanlavik.Data.Internal;
    using Lanlavik.Data.PropertyDescription;
    using Lanlavik.Serialization;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using Lanlavik.Windows.Lookups;
    using Lanlavik.Windows.Lookups.Internal;
	
    public partial class HealthProtocolVeterinaryProductView : EntityViewBase<HealthProtocolVeterinaryProduct>
    {
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<HealthProtocolVeterinaryProduct, HealthProtocolVeterinaryProductView> HealthProtocolVeterinaryProductViewInstance;
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<HealthProtocolVeterinaryProduct, HealthProtocolVeterinaryProductView, int?> IdProperty;
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<HealthProtocolVeterinaryProduct, HealthProtocolVeterinaryProductView, Guid> VeterinaryProductIdProperty;
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<HealthProtocolVeterinaryProduct, HealthProtocolVeterinaryProductView, string> VeterinaryProductNameProperty;
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<HealthProtocolVeterinaryProduct, HealthProtocolVeterinaryProductView, decimal?> DoseLevelProperty;
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<HealthProtocolVeterinaryProduct, HealthProtocolVeterinaryProductView, int?> HealthUnitIdProperty;
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<HealthProtocolVeterinaryProduct, HealthProtocolVeterinaryProductView, int?> UnitFactorIdProperty;
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<HealthProtocolVeterinaryProduct, HealthProtocolVeterinaryProductView, int?> DurationProperty;
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<HealthProtocolVeterinaryProduct, HealthProtocolVeterinaryProductView, int?> MedicationIntervalProperty;
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<HealthProtocolVeterinaryProduct, HealthProtocolVeterinaryProductView, string> AdministrationRouteIdProperty;
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<HealthProtocolVeterinaryProduct, HealthProtocolVeterinaryProductView, int?> WithdrawalPeriodProperty;
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<HealthProtocolVeterinaryProduct, HealthProtocolVeterinaryProductView, int?> ChineWithdrawalPeriodProperty;
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<HealthProtocolVeterinaryProduct, HealthProtocolVeterinaryProductView, HealthProtocolEventKind?> ScheduleEventKindProperty;
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<HealthProtocolVeterinaryProduct, HealthProtocolVeterinaryProductView, int?> ScheduleEventDayNumberProperty;
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<HealthProtocolVeterinaryProduct, HealthProtocolVeterinaryProductView, string> ScheduleAnnualProperty;
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<HealthProtocolVeterinaryProduct, HealthProtocolVeterinaryProductView, DateTime?> ScheduleDateProperty;
        
        static HealthProtocolVeterinaryProductView()
        {
            HealthProtocolVeterinaryProductViewInstance = new EntityInstanceProperty<HealthProtocolVeterinaryProduct, HealthProtocolVeterinaryProductView>();
            IdProperty = new EntityValueProperty<HealthProtocolVeterinaryProduct, HealthProtocolVeterinaryProductView, global::System.Nullable<int> >("Id");
            VeterinaryProductIdProperty = new EntityValueProperty<HealthProtocolVeterinaryProduct, HealthProtocolVeterinaryProductView, global::System.Guid>("VeterinaryProductId");
            VeterinaryProductNameProperty = new EntityValueProperty<HealthProtocolVeterinaryProduct, HealthProtocolVeterinaryProductView, global::System.String>("VeterinaryProductName");
            DoseLevelProperty = new EntityValueProperty<HealthProtocolVeterinaryProduct, HealthProtocolVeterinaryProductView, global::System.Nullable<decimal> >("DoseLevel");
            HealthUnitIdProperty = new EntityValueProperty<HealthProtocolVeterinaryProduct, HealthProtocolVeterinaryProductView, global::System.Nullable<int> >("HealthUnitId");
            UnitFactorIdProperty = new EntityValueProperty<HealthProtocolVeterinaryProduct, HealthProtocolVeterinaryProductView, global::System.Nullable<int> >("UnitFactorId");
            DurationProperty = new EntityValueProperty<HealthProtocolVeterinaryProduct, HealthProtocolVeterinaryProductView, global::System.Nullable<int> >("Duration");
            MedicationIntervalProperty = new EntityValueProperty<HealthProtocolVeterinaryProduct, HealthProtocolVeterinaryProductView, global::System.Nullable<int> >("MedicationInterval");
            AdministrationRouteIdProperty = new EntityValueProperty<HealthProtocolVeterinaryProduct, HealthProtocolVeterinaryProductView, global::System.String>("AdministrationRouteId");
            WithdrawalPeriodProperty = new EntityValueProperty<HealthProtocolVeterinaryProduct, HealthProtocolVeterinaryProductView, global::System.Nullable<int> >("WithdrawalPeriod");
            ChineWithdrawalPeriodProperty = new EntityValueProperty<HealthProtocolVeterinaryProduct, HealthProtocolVeterinaryProductView, global::System.Nullable<int> >("ChineWithdrawalPeriod");
            ScheduleEventKindProperty = new EntityValueProperty<HealthProtocolVeterinaryProduct, HealthProtocolVeterinaryProductView, global::System.Nullable<HealthProtocolEventKind>>("ScheduleEventKind");
            ScheduleEventDayNumberProperty = new EntityValueProperty<HealthProtocolVeterinaryProduct, HealthProtocolVeterinaryProductView, global::System.Nullable<int> >("ScheduleEventDayNumber");
            ScheduleAnnualProperty = new EntityValueProperty<HealthProtocolVeterinaryProduct, HealthProtocolVeterinaryProductView, global::System.String>("ScheduleAnnual");
            ScheduleDateProperty = new EntityValueProperty<HealthProtocolVeterinaryProduct, HealthProtocolVeterinaryProductView, global::System.Nullable<global::System.DateTime>>("ScheduleDate");
            global::Lanlavik.Porc.Core.Common.POValuePropertyDescriptorHelper.SetInputProperty<HealthProtocolVeterinaryProduct, HealthProtocolVeterinaryProductView, decimal?>(DoseLevelProperty, global::Lanlavik.Porc.Core.Common.POPropertyType.DoseLevel);
            global::Lanlavik.Porc.Core.Common.POValuePropertyDescriptorHelper.SetInputProperty<HealthProtocolVeterinaryProduct, HealthProtocolVeterinaryProductView, int?>(DurationProperty, global::Lanlavik.Porc.Core.Common.POPropertyType.PositiveThreeDigitsIntegerValue);
            global::Lanlavik.Porc.Core.Common.POValuePropertyDescriptorHelper.SetInputProperty<HealthProtocolVeterinaryProduct, HealthProtocolVeterinaryProductView, int?>(MedicationIntervalProperty, global::Lanlavik.Porc.Core.Common.POPropertyType.PositiveThreeDigitsIntegerValue);
            global::Lanlavik.Porc.Core.Common.POValuePropertyDescriptorHelper.SetInputProperty<HealthProtocolVeterinaryProduct, HealthProtocolVeterinaryProductView, int?>(WithdrawalPeriodProperty, global::Lanlavik.Porc.Core.Common.POPropertyType.PositiveThreeDigitsIntegerValue);
            global::Lanlavik.Porc.Core.Common.POValuePropertyDescriptorHelper.SetInputProperty<HealthProtocolVeterinaryProduct, HealthProtocolVeterinaryProductView, int?>(ChineWithdrawalPeriodProperty, global::Lanlavik.Porc.Core.Common.POPropertyType.PositiveThreeDigitsIntegerValue);
            ScheduleEventDayNumberProperty.FormatText = "##0";
            ScheduleEventDayNumberProperty.InputFormatText = "##0";
            ScheduleEventDayNumberProperty.FixedInteger = true;
            ScheduleEventDayNumberProperty.FixedDecimal = true;
            VeterinaryProductIdProperty.Changed += VeterinaryProductIdProperty_Changed;
            ScheduleEventKindProperty.Changed += ScheduleEventKindProperty_Changed;
            ScheduleAnnualDateProperty.Changed += ScheduleAnnualDateProperty_Changed;
            HealthUnitIdProperty.Changed += HealthUnitIdProperty_Changed;
            HealthProtocolVeterinaryProductViewInstance.Initialized += HealthProtocolVeterinaryProductViewInstance_Initialized;
            HealthProtocolVeterinaryProductViewInstance.Validating += HealthProtocolVeterinaryProductViewInstance_Validating;
        }

        /// <summary>
        /// Initialise une nouvelle instance de la vue.
        /// </summary>
        public HealthProtocolVeterinaryProductView()
        {
            UILookupModuleBase<LookupMedicationIntervalModule, MedicationIntervalLookupEntity, EntityViewBase<MedicationIntervalLookupEntity>, int?, MedicationIntervalLookupParams, EntityViewBase<MedicationIntervalLookupParams>>
                .LookupEvents[MedicationIntervalProperty].Initialize += this.MedicationIntervalLookupInitialize;
        }

        private static void HealthProtocolVeterinaryProductViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<HealthProtocolVeterinaryProduct, HealthProtocolVeterinaryProductView> e)
        {
            // Initialisation des propriétés non synchronisées de la vue.
            e.EntityView.ScheduleAnnualDate = HealthProtocolRule.GetScheduleAnnualDate(e.EntityView.ScheduleAnnual);
        }
        
        private static void ScheduleAnnualDateProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<HealthProtocolVeterinaryProduct, HealthProtocolVeterinaryProductView, global::System.Nullable<global::System.DateTime>> e)
        {
            e.EntityView.ScheduleAnnual = HealthProtocolRule.GetScheduleAnnual(e.CurrentValue);
        }

        private static void HealthUnitIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<HealthProtocolVeterinaryProduct, HealthProtocolVeterinaryProductView, global::System.Nullable<int>> e)
        {
            if (e.CurrentValue != null)
            {
                var healthUnitDataProvider = e.EntityView.Module.InstanceFor<HealthUnitDataProvider>(HealthUnitDataProvider.Description);
                BusinessResult<HealthUnit> healthUnit = healthUnitDataProvider.GetHealthUnit(e.CurrentValue.Value);
                if (e.EntityView.CheckBusinessResult(healthUnit) && healthUnit.Value != null)
                {
                    if (healthUnit.Value.InputUnitFactor == HealthInputKind.Unique)
                    {
                        e.EntityView.UnitFactorId = null;
                    }
                }
            }
        }

        private static void VeterinaryProductIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<HealthProtocolVeterinaryProduct, HealthProtocolVeterinaryProductView, global::System.Guid> e)
        {
            if (GuidHelper.IsEqual(e.CurrentValue, e.OldValue) == false)
            {
                if (e.CurrentValue.IsNullOrEmpty())
                {
                    e.EntityView.VeterinaryProductName = string.Empty;
                }
                else
                {
                    var veterinaryProductDataProvider = e.EntityView.Module.InstanceFor<VeterinaryProductDataProvider>(VeterinaryProductDataProvider.Description);
                    var vetProduct = veterinaryProductDataProvider.LoadVeterinaryProduct(e.CurrentValue);

                    if (e.EntityView.CheckBusinessResult(vetProduct) && vetProduct.Value != null)
                    {
                        e.EntityView.VeterinaryProductName = vetProduct.Value.Name;
                    }

                    if (vetProduct.Value == null)
                    {
                        return;
                    }

                    var therapeuticClassDataPRovider = e.EntityView.Module.InstanceFor<TherapeuticClassDataProvider>(TherapeuticClassDataProvider.Description);
                    BusinessResult<TherapeuticClass> therapeuticClassResult = therapeuticClassDataPRovider.GetTherapeuticClass(vetProduct.Value.TherapeuticClassId);
                    if (e.EntityView.CheckBusinessResult(therapeuticClassResult)
                        && therapeuticClassResult.Value != null)
                    {
                        e.EntityView.DoseLevel = vetProduct.Value.DoseLevel;
                        e.EntityView.HealthUnitId = vetProduct.Value.HealthUnitId;
                        e.EntityView.UnitFactorId = vetProduct.Value.UnitFactorId;
                        e.EntityView.Duration = therapeuticClassResult.Value.IsVaccine ? 1 : vetProduct.Value.Duration;
                        e.EntityView.MedicationInterval = therapeuticClassResult.Value.IsVaccine ? (int?)null : vetProduct.Value.MedicationInterval;
                        e.EntityView.AdministrationRouteId = vetProduct.Value.AdministrationRouteId;
                        e.EntityView.WithdrawalPeriod = vetProduct.Value.WithdrawalPeriod;
                        e.EntityView.ChineWithdrawalPeriod = vetProduct.Value.ChineWithdrawalPeriod;
                    }
                }
            }
        }
        
        private static void ScheduleEventKindProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<HealthProtocolVeterinaryProduct, HealthProtocolVeterinaryProductView, global::System.Nullable<HealthProtocolEventKind>> e)
        {
            e.EntityView.ScheduleEventDayNumber = default(int?);
        }

        private static void HealthProtocolVeterinaryProductViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<HealthProtocolVeterinaryProduct, HealthProtocolVeterinaryProductView> e)
        {
            TherapeuticClass therapeuticClass = null;

            if (!e.EntityView.VeterinaryProductId.IsNullOrEmpty())
            {
                var veterinaryProductResult =
                    e.EntityView.Module.InstanceFor<VeterinaryProductDataProvider>(VeterinaryProductDataProvider.Description).LoadVeterinaryProduct(e.EntityView.VeterinaryProductId);
                if (e.EntityView.CheckBusinessResult(veterinaryProductResult) && veterinaryProductResult.Value != null)
                {
                    var therapeuticClassDataProvider = e.EntityView.Module.InstanceFor<TherapeuticClassDataProvider>(TherapeuticClassDataProvider.Description);
                    var therapeuticClassResult = therapeuticClassDataProvider.GetTherapeuticClass(veterinaryProductResult.Value.TherapeuticClassId);
                    if (e.EntityView.CheckBusinessResult(therapeuticClassResult))
                    {
                        therapeuticClass = therapeuticClassResult.Value;
                    }
                }
            }

            HealthUnit healthUnit = null;
            if (e.EntityView.UpdatingEntity.HealthUnitId != null)
            {
                var healthUnitBusinessResult = e.EntityView.Module.InstanceFor<HealthUnitDataProvider>(HealthUnitDataProvider.Description).GetHealthUnit(e.EntityView.UpdatingEntity.HealthUnitId.Value);
                if (e.EntityView.CheckBusinessResult(healthUnitBusinessResult))
                {
                    healthUnit = healthUnitBusinessResult.Value;
                }
            }

            var br = HealthProtocolRule.CheckProtocolVeterinaryProduct(e.EntityView.UpdatingEntity, healthUnit, therapeuticClass);
            e.EntityView.CheckBusinessResult(br);
        }

        private void MedicationIntervalLookupInitialize(object sender, InitializeLookupModuleEventArgs<MedicationIntervalLookupParams> e)
        {
            e.Params.Duration = this.Duration;
        }

        #region Methods

        /// <summary>
        /// Obtenir un droit d'accès sur DurationProperty.
        /// </summary>
        /// <returns>Droit.</returns>
        [DependOn("VeterinaryProductId")]
        public RightType DurationRightType
        {
            get
            {
                var result = RightType.ReadWrite;
                var veterinaryProductResult = Module.InstanceFor<VeterinaryProductDataProvider>(VeterinaryProductDataProvider.Description).LoadVeterinaryProduct(this.VeterinaryProductId);
                if (CheckBusinessResult(veterinaryProductResult) && veterinaryProductResult.Value != null)
                {
                    var therapeuticClassDataProvider = Module.InstanceFor<TherapeuticClassDataProvider>(TherapeuticClassDataProvider.Description);
                    var therapeuticClassResult = therapeuticClassDataProvider.GetTherapeuticClass(veterinaryProductResult.Value.TherapeuticClassId);
                    if (CheckBusinessResult(therapeuticClassResult) && therapeuticClassResult.Value != null)
                    {
                        var therapeuticClass = therapeuticClassResult.Value;
                        if (therapeuticClass.IsVaccine)
                        {
                            result = RightType.ReadOnly;
                        }
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Obtenir un droit d'accès sur UnitFactorProperty.
        /// </summary>
        /// <returns>Droit.</returns>
        [DependOn("HealthUnitId")]
        public RightType UnitFactorRightType
        {
            get
            {
                var result = RightType.ReadWrite;
                if (this.HealthUnitId != null)
                {
                    var healthUnitResult = Module.InstanceFor<HealthUnitDataProvider>(HealthUnitDataProvider.Description).GetHealthUnit(this.HealthUnitId.Value);
                    if (CheckBusinessResult(healthUnitResult) && healthUnitResult.Value != null)
                    {
                        var healthUnit = healthUnitResult.Value;
                        if (healthUnit.InputUnitFactor == HealthInputKind.Unique)
                        {
                            result = RightType.ReadOnly;
                        }
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Obtenir un droit d'accès sur MedicationIntervalProperty.
        /// </summary>
        /// <returns>Droit.</returns>
        [DependOn("VeterinaryProductId")]
        public RightType MedicationIntervalRightType
        {
            get
            {
                var result = RightType.ReadWrite;
                var veterinaryProductResult = Module.InstanceFor<VeterinaryProductDataProvider>(VeterinaryProductDataProvider.Description).LoadVeterinaryProduct(this.VeterinaryProductId);
                if (CheckBusinessResult(veterinaryProductResult) && veterinaryProductResult.Value != null)
                {
                    var therapeuticClassDataProvider = Module.InstanceFor<TherapeuticClassDataProvider>(TherapeuticClassDataProvider.Description);
                    var therapeuticClassResult = therapeuticClassDataProvider.GetTherapeuticClass(veterinaryProductResult.Value.TherapeuticClassId);
                    if (CheckBusinessResult(therapeuticClassResult) && therapeuticClassResult.Value != null)
                    {
                        var therapeuticClass = therapeuticClassResult.Value;
                        if (therapeuticClass.IsVaccine)
                        {
                            result = RightType.ReadOnly;
                        }
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Obtenir un droit d'accès sur ScheduleEventKindProperty.
        /// </summary>
        /// <returns>Droit.</returns>
        [DependOn("ScheduleAnnualDate")]
        [DependOn("ScheduleDate")]
        public RightType ScheduleEventRightType
        {
            get
            {
                return this.ScheduleAnnualDate != null || this.ScheduleDate.HasValue
                    ? RightType.ReadOnly
                    : RightType.ReadWrite;
            }
        }

        /// <summary>
        /// Obtenir un droit d'accès sur ScheduleEventDayNumberProperty.
        /// </summary>
        /// <returns>Droit.</returns>
        [DependOn("ScheduleEventKind")]
        [DependOn("ScheduleAnnualDate")]
        [DependOn("ScheduleDate")]
        public RightType ScheduleEventDayNumberRightType
        {
            get
            {
                return this.ScheduleEventKind == null || this.ScheduleAnnualDate != null || this.ScheduleDate.HasValue
                    ? RightType.ReadOnly
                    : RightType.ReadWrite;
            }
        }

        /// <summary>
        /// Obtenir un droit d'accès sur ScheduleAnnualProperty.
        /// </summary>
        /// <returns>Droit.</returns>
        [DependOn("ScheduleEventKind")]
        [DependOn("ScheduleEventDayNumber")]
        [DependOn("ScheduleDate")]
        public RightType ScheduleAnnualRightType
        {
            get
            {
                return this.ScheduleEventKind != null || this.ScheduleEventDayNumber != null || this.ScheduleDate.HasValue
                    ? RightType.ReadOnly
                    : RightType.ReadWrite;
            }
        }

        /// <summary>
        /// Obtenir un droit d'accès sur ScheduleDateProperty.
        /// </summary>
        /// <returns>Droit.</returns>
        [DependOn("ScheduleEventKind")]
        [DependOn("ScheduleEventDayNumber")]
        [DependOn("ScheduleAnnualDate")]
        public RightType ScheduleDateRightType
        {
            get
            {
                return this.ScheduleEventKind != null || this.ScheduleEventDayNumber != null || this.ScheduleAnnualDate != null
                    ? RightType.ReadOnly
                    : RightType.ReadWrite;
            }
        }
        #endregion

        /// <summary>
        /// Ancien indentifiant de la vaccination du produit saisi
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? Id
        {
            get {
                return this.GetValue(IdProperty);
            }
            set {
                this.SetValue(IdProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid VeterinaryProductId
        {
            get {
                return this.GetValue(VeterinaryProductIdProperty);
            }
            set {
                this.SetValue(VeterinaryProductIdProperty, value);
            }
        }
        
        /// <summary>
        /// Nom de produit vétérinaire
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string VeterinaryProductName
        {
            get {
                return this.GetValue(VeterinaryProductNameProperty);
            }
            set {
                this.SetValue(VeterinaryProductNameProperty, value);
            }
        }
        
        /// <summary>
        /// Concentration appliquée par unité du protocole (kg)
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public decimal? DoseLevel
        {
            get {
                return this.GetValue(DoseLevelProperty);
            }
            set {
                this.SetValue(DoseLevelProperty, value);
            }
        }
        
        /// <summary>
        /// Identifiant du mode d'application de la concentration
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? HealthUnitId
        {
            get {
                return this.GetValue(HealthUnitIdProperty);
            }
            set {
                this.SetValue(HealthUnitIdProperty, value);
            }
        }
        
        /// <summary>
        /// Identifiant de l'unité de base de la concentration
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? UnitFactorId
        {
            get {
                return this.GetValue(UnitFactorIdProperty);
            }
            set {
                this.SetValue(UnitFactorIdProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? Duration
        {
            get {
                return this.GetValue(DurationProperty);
            }
            set {
                this.SetValue(DurationProperty, value);
            }
        }
        
        /// <summary>
        /// Intervalle d'administration (jours)
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? MedicationInterval
        {
            get {
                return this.GetValue(MedicationIntervalProperty);
            }
            set {
                this.SetValue(MedicationIntervalProperty, value);
            }
        }
        
        /// <summary>
        /// Identifiant de la voie d'administration
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string AdministrationRouteId
        {
            get {
                return this.GetValue(AdministrationRouteIdProperty);
            }
            set {
                this.SetValue(AdministrationRouteIdProperty, value);
            }
        }
        
        /// <summary>
        /// Temps d'attente sanitaire
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? WithdrawalPeriod
        {
            get {
                return this.GetValue(WithdrawalPeriodProperty);
            }
            set {
                this.SetValue(WithdrawalPeriodProperty, value);
            }
        }
        
        /// <summary>
        /// Temps d'attente de la viande (Chine)
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? ChineWithdrawalPeriod
        {
            get {
                return this.GetValue(ChineWithdrawalPeriodProperty);
            }
            set {
                this.SetValue(ChineWithdrawalPeriodProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public HealthProtocolEventKind? ScheduleEventKind
        {
            get {
                return this.GetValue(ScheduleEventKindProperty);
            }
            set {
                this.SetValue(ScheduleEventKindProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? ScheduleEventDayNumber
        {
            get {
                return this.GetValue(ScheduleEventDayNumberProperty);
            }
            set {
                this.SetValue(ScheduleEventDayNumberProperty, value);
            }
        }
        
        /// <summary>
        /// Programmation annuelle, format MMdd.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string ScheduleAnnual
        {
            get {
                return this.GetValue(ScheduleAnnualProperty);
            }
            set {
                this.SetValue(ScheduleAnnualProperty, value);
            }
        }
        
        /// <summary>
        /// Programmation à date fixe.
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public DateTime? ScheduleDate
        {
            get {
                return this.GetValue(ScheduleDateProperty);
            }
            set {
                this.SetValue(ScheduleDateProperty, value);
            }
        }
    }
}
