namespace Lanlavik.Porc.Core.Genetic.Exports.Deliveries.ExportDelivery
{
    /// <summary>
    /// Vue pour l'entité "Lanlavik.Porc.Core.Genetic.Exports.ExportGeneticDelivery"
    /// </summary>
    public class ExportGeneticDeliveryView : Lanlavik.Windows.Data.EntityViewBase<Lanlavik.Porc.Core.Genetic.Exports.ExportGeneticDelivery>
    {
        #region Instance de la vue

        /// <summary>
        /// Instance de la vue munie de ses propriétés d'entité.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.Porc.Core.Genetic.Exports.ExportGeneticDelivery, ExportGeneticDeliveryView> ExportGeneticDeliveryViewInstance = new Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<Lanlavik.Porc.Core.Genetic.Exports.ExportGeneticDelivery, ExportGeneticDeliveryView>();

        #endregion
        #region Propriétés exposées

        /// <summary>
        /// Propriété exposant la propriété d'entité ExportGeneticDelivery.Id.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Guid Id
		{
			get
			{
				return base.GetValue(IdProperty);
			}
			set
			{
				base.SetValue(IdProperty, value);
			}
		}
		
		/// <summary>
		/// Définition de la propriété d'entité exposée.
		/// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Exports.ExportGeneticDelivery, ExportGeneticDeliveryView, System.Guid> IdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Exports.ExportGeneticDelivery, ExportGeneticDeliveryView, System.Guid>("Id");
        
		/// <summary>
        /// Propriété exposant la propriété d'entité ExportGeneticDelivery.ProductionUnitId.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Guid ProductionUnitId
		{
			get
			{
				return base.GetValue(ProductionUnitIdProperty);
			}
			set
			{
				base.SetValue(ProductionUnitIdProperty, value);
			}
		}
		
		/// <summary>
		/// Définition de la propriété d'entité exposée.
		/// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Exports.ExportGeneticDelivery, ExportGeneticDeliveryView, System.Guid> ProductionUnitIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Exports.ExportGeneticDelivery, ExportGeneticDeliveryView, System.Guid>("ProductionUnitId");
        
		/// <summary>
        /// Propriété exposant la propriété d'entité ExportGeneticDelivery.SiteNumber.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string SiteNumber
		{
			get
			{
				return base.GetValue(SiteNumberProperty);
			}
			set
			{
				base.SetValue(SiteNumberProperty, value);
			}
		}
		
		/// <summary>
		/// Définition de la propriété d'entité exposée.
		/// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Exports.ExportGeneticDelivery, ExportGeneticDeliveryView, string> SiteNumberProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Exports.ExportGeneticDelivery, ExportGeneticDeliveryView, string>("SiteNumber");
        
		/// <summary>
        /// Propriété exposant la propriété d'entité ExportGeneticDelivery.DeliveryDate.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.DateTime> DeliveryDate
		{
			get
			{
				return base.GetValue(DeliveryDateProperty);
			}
			set
			{
				base.SetValue(DeliveryDateProperty, value);
			}
		}
		
		/// <summary>
		/// Définition de la propriété d'entité exposée.
		/// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Exports.ExportGeneticDelivery, ExportGeneticDeliveryView, System.Nullable<System.DateTime>> DeliveryDateProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Exports.ExportGeneticDelivery, ExportGeneticDeliveryView, System.Nullable<System.DateTime>>("DeliveryDate");
        
		/// <summary>
        /// Propriété exposant la propriété d'entité ExportGeneticDelivery.LoadingTime.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<decimal> LoadingTime
		{
			get
			{
				return base.GetValue(LoadingTimeProperty);
			}
			set
			{
				base.SetValue(LoadingTimeProperty, value);
			}
		}
		
		/// <summary>
		/// Définition de la propriété d'entité exposée.
		/// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Exports.ExportGeneticDelivery, ExportGeneticDeliveryView, System.Nullable<decimal>> LoadingTimeProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Exports.ExportGeneticDelivery, ExportGeneticDeliveryView, System.Nullable<decimal>>("LoadingTime");
        
		/// <summary>
        /// Propriété exposant la propriété d'entité ExportGeneticDelivery.DeliveryNo.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string DeliveryNo
		{
			get
			{
				return base.GetValue(DeliveryNoProperty);
			}
			set
			{
				base.SetValue(DeliveryNoProperty, value);
			}
		}
		
		/// <summary>
		/// Définition de la propriété d'entité exposée.
		/// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Exports.ExportGeneticDelivery, ExportGeneticDeliveryView, string> DeliveryNoProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Exports.ExportGeneticDelivery, ExportGeneticDeliveryView, string>("DeliveryNo");
        
		/// <summary>
        /// Propriété exposant la propriété d'entité ExportGeneticDelivery.RecipientThirdId.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Guid> RecipientThirdId
		{
			get
			{
				return base.GetValue(RecipientThirdIdProperty);
			}
			set
			{
				base.SetValue(RecipientThirdIdProperty, value);
			}
		}
		
		/// <summary>
		/// Définition de la propriété d'entité exposée.
		/// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Exports.ExportGeneticDelivery, ExportGeneticDeliveryView, System.Nullable<System.Guid>> RecipientThirdIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Exports.ExportGeneticDelivery, ExportGeneticDeliveryView, System.Nullable<System.Guid>>("RecipientThirdId");
        
		/// <summary>
        /// Propriété exposant la propriété d'entité ExportGeneticDelivery.CarrierThirdId.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Guid> CarrierThirdId
		{
			get
			{
				return base.GetValue(CarrierThirdIdProperty);
			}
			set
			{
				base.SetValue(CarrierThirdIdProperty, value);
			}
		}
		
		/// <summary>
		/// Définition de la propriété d'entité exposée.
		/// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Exports.ExportGeneticDelivery, ExportGeneticDeliveryView, System.Nullable<System.Guid>> CarrierThirdIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Exports.ExportGeneticDelivery, ExportGeneticDeliveryView, System.Nullable<System.Guid>>("CarrierThirdId");
        
		/// <summary>
        /// Propriété exposant la propriété d'entité ExportGeneticDelivery.ThirdDriverId.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Guid> ThirdDriverId
		{
			get
			{
				return base.GetValue(ThirdDriverIdProperty);
			}
			set
			{
				base.SetValue(ThirdDriverIdProperty, value);
			}
		}
		
		/// <summary>
		/// Définition de la propriété d'entité exposée.
		/// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Exports.ExportGeneticDelivery, ExportGeneticDeliveryView, System.Nullable<System.Guid>> ThirdDriverIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Exports.ExportGeneticDelivery, ExportGeneticDeliveryView, System.Nullable<System.Guid>>("ThirdDriverId");
        
		/// <summary>
        /// Propriété exposant la propriété d'entité ExportGeneticDelivery.ThirdRegistrationId.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.Guid> ThirdRegistrationId
		{
			get
			{
				return base.GetValue(ThirdRegistrationIdProperty);
			}
			set
			{
				base.SetValue(ThirdRegistrationIdProperty, value);
			}
		}
		
		/// <summary>
		/// Définition de la propriété d'entité exposée.
		/// </summary>
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Exports.ExportGeneticDelivery, ExportGeneticDeliveryView, System.Nullable<System.Guid>> ThirdRegistrationIdProperty = new Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<Lanlavik.Porc.Core.Genetic.Exports.ExportGeneticDelivery, ExportGeneticDeliveryView, System.Nullable<System.Guid>>("ThirdRegistrationId");
        
		#endregion
    }
}
