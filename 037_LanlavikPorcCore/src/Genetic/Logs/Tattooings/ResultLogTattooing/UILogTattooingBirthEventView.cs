#pragma warning disable 1591

namespace Lanlavik.Porc.Core.Genetic.Logs.Tattooings.ResultLogTattooing {
    
    
    /// <summary>
    /// View UILogTattooingBirthEventView
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public class UILogTattooingBirthEventView : global::Lanlavik.Windows.Data.EntityViewBase<UILogTattooingBirthEvent>
    {
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<UILogTattooingBirthEvent, UILogTattooingBirthEventView> UILogTattooingBirthEventViewInstance = new global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<UILogTattooingBirthEvent, UILogTattooingBirthEventView>();
        
        /// <summary>
        /// FarrowingId property definition
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooingBirthEvent, UILogTattooingBirthEventView, global::System.Guid> FarrowingIdProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooingBirthEvent, UILogTattooingBirthEventView, global::System.Guid>(@"FarrowingId");
        
        /// <summary>
        /// Parity property definition
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooingBirthEvent, UILogTattooingBirthEventView, global::System.Nullable<int>> ParityProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooingBirthEvent, UILogTattooingBirthEventView, global::System.Nullable<int>>(@"Parity");
        
        /// <summary>
        /// ChildBreedId property definition
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooingBirthEvent, UILogTattooingBirthEventView, global::System.Nullable<global::System.Guid>> ChildBreedIdProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooingBirthEvent, UILogTattooingBirthEventView, global::System.Nullable<global::System.Guid>>(@"ChildBreedId");
        
        /// <summary>
        /// BirthDate property definition
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooingBirthEvent, UILogTattooingBirthEventView, global::System.Nullable<global::System.DateTime>> BirthDateProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooingBirthEvent, UILogTattooingBirthEventView, global::System.Nullable<global::System.DateTime>>(@"BirthDate");
        
        /// <summary>
        /// BatchId property definition
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooingBirthEvent, UILogTattooingBirthEventView, global::System.Nullable<global::System.Guid>> BatchIdProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooingBirthEvent, UILogTattooingBirthEventView, global::System.Nullable<global::System.Guid>>(@"BatchId");
        
        /// <summary>
        /// BatchName property definition
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooingBirthEvent, UILogTattooingBirthEventView, string> BatchNameProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooingBirthEvent, UILogTattooingBirthEventView, string>(@"BatchName");
        
        /// <summary>
        /// LocalizationFullPathCode property definition
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooingBirthEvent, UILogTattooingBirthEventView, string> LocalizationFullPathCodeProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooingBirthEvent, UILogTattooingBirthEventView, string>(@"LocalizationFullPathCode");
        
        /// <summary>
        /// SowId property definition
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooingBirthEvent, UILogTattooingBirthEventView, global::System.Guid> SowIdProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooingBirthEvent, UILogTattooingBirthEventView, global::System.Guid>(@"SowId");
        
        /// <summary>
        /// SowRegisterNo property definition
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooingBirthEvent, UILogTattooingBirthEventView, string> SowRegisterNoProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooingBirthEvent, UILogTattooingBirthEventView, string>(@"SowRegisterNo");
        
        /// <summary>
        /// SowRegisterNoForSort property definition
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooingBirthEvent, UILogTattooingBirthEventView, string> SowRegisterNoForSortProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooingBirthEvent, UILogTattooingBirthEventView, string>(@"SowRegisterNoForSort");
        
        /// <summary>
        /// SowAdditionalNo property definition
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooingBirthEvent, UILogTattooingBirthEventView, string> SowAdditionalNoProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooingBirthEvent, UILogTattooingBirthEventView, string>(@"SowAdditionalNo");
        
        /// <summary>
        /// SowEarTagNo property definition
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooingBirthEvent, UILogTattooingBirthEventView, string> SowEarTagNoProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooingBirthEvent, UILogTattooingBirthEventView, string>(@"SowEarTagNo");
        
        /// <summary>
        /// SowSpecificNo property definition
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooingBirthEvent, UILogTattooingBirthEventView, string> SowSpecificNoProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooingBirthEvent, UILogTattooingBirthEventView, string>(@"SowSpecificNo");
        
        /// <summary>
        /// BoarId1 property definition
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooingBirthEvent, UILogTattooingBirthEventView, global::System.Nullable<global::System.Guid>> BoarId1Property = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooingBirthEvent, UILogTattooingBirthEventView, global::System.Nullable<global::System.Guid>>(@"BoarId1");
        
        /// <summary>
        /// Boar1Name property definition
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooingBirthEvent, UILogTattooingBirthEventView, string> Boar1NameProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooingBirthEvent, UILogTattooingBirthEventView, string>(@"Boar1Name");
        
        /// <summary>
        /// Boar1AdditionalNo property definition
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooingBirthEvent, UILogTattooingBirthEventView, string> Boar1AdditionalNoProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooingBirthEvent, UILogTattooingBirthEventView, string>(@"Boar1AdditionalNo");
        
        /// <summary>
        /// Boar1SpecificNo property definition
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooingBirthEvent, UILogTattooingBirthEventView, string> Boar1SpecificNoProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooingBirthEvent, UILogTattooingBirthEventView, string>(@"Boar1SpecificNo");
        
        /// <summary>
        /// Boar2Name property definition
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooingBirthEvent, UILogTattooingBirthEventView, string> Boar2NameProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooingBirthEvent, UILogTattooingBirthEventView, string>(@"Boar2Name");
        
        /// <summary>
        /// Boar2AdditionalNo property definition
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooingBirthEvent, UILogTattooingBirthEventView, string> Boar2AdditionalNoProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooingBirthEvent, UILogTattooingBirthEventView, string>(@"Boar2AdditionalNo");
        
        /// <summary>
        /// Boar2SpecificNo property definition
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooingBirthEvent, UILogTattooingBirthEventView, string> Boar2SpecificNoProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooingBirthEvent, UILogTattooingBirthEventView, string>(@"Boar2SpecificNo");
        
        /// <summary>
        /// Boar3Name property definition
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooingBirthEvent, UILogTattooingBirthEventView, string> Boar3NameProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooingBirthEvent, UILogTattooingBirthEventView, string>(@"Boar3Name");
        
        /// <summary>
        /// Boar3AdditionalNo property definition
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooingBirthEvent, UILogTattooingBirthEventView, string> Boar3AdditionalNoProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooingBirthEvent, UILogTattooingBirthEventView, string>(@"Boar3AdditionalNo");
        
        /// <summary>
        /// Boar3SpecificNo property definition
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooingBirthEvent, UILogTattooingBirthEventView, string> Boar3SpecificNoProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooingBirthEvent, UILogTattooingBirthEventView, string>(@"Boar3SpecificNo");
        
        /// <summary>
        /// Boar4Name property definition
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooingBirthEvent, UILogTattooingBirthEventView, string> Boar4NameProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooingBirthEvent, UILogTattooingBirthEventView, string>(@"Boar4Name");
        
        /// <summary>
        /// Boar4AdditionalNo property definition
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooingBirthEvent, UILogTattooingBirthEventView, string> Boar4AdditionalNoProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooingBirthEvent, UILogTattooingBirthEventView, string>(@"Boar4AdditionalNo");
        
        /// <summary>
        /// Boar4SpecificNo property definition
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooingBirthEvent, UILogTattooingBirthEventView, string> Boar4SpecificNoProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooingBirthEvent, UILogTattooingBirthEventView, string>(@"Boar4SpecificNo");
        
        /// <summary>
        /// MaternalGrandMotherAdditionalNo property definition
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooingBirthEvent, UILogTattooingBirthEventView, string> MaternalGrandMotherAdditionalNoProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooingBirthEvent, UILogTattooingBirthEventView, string>(@"MaternalGrandMotherAdditionalNo");
        
        /// <summary>
        /// MaternalGrandFatherAdditionalNo property definition
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooingBirthEvent, UILogTattooingBirthEventView, string> MaternalGrandFatherAdditionalNoProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooingBirthEvent, UILogTattooingBirthEventView, string>(@"MaternalGrandFatherAdditionalNo");
        
        /// <summary>
        /// PaternalGrandMotherAdditionalNo property definition
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooingBirthEvent, UILogTattooingBirthEventView, string> PaternalGrandMotherAdditionalNoProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooingBirthEvent, UILogTattooingBirthEventView, string>(@"PaternalGrandMotherAdditionalNo");
        
        /// <summary>
        /// PaternalGrandFatherAdditionalNo property definition
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooingBirthEvent, UILogTattooingBirthEventView, string> PaternalGrandFatherAdditionalNoProperty = new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<UILogTattooingBirthEvent, UILogTattooingBirthEventView, string>(@"PaternalGrandFatherAdditionalNo");
        
        /// <summary>
        /// Get or set FarrowingId property value
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Guid FarrowingId
        {
            get
            {
                return this.GetValue< global::System.Guid>(FarrowingIdProperty);
            }
            set
            {
                this.SetValue< global::System.Guid>(FarrowingIdProperty, value);
            }
        }
        
        /// <summary>
        /// Get or set Parity property value
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<int> Parity
        {
            get
            {
                return this.GetValue< global::System.Nullable<int>>(ParityProperty);
            }
            set
            {
                this.SetValue< global::System.Nullable<int>>(ParityProperty, value);
            }
        }
        
        /// <summary>
        /// Get or set ChildBreedId property value
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<global::System.Guid> ChildBreedId
        {
            get
            {
                return this.GetValue< global::System.Nullable<global::System.Guid>>(ChildBreedIdProperty);
            }
            set
            {
                this.SetValue< global::System.Nullable<global::System.Guid>>(ChildBreedIdProperty, value);
            }
        }
        
        /// <summary>
        /// Get or set BirthDate property value
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<global::System.DateTime> BirthDate
        {
            get
            {
                return this.GetValue< global::System.Nullable<global::System.DateTime>>(BirthDateProperty);
            }
            set
            {
                this.SetValue< global::System.Nullable<global::System.DateTime>>(BirthDateProperty, value);
            }
        }
        
        /// <summary>
        /// Get or set BatchId property value
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<global::System.Guid> BatchId
        {
            get
            {
                return this.GetValue< global::System.Nullable<global::System.Guid>>(BatchIdProperty);
            }
            set
            {
                this.SetValue< global::System.Nullable<global::System.Guid>>(BatchIdProperty, value);
            }
        }
        
        /// <summary>
        /// Get or set BatchName property value
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string BatchName
        {
            get
            {
                return this.GetValue< string>(BatchNameProperty);
            }
            set
            {
                this.SetValue< string>(BatchNameProperty, value);
            }
        }
        
        /// <summary>
        /// Get or set LocalizationFullPathCode property value
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string LocalizationFullPathCode
        {
            get
            {
                return this.GetValue< string>(LocalizationFullPathCodeProperty);
            }
            set
            {
                this.SetValue< string>(LocalizationFullPathCodeProperty, value);
            }
        }
        
        /// <summary>
        /// Get or set SowId property value
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Guid SowId
        {
            get
            {
                return this.GetValue< global::System.Guid>(SowIdProperty);
            }
            set
            {
                this.SetValue< global::System.Guid>(SowIdProperty, value);
            }
        }
        
        /// <summary>
        /// Get or set SowRegisterNo property value
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string SowRegisterNo
        {
            get
            {
                return this.GetValue< string>(SowRegisterNoProperty);
            }
            set
            {
                this.SetValue< string>(SowRegisterNoProperty, value);
            }
        }
        
        /// <summary>
        /// Get or set SowRegisterNoForSort property value
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string SowRegisterNoForSort
        {
            get
            {
                return this.GetValue< string>(SowRegisterNoForSortProperty);
            }
            set
            {
                this.SetValue< string>(SowRegisterNoForSortProperty, value);
            }
        }
        
        /// <summary>
        /// Get or set SowAdditionalNo property value
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string SowAdditionalNo
        {
            get
            {
                return this.GetValue< string>(SowAdditionalNoProperty);
            }
            set
            {
                this.SetValue< string>(SowAdditionalNoProperty, value);
            }
        }
        
        /// <summary>
        /// Get or set SowEarTagNo property value
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string SowEarTagNo
        {
            get
            {
                return this.GetValue< string>(SowEarTagNoProperty);
            }
            set
            {
                this.SetValue< string>(SowEarTagNoProperty, value);
            }
        }
        
        /// <summary>
        /// Get or set SowSpecificNo property value
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string SowSpecificNo
        {
            get
            {
                return this.GetValue< string>(SowSpecificNoProperty);
            }
            set
            {
                this.SetValue< string>(SowSpecificNoProperty, value);
            }
        }
        
        /// <summary>
        /// Get or set BoarId1 property value
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<global::System.Guid> BoarId1
        {
            get
            {
                return this.GetValue< global::System.Nullable<global::System.Guid>>(BoarId1Property);
            }
            set
            {
                this.SetValue< global::System.Nullable<global::System.Guid>>(BoarId1Property, value);
            }
        }
        
        /// <summary>
        /// Get or set Boar1Name property value
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Boar1Name
        {
            get
            {
                return this.GetValue< string>(Boar1NameProperty);
            }
            set
            {
                this.SetValue< string>(Boar1NameProperty, value);
            }
        }
        
        /// <summary>
        /// Get or set Boar1AdditionalNo property value
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Boar1AdditionalNo
        {
            get
            {
                return this.GetValue< string>(Boar1AdditionalNoProperty);
            }
            set
            {
                this.SetValue< string>(Boar1AdditionalNoProperty, value);
            }
        }
        
        /// <summary>
        /// Get or set Boar1SpecificNo property value
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Boar1SpecificNo
        {
            get
            {
                return this.GetValue< string>(Boar1SpecificNoProperty);
            }
            set
            {
                this.SetValue< string>(Boar1SpecificNoProperty, value);
            }
        }
        
        /// <summary>
        /// Get or set Boar2Name property value
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Boar2Name
        {
            get
            {
                return this.GetValue< string>(Boar2NameProperty);
            }
            set
            {
                this.SetValue< string>(Boar2NameProperty, value);
            }
        }
        
        /// <summary>
        /// Get or set Boar2AdditionalNo property value
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Boar2AdditionalNo
        {
            get
            {
                return this.GetValue< string>(Boar2AdditionalNoProperty);
            }
            set
            {
                this.SetValue< string>(Boar2AdditionalNoProperty, value);
            }
        }
        
        /// <summary>
        /// Get or set Boar2SpecificNo property value
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Boar2SpecificNo
        {
            get
            {
                return this.GetValue< string>(Boar2SpecificNoProperty);
            }
            set
            {
                this.SetValue< string>(Boar2SpecificNoProperty, value);
            }
        }
        
        /// <summary>
        /// Get or set Boar3Name property value
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Boar3Name
        {
            get
            {
                return this.GetValue< string>(Boar3NameProperty);
            }
            set
            {
                this.SetValue< string>(Boar3NameProperty, value);
            }
        }
        
        /// <summary>
        /// Get or set Boar3AdditionalNo property value
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Boar3AdditionalNo
        {
            get
            {
                return this.GetValue< string>(Boar3AdditionalNoProperty);
            }
            set
            {
                this.SetValue< string>(Boar3AdditionalNoProperty, value);
            }
        }
        
        /// <summary>
        /// Get or set Boar3SpecificNo property value
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Boar3SpecificNo
        {
            get
            {
                return this.GetValue< string>(Boar3SpecificNoProperty);
            }
            set
            {
                this.SetValue< string>(Boar3SpecificNoProperty, value);
            }
        }
        
        /// <summary>
        /// Get or set Boar4Name property value
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Boar4Name
        {
            get
            {
                return this.GetValue< string>(Boar4NameProperty);
            }
            set
            {
                this.SetValue< string>(Boar4NameProperty, value);
            }
        }
        
        /// <summary>
        /// Get or set Boar4AdditionalNo property value
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Boar4AdditionalNo
        {
            get
            {
                return this.GetValue< string>(Boar4AdditionalNoProperty);
            }
            set
            {
                this.SetValue< string>(Boar4AdditionalNoProperty, value);
            }
        }
        
        /// <summary>
        /// Get or set Boar4SpecificNo property value
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Boar4SpecificNo
        {
            get
            {
                return this.GetValue< string>(Boar4SpecificNoProperty);
            }
            set
            {
                this.SetValue< string>(Boar4SpecificNoProperty, value);
            }
        }
        
        /// <summary>
        /// Get or set MaternalGrandMotherAdditionalNo property value
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string MaternalGrandMotherAdditionalNo
        {
            get
            {
                return this.GetValue< string>(MaternalGrandMotherAdditionalNoProperty);
            }
            set
            {
                this.SetValue< string>(MaternalGrandMotherAdditionalNoProperty, value);
            }
        }
        
        /// <summary>
        /// Get or set MaternalGrandFatherAdditionalNo property value
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string MaternalGrandFatherAdditionalNo
        {
            get
            {
                return this.GetValue< string>(MaternalGrandFatherAdditionalNoProperty);
            }
            set
            {
                this.SetValue< string>(MaternalGrandFatherAdditionalNoProperty, value);
            }
        }
        
        /// <summary>
        /// Get or set PaternalGrandMotherAdditionalNo property value
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string PaternalGrandMotherAdditionalNo
        {
            get
            {
                return this.GetValue< string>(PaternalGrandMotherAdditionalNoProperty);
            }
            set
            {
                this.SetValue< string>(PaternalGrandMotherAdditionalNoProperty, value);
            }
        }
        
        /// <summary>
        /// Get or set PaternalGrandFatherAdditionalNo property value
        /// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string PaternalGrandFatherAdditionalNo
        {
            get
            {
                return this.GetValue< string>(PaternalGrandFatherAdditionalNoProperty);
            }
            set
            {
                this.SetValue< string>(PaternalGrandFatherAdditionalNoProperty, value);
            }
        }
    }
}

#pragma warning restore 1591
