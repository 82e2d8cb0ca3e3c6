namespace Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.InputDelivery
{
    using Lanlavik.Porc.Core.Breeding;
    
    
    // Méta données générées à partir du projet Lanlavik.Build.Core.CodeGeneration v9.8.12
    // Ce code a été produit par un outil.dgd
    // Version du moteur d'exécution :4.0.30319.42000
    //
    // Les modifications apportées à ce fichier peuvent provoquer un comportement incorrect et seront perdues si
    // le code est régénéré.
    // </auto-generated>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public partial class DeliveryTattooingView : Lanlavik.Windows.Data.EntityViewBase<Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.DeliveryTattooing>
    {
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.DeliveryTattooing, Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.InputDelivery.DeliveryTattooingView> DeliveryTattooingViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.DeliveryTattooing, Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.InputDelivery.DeliveryTattooingView>();
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.DeliveryTattooing, Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.InputDelivery.DeliveryTattooingView, System.Guid> IdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.DeliveryTattooing, Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.InputDelivery.DeliveryTattooingView, System.Guid>("Id");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.DeliveryTattooing, Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.InputDelivery.DeliveryTattooingView, string> TattooingNoProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.DeliveryTattooing, Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.InputDelivery.DeliveryTattooingView, string>("TattooingNo");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.DeliveryTattooing, Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.InputDelivery.DeliveryTattooingView, string> EarTagNoProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.DeliveryTattooing, Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.InputDelivery.DeliveryTattooingView, string>("EarTagNo");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.DeliveryTattooing, Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.InputDelivery.DeliveryTattooingView, string> SpecificNoProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.DeliveryTattooing, Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.InputDelivery.DeliveryTattooingView, string>("SpecificNo");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.DeliveryTattooing, Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.InputDelivery.DeliveryTattooingView, string> RegisterNoProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.DeliveryTattooing, Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.InputDelivery.DeliveryTattooingView, string>("RegisterNo");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.DeliveryTattooing, Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.InputDelivery.DeliveryTattooingView, Lanlavik.Porc.Core.Breeding.Sex?> SexProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.DeliveryTattooing, Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.InputDelivery.DeliveryTattooingView, Lanlavik.Porc.Core.Breeding.Sex?>("Sex");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.DeliveryTattooing, Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.InputDelivery.DeliveryTattooingView, System.Guid> BreedingEventIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.DeliveryTattooing, Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.InputDelivery.DeliveryTattooingView, System.Guid>("BreedingEventId");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.DeliveryTattooing, Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.InputDelivery.DeliveryTattooingView, System.Nullable<global::System.Guid>> BatchIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.DeliveryTattooing, Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.InputDelivery.DeliveryTattooingView, System.Nullable<global::System.Guid>>("BatchId");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.DeliveryTattooing, Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.InputDelivery.DeliveryTattooingView, System.Nullable<global::System.DateTime>> BirthDateProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.DeliveryTattooing, Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.InputDelivery.DeliveryTattooingView, System.Nullable<global::System.DateTime>>("BirthDate");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.DeliveryTattooing, Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.InputDelivery.DeliveryTattooingView, System.Guid> BreedIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.DeliveryTattooing, Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.InputDelivery.DeliveryTattooingView, System.Guid>("BreedId");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.DeliveryTattooing, Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.InputDelivery.DeliveryTattooingView, System.Nullable<int>> GoodTeatsNumberProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.DeliveryTattooing, Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.InputDelivery.DeliveryTattooingView, System.Nullable<int>>("GoodTeatsNumber");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.DeliveryTattooing, Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.InputDelivery.DeliveryTattooingView, System.Nullable<int>> BadTeatsNumberProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.DeliveryTattooing, Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.InputDelivery.DeliveryTattooingView, System.Nullable<int>>("BadTeatsNumber");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.DeliveryTattooing, Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.InputDelivery.DeliveryTattooingView, System.Nullable<int>> GoodRightTeatsNumberProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.DeliveryTattooing, Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.InputDelivery.DeliveryTattooingView, System.Nullable<int>>("GoodRightTeatsNumber");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.DeliveryTattooing, Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.InputDelivery.DeliveryTattooingView, System.Nullable<int>> GoodLeftTeatsNumberProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.DeliveryTattooing, Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.InputDelivery.DeliveryTattooingView, System.Nullable<int>>("GoodLeftTeatsNumber");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.DeliveryTattooing, Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.InputDelivery.DeliveryTattooingView, System.Nullable<int>> BadRightTeatsNumberProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.DeliveryTattooing, Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.InputDelivery.DeliveryTattooingView, System.Nullable<int>>("BadRightTeatsNumber");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.DeliveryTattooing, Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.InputDelivery.DeliveryTattooingView, System.Nullable<int>> BadLeftTeatsNumberProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.DeliveryTattooing, Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.InputDelivery.DeliveryTattooingView, System.Nullable<int>>("BadLeftTeatsNumber");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.DeliveryTattooing, Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.InputDelivery.DeliveryTattooingView, string> MotherAdditionalNoProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.DeliveryTattooing, Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.InputDelivery.DeliveryTattooingView, string>("MotherAdditionalNo");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.DeliveryTattooing, Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.InputDelivery.DeliveryTattooingView, string> MotherRegisterNoProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.DeliveryTattooing, Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.InputDelivery.DeliveryTattooingView, string>("MotherRegisterNo");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.DeliveryTattooing, Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.InputDelivery.DeliveryTattooingView, System.Nullable<System.Guid>> MotherBreedIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.DeliveryTattooing, Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.InputDelivery.DeliveryTattooingView, System.Nullable<System.Guid>>("MotherBreedId");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.DeliveryTattooing, Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.InputDelivery.DeliveryTattooingView, string> FatherAdditionalNoProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.DeliveryTattooing, Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.InputDelivery.DeliveryTattooingView, string>("FatherAdditionalNo");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.DeliveryTattooing, Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.InputDelivery.DeliveryTattooingView, System.Nullable<System.Guid>> FatherBreedIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.DeliveryTattooing, Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.InputDelivery.DeliveryTattooingView, System.Nullable<System.Guid>>("FatherBreedId");
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.DeliveryTattooing, Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.InputDelivery.DeliveryTattooingView, Lanlavik.Porc.Core.Common.Remarks.RemarkValues, Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView> RemarkValuesProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.DeliveryTattooing, Lanlavik.Porc.Core.Genetic.Inputs.Deliveries.InputDelivery.DeliveryTattooingView, Lanlavik.Porc.Core.Common.Remarks.RemarkValues, Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView>("RemarkValues");
        
        // Méta données valeur
        // ====================
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid Id
        {
            get
            {
                return this.GetValue(IdProperty);
            }
            set
            {
                this.SetValue(IdProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string TattooingNo
        {
            get
            {
                return this.GetValue(TattooingNoProperty);
            }
            set
            {
                this.SetValue(TattooingNoProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string EarTagNo
        {
            get
            {
                return this.GetValue(EarTagNoProperty);
            }
            set
            {
                this.SetValue(EarTagNoProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string SpecificNo
        {
            get
            {
                return this.GetValue(SpecificNoProperty);
            }
            set
            {
                this.SetValue(SpecificNoProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string RegisterNo
        {
            get
            {
                return this.GetValue(RegisterNoProperty);
            }
            set
            {
                this.SetValue(RegisterNoProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Porc.Core.Breeding.Sex? Sex
        {
            get
            {
                return this.GetValue(SexProperty);
            }
            set
            {
                this.SetValue(SexProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid BreedingEventId
        {
            get
            {
                return this.GetValue(BreedingEventIdProperty);
            }
            set
            {
                this.SetValue(BreedingEventIdProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<global::System.Guid> BatchId
        {
            get
            {
                return this.GetValue(BatchIdProperty);
            }
            set
            {
                this.SetValue(BatchIdProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<global::System.DateTime> BirthDate
        {
            get
            {
                return this.GetValue(BirthDateProperty);
            }
            set
            {
                this.SetValue(BirthDateProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid BreedId
        {
            get
            {
                return this.GetValue(BreedIdProperty);
            }
            set
            {
                this.SetValue(BreedIdProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? GoodTeatsNumber
        {
            get
            {
                return this.GetValue(GoodTeatsNumberProperty);
            }
            set
            {
                this.SetValue(GoodTeatsNumberProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? BadTeatsNumber
        {
            get
            {
                return this.GetValue(BadTeatsNumberProperty);
            }
            set
            {
                this.SetValue(BadTeatsNumberProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? GoodRightTeatsNumber
        {
            get
            {
                return this.GetValue(GoodRightTeatsNumberProperty);
            }
            set
            {
                this.SetValue(GoodRightTeatsNumberProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? GoodLeftTeatsNumber
        {
            get
            {
                return this.GetValue(GoodLeftTeatsNumberProperty);
            }
            set
            {
                this.SetValue(GoodLeftTeatsNumberProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? BadRightTeatsNumber
        {
            get
            {
                return this.GetValue(BadRightTeatsNumberProperty);
            }
            set
            {
                this.SetValue(BadRightTeatsNumberProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public int? BadLeftTeatsNumber
        {
            get
            {
                return this.GetValue(BadLeftTeatsNumberProperty);
            }
            set
            {
                this.SetValue(BadLeftTeatsNumberProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string MotherAdditionalNo
        {
            get
            {
                return this.GetValue(MotherAdditionalNoProperty);
            }
            set
            {
                this.SetValue(MotherAdditionalNoProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string MotherRegisterNo
        {
            get
            {
                return this.GetValue(MotherRegisterNoProperty);
            }
            set
            {
                this.SetValue(MotherRegisterNoProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<global::System.Guid> MotherBreedId
        {
            get
            {
                return this.GetValue(MotherBreedIdProperty);
            }
            set
            {
                this.SetValue(MotherBreedIdProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string FatherAdditionalNo
        {
            get
            {
                return this.GetValue(FatherAdditionalNoProperty);
            }
            set
            {
                this.SetValue(FatherAdditionalNoProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<global::System.Guid> FatherBreedId
        {
            get
            {
                return this.GetValue(FatherBreedIdProperty);
            }
            set
            {
                this.SetValue(FatherBreedIdProperty, value);
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Lanlavik.Porc.Core.Common.Remarks.RemarkValuesView RemarkValues
        {
            get
            {
                return this.GetValue(RemarkValuesProperty);
            }
        }
    }
}
