namespace Lanlavik.Porc.Core.Breeding.ImportDeliveries.ImportDelivery
{
    using System;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    /// <summary>Provide access to function for manipulating ImportDeliveryBreeder instance on the "view" side.</summary>
    public class ImportDeliveryBreederView : EntityViewBase<ImportDeliveryBreeder>
    {
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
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
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid ProductionUnitId
        {
            get
            {
                return this.GetValue<System.Guid>(ProductionUnitIdProperty);
            }
            set
            {
                this.SetValue<System.Guid>(ProductionUnitIdProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.String AdditionalNo
        {
            get
            {
                return this.GetValue<System.String>(AdditionalNoProperty);
            }
            set
            {
                this.SetValue<System.String>(AdditionalNoProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.String SiteNumber
        {
            get
            {
                return this.GetValue<System.String>(SiteNumberProperty);
            }
            set
            {
                this.SetValue<System.String>(SiteNumberProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.String OriginSiteNumber
        {
            get
            {
                return this.GetValue<System.String>(OriginSiteNumberProperty);
            }
            set
            {
                this.SetValue<System.String>(OriginSiteNumberProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.String OriginNo
        {
            get
            {
                return this.GetValue<System.String>(OriginNoProperty);
            }
            set
            {
                this.SetValue<System.String>(OriginNoProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.String SpecificNo
        {
            get
            {
                return this.GetValue<System.String>(SpecificNoProperty);
            }
            set
            {
                this.SetValue<System.String>(SpecificNoProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.String EarTagNo
        {
            get
            {
                return this.GetValue<System.String>(EarTagNoProperty);
            }
            set
            {
                this.SetValue<System.String>(EarTagNoProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.String RegisterNo
        {
            get
            {
                return this.GetValue<System.String>(RegisterNoProperty);
            }
            set
            {
                this.SetValue<System.String>(RegisterNoProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<Lanlavik.Porc.Core.Breeding.Sex> Sex
        {
            get
            {
                return this.GetValue<System.Nullable<Lanlavik.Porc.Core.Breeding.Sex>>(SexProperty);
            }
            set
            {
                this.SetValue<System.Nullable<Lanlavik.Porc.Core.Breeding.Sex>>(SexProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.String BreedCode
        {
            get
            {
                return this.GetValue<System.String>(BreedCodeProperty);
            }
            set
            {
                this.SetValue<System.String>(BreedCodeProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ImportDeliveryGenealogyView Father
        {
            get
            {
                return this.GetValue<ImportDeliveryGenealogyView>(FatherProperty);
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ImportDeliveryGenealogyView Mother
        {
            get
            {
                return this.GetValue<ImportDeliveryGenealogyView>(MotherProperty);
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> BirthDate
        {
            get
            {
                return this.GetValue<System.Nullable<System.DateTime>>(BirthDateProperty);
            }
            set
            {
                this.SetValue<System.Nullable<System.DateTime>>(BirthDateProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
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
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.String DeliveryNo
        {
            get
            {
                return this.GetValue<System.String>(DeliveryNoProperty);
            }
            set
            {
                this.SetValue<System.String>(DeliveryNoProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Decimal> Weight
        {
            get
            {
                return this.GetValue<System.Nullable<System.Decimal>>(WeightProperty);
            }
            set
            {
                this.SetValue<System.Nullable<System.Decimal>>(WeightProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Int32> TeatsNumber
        {
            get
            {
                return this.GetValue<System.Nullable<System.Int32>>(TeatsNumberProperty);
            }
            set
            {
                this.SetValue<System.Nullable<System.Int32>>(TeatsNumberProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Int32> CoveringParity
        {
            get
            {
                return this.GetValue<System.Nullable<System.Int32>>(CoveringParityProperty);
            }
            set
            {
                this.SetValue<System.Nullable<System.Int32>>(CoveringParityProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> CoveringDate
        {
            get
            {
                return this.GetValue<System.Nullable<System.DateTime>>(CoveringDateProperty);
            }
            set
            {
                this.SetValue<System.Nullable<System.DateTime>>(CoveringDateProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.String CoveringType
        {
            get
            {
                return this.GetValue<System.String>(CoveringTypeProperty);
            }
            set
            {
                this.SetValue<System.String>(CoveringTypeProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.String CoveringBoarAdditionalNo
        {
            get
            {
                return this.GetValue<System.String>(CoveringBoarAdditionalNoProperty);
            }
            set
            {
                this.SetValue<System.String>(CoveringBoarAdditionalNoProperty, value);
            }
        }
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ImportDeliveryErrorKind ErrorKind
        {
            get
            {
                return this.GetValue<ImportDeliveryErrorKind>(ErrorKindProperty);
            }
            set
            {
                this.SetValue<ImportDeliveryErrorKind>(ErrorKindProperty, value);
            }
        }
        public ImportDeliveryBreederView()
        {
        }
        /// <summary>Property used to store ImportDeliveryBreederView instance as a dependency property in current model.</summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<ImportDeliveryBreeder, ImportDeliveryBreederView> ImportDeliveryBreederViewInstance = new EntityInstanceProperty<ImportDeliveryBreeder, ImportDeliveryBreederView>();
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ImportDeliveryBreeder, ImportDeliveryBreederView, System.Guid> IdProperty = new EntityValueProperty<ImportDeliveryBreeder, ImportDeliveryBreederView, System.Guid>("Id");
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ImportDeliveryBreeder, ImportDeliveryBreederView, System.Guid> ProductionUnitIdProperty = new EntityValueProperty<ImportDeliveryBreeder, ImportDeliveryBreederView, System.Guid>("ProductionUnitId");
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ImportDeliveryBreeder, ImportDeliveryBreederView, System.String> AdditionalNoProperty = new EntityValueProperty<ImportDeliveryBreeder, ImportDeliveryBreederView, System.String>("AdditionalNo");
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ImportDeliveryBreeder, ImportDeliveryBreederView, System.String> SiteNumberProperty = new EntityValueProperty<ImportDeliveryBreeder, ImportDeliveryBreederView, System.String>("SiteNumber");
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ImportDeliveryBreeder, ImportDeliveryBreederView, System.String> OriginSiteNumberProperty = new EntityValueProperty<ImportDeliveryBreeder, ImportDeliveryBreederView, System.String>("OriginSiteNumber");
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ImportDeliveryBreeder, ImportDeliveryBreederView, System.String> OriginNoProperty = new EntityValueProperty<ImportDeliveryBreeder, ImportDeliveryBreederView, System.String>("OriginNo");
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ImportDeliveryBreeder, ImportDeliveryBreederView, System.String> SpecificNoProperty = new EntityValueProperty<ImportDeliveryBreeder, ImportDeliveryBreederView, System.String>("SpecificNo");
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ImportDeliveryBreeder, ImportDeliveryBreederView, System.String> EarTagNoProperty = new EntityValueProperty<ImportDeliveryBreeder, ImportDeliveryBreederView, System.String>("EarTagNo");
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ImportDeliveryBreeder, ImportDeliveryBreederView, System.String> RegisterNoProperty = new EntityValueProperty<ImportDeliveryBreeder, ImportDeliveryBreederView, System.String>("RegisterNo");
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ImportDeliveryBreeder, ImportDeliveryBreederView, System.Nullable<Lanlavik.Porc.Core.Breeding.Sex>> SexProperty = new EntityValueProperty<ImportDeliveryBreeder, ImportDeliveryBreederView, System.Nullable<Lanlavik.Porc.Core.Breeding.Sex>>("Sex");
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ImportDeliveryBreeder, ImportDeliveryBreederView, System.String> BreedCodeProperty = new EntityValueProperty<ImportDeliveryBreeder, ImportDeliveryBreederView, System.String>("BreedCode");
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<ImportDeliveryBreeder, ImportDeliveryBreederView, ImportDeliveryGenealogy, ImportDeliveryGenealogyView> FatherProperty = new EntityReferenceProperty<ImportDeliveryBreeder, ImportDeliveryBreederView, ImportDeliveryGenealogy, ImportDeliveryGenealogyView>("Father");
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<ImportDeliveryBreeder, ImportDeliveryBreederView, ImportDeliveryGenealogy, ImportDeliveryGenealogyView> MotherProperty = new EntityReferenceProperty<ImportDeliveryBreeder, ImportDeliveryBreederView, ImportDeliveryGenealogy, ImportDeliveryGenealogyView>("Mother");
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ImportDeliveryBreeder, ImportDeliveryBreederView, System.Nullable<System.DateTime>> BirthDateProperty = new EntityValueProperty<ImportDeliveryBreeder, ImportDeliveryBreederView, System.Nullable<System.DateTime>>("BirthDate");
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ImportDeliveryBreeder, ImportDeliveryBreederView, System.Nullable<System.DateTime>> DeliveryDateProperty = new EntityValueProperty<ImportDeliveryBreeder, ImportDeliveryBreederView, System.Nullable<System.DateTime>>("DeliveryDate");
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ImportDeliveryBreeder, ImportDeliveryBreederView, System.String> DeliveryNoProperty = new EntityValueProperty<ImportDeliveryBreeder, ImportDeliveryBreederView, System.String>("DeliveryNo");
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ImportDeliveryBreeder, ImportDeliveryBreederView, System.Nullable<System.Decimal>> WeightProperty = new EntityValueProperty<ImportDeliveryBreeder, ImportDeliveryBreederView, System.Nullable<System.Decimal>>("Weight");
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ImportDeliveryBreeder, ImportDeliveryBreederView, System.Nullable<System.Int32>> TeatsNumberProperty = new EntityValueProperty<ImportDeliveryBreeder, ImportDeliveryBreederView, System.Nullable<System.Int32>>("TeatsNumber");
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ImportDeliveryBreeder, ImportDeliveryBreederView, System.Nullable<System.Int32>> CoveringParityProperty = new EntityValueProperty<ImportDeliveryBreeder, ImportDeliveryBreederView, System.Nullable<System.Int32>>("CoveringParity");
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ImportDeliveryBreeder, ImportDeliveryBreederView, System.Nullable<System.DateTime>> CoveringDateProperty = new EntityValueProperty<ImportDeliveryBreeder, ImportDeliveryBreederView, System.Nullable<System.DateTime>>("CoveringDate");
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ImportDeliveryBreeder, ImportDeliveryBreederView, System.String> CoveringTypeProperty = new EntityValueProperty<ImportDeliveryBreeder, ImportDeliveryBreederView, System.String>("CoveringType");
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ImportDeliveryBreeder, ImportDeliveryBreederView, System.String> CoveringBoarAdditionalNoProperty = new EntityValueProperty<ImportDeliveryBreeder, ImportDeliveryBreederView, System.String>("CoveringBoarAdditionalNo");
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ImportDeliveryBreeder, ImportDeliveryBreederView, ImportDeliveryErrorKind> ErrorKindProperty = new EntityValueProperty<ImportDeliveryBreeder, ImportDeliveryBreederView, ImportDeliveryErrorKind>("ErrorKind");
    }
}
