namespace Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.InputTattooingFarrowing
{
    
    
    /// <summary>
    /// Vue fonctionnelle sur l'entité <see cref="Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.TattooingSow"/>.
    /// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
	public  partial class TattooingSowView : Lanlavik.Windows.Data.EntityViewBase<Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.TattooingSow>
    {
        /// <summary>
        /// Obtient ou définit la valeur de la propriété référencée par <see cref="BreedingEventIdProperty"/>.
        /// </summary>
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
        
        /// <summary>
        /// Obtient ou définit la valeur de la propriété référencée par <see cref="SowIdProperty"/>.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid SowId
        {
            get
            {
                return this.GetValue(SowIdProperty);
            }
            set
            {
                this.SetValue(SowIdProperty, value);
            }
        }
        
        /// <summary>
        /// Obtient ou définit la valeur de la propriété référencée par <see cref="RegisterNoProperty"/>.
        /// </summary>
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
        
        /// <summary>
        /// Obtient ou définit la valeur de la propriété référencée par <see cref="AdditionalNoProperty"/>.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string AdditionalNo
        {
            get
            {
                return this.GetValue(AdditionalNoProperty);
            }
            set
            {
                this.SetValue(AdditionalNoProperty, value);
            }
        }
        
        /// <summary>
        /// Obtient ou définit la valeur de la propriété référencée par <see cref="EarTagNoProperty"/>.
        /// </summary>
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
        
        /// <summary>
        /// Obtient ou définit la valeur de la propriété référencée par <see cref="SpecificNoProperty"/>.
        /// </summary>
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
        
        /// <summary>
        /// Obtient ou définit la valeur de la propriété référencée par <see cref="SowBreedIdProperty"/>.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.Guid> SowBreedId
        {
            get
            {
                return this.GetValue(SowBreedIdProperty);
            }
            set
            {
                this.SetValue(SowBreedIdProperty, value);
            }
        }
        
        /// <summary>
        /// Obtient ou définit la valeur de la propriété référencée par <see cref="ParityProperty"/>.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<int> Parity
        {
            get
            {
                return this.GetValue(ParityProperty);
            }
            set
            {
                this.SetValue(ParityProperty, value);
            }
        }
        
        /// <summary>
        /// Obtient ou définit la valeur de la propriété référencée par <see cref="FarrowingDateProperty"/>.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<System.DateTime> FarrowingDate
        {
            get
            {
                return this.GetValue(FarrowingDateProperty);
            }
            set
            {
                this.SetValue(FarrowingDateProperty, value);
            }
        }
        
        /// <summary>
        /// Obtient ou définit la valeur de la propriété référencée par <see cref="IsTattooedProperty"/>.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> IsTattooed
        {
            get
            {
                return this.GetValue(IsTattooedProperty);
            }
            set
            {
                this.SetValue(IsTattooedProperty, value);
            }
        }

		/// <summary>
		/// Propriété représentant l'instance dans les options d'enregistrement d'un module d'entités.
		/// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.TattooingSow, Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.InputTattooingFarrowing.TattooingSowView> TattooingSowViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.TattooingSow, Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.InputTattooingFarrowing.TattooingSowView>();
        
        /// <summary>
        /// Propriété représentant la valeur de la propriété <see cref="BreedingEventId"/>.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.TattooingSow, Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.InputTattooingFarrowing.TattooingSowView, System.Guid> BreedingEventIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.TattooingSow, Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.InputTattooingFarrowing.TattooingSowView, System.Guid>("BreedingEventId");
        
        /// <summary>
        /// Propriété représentant la valeur de la propriété <see cref="SowId"/>.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.TattooingSow, Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.InputTattooingFarrowing.TattooingSowView, System.Guid> SowIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.TattooingSow, Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.InputTattooingFarrowing.TattooingSowView, System.Guid>("SowId");
        
        /// <summary>
        /// Propriété représentant la valeur de la propriété <see cref="RegisterNo"/>.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.TattooingSow, Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.InputTattooingFarrowing.TattooingSowView, string> RegisterNoProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.TattooingSow, Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.InputTattooingFarrowing.TattooingSowView, string>("RegisterNo");
        
        /// <summary>
        /// Propriété représentant la valeur de la propriété <see cref="AdditionalNo"/>.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.TattooingSow, Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.InputTattooingFarrowing.TattooingSowView, string> AdditionalNoProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.TattooingSow, Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.InputTattooingFarrowing.TattooingSowView, string>("AdditionalNo");
        
        /// <summary>
        /// Propriété représentant la valeur de la propriété <see cref="EarTagNo"/>.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.TattooingSow, Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.InputTattooingFarrowing.TattooingSowView, string> EarTagNoProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.TattooingSow, Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.InputTattooingFarrowing.TattooingSowView, string>("EarTagNo");
        
        /// <summary>
        /// Propriété représentant la valeur de la propriété <see cref="SpecificNo"/>.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.TattooingSow, Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.InputTattooingFarrowing.TattooingSowView, string> SpecificNoProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.TattooingSow, Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.InputTattooingFarrowing.TattooingSowView, string>("SpecificNo");
        
        /// <summary>
        /// Propriété représentant la valeur de la propriété <see cref="SowBreedId"/>.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.TattooingSow, Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.InputTattooingFarrowing.TattooingSowView, System.Nullable<System.Guid>> SowBreedIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.TattooingSow, Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.InputTattooingFarrowing.TattooingSowView, System.Nullable<System.Guid>>("SowBreedId");
        
        /// <summary>
        /// Propriété représentant la valeur de la propriété <see cref="Parity"/>.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.TattooingSow, Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.InputTattooingFarrowing.TattooingSowView, System.Nullable<int>> ParityProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.TattooingSow, Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.InputTattooingFarrowing.TattooingSowView, System.Nullable<int>>("Parity");
        
        /// <summary>
        /// Propriété représentant la valeur de la propriété <see cref="FarrowingDate"/>.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.TattooingSow, Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.InputTattooingFarrowing.TattooingSowView, System.Nullable<System.DateTime>> FarrowingDateProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.TattooingSow, Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.InputTattooingFarrowing.TattooingSowView, System.Nullable<System.DateTime>>("FarrowingDate");
        
        /// <summary>
        /// Propriété représentant la valeur de la propriété <see cref="IsTattooed"/>.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.TattooingSow, Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.InputTattooingFarrowing.TattooingSowView, System.Nullable<bool>> IsTattooedProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.TattooingSow, Lanlavik.Porc.Core.Genetic.Inputs.Tattooings.InputTattooingFarrowing.TattooingSowView, System.Nullable<bool>>("IsTattooed");
    }
}
