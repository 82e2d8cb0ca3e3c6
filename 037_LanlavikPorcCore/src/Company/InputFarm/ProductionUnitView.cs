using System;
using System.Collections.Generic;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Porc.Core.Thirds.Address;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Company.InputFarm
{
    /// <summary>
    /// Vue pour la classe ProductionUnit.
    /// </summary>
	public class ProductionUnitView : EntityViewBase<ProductionUnit>
	{      
        #region DéclarationChamps

		/// <summary>
		/// Description de la propriété <see cref="ProductionUnitView"/>.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<ProductionUnit, ProductionUnitView> ProductionUnitViewInstance = new EntityInstanceProperty<Lanlavik.Porc.Core.Company.ProductionUnit, Lanlavik.Porc.Core.Company.InputFarm.ProductionUnitView>();
        
		/// <summary>
		/// Description de la propriété <see cref="Lanlavik.Porc.Core.Company.ProductionUnit.Id"/>.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ProductionUnit, ProductionUnitView, System.Guid> IdProperty = new EntityValueProperty<Lanlavik.Porc.Core.Company.ProductionUnit, Lanlavik.Porc.Core.Company.InputFarm.ProductionUnitView, System.Guid>("Id");
		
		/// <summary>
		/// Description de la propriété <see cref="Lanlavik.Porc.Core.Company.ProductionUnit.SiteId"/>.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ProductionUnit, ProductionUnitView, System.Guid> SiteIdProperty = new EntityValueProperty<Lanlavik.Porc.Core.Company.ProductionUnit, Lanlavik.Porc.Core.Company.InputFarm.ProductionUnitView, System.Guid>("SiteId");
		
		/// <summary>
		/// Description de la propriété <see cref="Lanlavik.Porc.Core.Company.ProductionUnit.FarmId"/>.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ProductionUnit, ProductionUnitView, System.Guid> FarmIdProperty = new EntityValueProperty<Lanlavik.Porc.Core.Company.ProductionUnit, Lanlavik.Porc.Core.Company.InputFarm.ProductionUnitView, System.Guid>("FarmId");
		
		/// <summary>
		/// Description de la propriété <see cref="Lanlavik.Porc.Core.Company.ProductionUnit.Name"/>.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ProductionUnit, ProductionUnitView, string> NameProperty = new EntityValueProperty<Lanlavik.Porc.Core.Company.ProductionUnit, Lanlavik.Porc.Core.Company.InputFarm.ProductionUnitView, string>("Name");
		
		/// <summary>
		/// Description de la propriété <see cref="Lanlavik.Porc.Core.Company.ProductionUnit.SiteNumber"/>.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ProductionUnit, ProductionUnitView, string> SiteNumberProperty = new EntityValueProperty<Lanlavik.Porc.Core.Company.ProductionUnit, Lanlavik.Porc.Core.Company.InputFarm.ProductionUnitView, string>("SiteNumber");
		
		/// <summary>
		/// Description de la propriété <see cref="Lanlavik.Porc.Core.Company.ProductionUnit.CompanyNumber"/>.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ProductionUnit, ProductionUnitView, string> CompanyNumberProperty = new EntityValueProperty<Lanlavik.Porc.Core.Company.ProductionUnit, Lanlavik.Porc.Core.Company.InputFarm.ProductionUnitView, string>("CompanyNumber");
		
		/// <summary>
		/// Description de la propriété <see cref="Lanlavik.Porc.Core.Company.ProductionUnit.LivestockNumber"/>.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ProductionUnit, ProductionUnitView, string> LivestockNumberProperty = new EntityValueProperty<Lanlavik.Porc.Core.Company.ProductionUnit, Lanlavik.Porc.Core.Company.InputFarm.ProductionUnitView, string>("LivestockNumber");
		
		/// <summary>
		/// Description de la propriété <see cref="Lanlavik.Porc.Core.Company.ProductionUnit.Activities"/>.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListPrimitiveProperty<ProductionUnit, ProductionUnitView, Lanlavik.Porc.Core.Company.ProductionUnitActivity> ActivitiesProperty = new EntityListPrimitiveProperty<Lanlavik.Porc.Core.Company.ProductionUnit, Lanlavik.Porc.Core.Company.InputFarm.ProductionUnitView, Lanlavik.Porc.Core.Company.ProductionUnitActivity>("Activities");
		
		/// <summary>
		/// Description de la propriété <see cref="Lanlavik.Porc.Core.Company.ProductionUnit.ProductionUnitType"/>.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ProductionUnit, ProductionUnitView, Lanlavik.Porc.Core.Company.ProductionUnitType> ProductionUnitTypeProperty = new EntityValueProperty<Lanlavik.Porc.Core.Company.ProductionUnit, Lanlavik.Porc.Core.Company.InputFarm.ProductionUnitView, Lanlavik.Porc.Core.Company.ProductionUnitType>("ProductionUnitType");
		
		/// <summary>
		/// Description de la propriété <see cref="Lanlavik.Porc.Core.Company.ProductionUnit.Address"/>.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityReferenceProperty<ProductionUnit, ProductionUnitView, Lanlavik.Porc.Core.Thirds.PostalAddress, Lanlavik.Porc.Core.Thirds.Address.PostalAddressView> AddressProperty = new EntityReferenceProperty<Lanlavik.Porc.Core.Company.ProductionUnit, Lanlavik.Porc.Core.Company.InputFarm.ProductionUnitView, Lanlavik.Porc.Core.Thirds.PostalAddress, Lanlavik.Porc.Core.Thirds.Address.PostalAddressView>("Address");
		
		/// <summary>
		/// Description de la propriété <see cref="Lanlavik.Porc.Core.Company.ProductionUnit.Tel"/>.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ProductionUnit, ProductionUnitView, string> TelProperty = new EntityValueProperty<Lanlavik.Porc.Core.Company.ProductionUnit, Lanlavik.Porc.Core.Company.InputFarm.ProductionUnitView, string>("Tel");
		
		/// <summary>
		/// Description de la propriété <see cref="Lanlavik.Porc.Core.Company.ProductionUnit.Mobile"/>.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ProductionUnit, ProductionUnitView, string> MobileProperty = new EntityValueProperty<Lanlavik.Porc.Core.Company.ProductionUnit, Lanlavik.Porc.Core.Company.InputFarm.ProductionUnitView, string>("Mobile");
		
		/// <summary>
		/// Description de la propriété <see cref="Lanlavik.Porc.Core.Company.ProductionUnit.Fax"/>.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ProductionUnit, ProductionUnitView, string> FaxProperty = new EntityValueProperty<Lanlavik.Porc.Core.Company.ProductionUnit, Lanlavik.Porc.Core.Company.InputFarm.ProductionUnitView, string>("Fax");
		
		/// <summary>
		/// Description de la propriété <see cref="Lanlavik.Porc.Core.Company.ProductionUnit.EMail"/>.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ProductionUnit, ProductionUnitView, string> EMailProperty = new EntityValueProperty<Lanlavik.Porc.Core.Company.ProductionUnit, Lanlavik.Porc.Core.Company.InputFarm.ProductionUnitView, string>("EMail");
		
		/// <summary>
		/// Description de la propriété <see cref="Lanlavik.Porc.Core.Company.ProductionUnit.IsMain"/>.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ProductionUnit, ProductionUnitView, System.Nullable<bool>> IsMainProperty = new EntityValueProperty<Lanlavik.Porc.Core.Company.ProductionUnit, Lanlavik.Porc.Core.Company.InputFarm.ProductionUnitView, System.Nullable<bool>>("IsMain");
		
		/// <summary>
		/// Description de la propriété <see cref="Lanlavik.Porc.Core.Company.ProductionUnit.IsActive"/>.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ProductionUnit, ProductionUnitView, System.Nullable<bool>> IsActiveProperty = new EntityValueProperty<Lanlavik.Porc.Core.Company.ProductionUnit, Lanlavik.Porc.Core.Company.InputFarm.ProductionUnitView, System.Nullable<bool>>("IsActive");
		
		/// <summary>
		/// Description de la propriété <see cref="Lanlavik.Porc.Core.Company.ProductionUnit.Specialization"/>.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ProductionUnit, ProductionUnitView, System.Nullable<Lanlavik.Porc.Core.Company.ProductionUnitSpecialization>> SpecializationProperty = new EntityValueProperty<Lanlavik.Porc.Core.Company.ProductionUnit, Lanlavik.Porc.Core.Company.InputFarm.ProductionUnitView, System.Nullable<Lanlavik.Porc.Core.Company.ProductionUnitSpecialization>>("Specialization");
		
		/// <summary>
		/// Description de la propriété <see cref="Lanlavik.Porc.Core.Company.ProductionUnit.ObservationDateMax"/>.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ProductionUnit, ProductionUnitView, System.Nullable<System.DateTime>> ObservationDateMaxProperty = new EntityValueProperty<Lanlavik.Porc.Core.Company.ProductionUnit, Lanlavik.Porc.Core.Company.InputFarm.ProductionUnitView, System.Nullable<System.DateTime>>("ObservationDateMax");
		
		/// <summary>
		/// Description de la propriété <see cref="Lanlavik.Porc.Core.Company.ProductionUnit.LastWeaningDate"/>.
		/// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<ProductionUnit, ProductionUnitView, System.Nullable<System.DateTime>> LastWeaningDateProperty = new EntityValueProperty<Lanlavik.Porc.Core.Company.ProductionUnit, Lanlavik.Porc.Core.Company.InputFarm.ProductionUnitView, System.Nullable<System.DateTime>>("LastWeaningDate");
		#endregion

        #region Propriétés

        /// <summary>
        /// Id inetrface de l'élevage.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Guid Id
		{
			get { return GetValue<System.Guid>(IdProperty); }
			set { SetValue<System.Guid>(IdProperty, value); }
		}
		
        /// <summary>
        /// Id du site.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Guid SiteId
		{
			get { return GetValue<System.Guid>(SiteIdProperty); }
			set { SetValue<System.Guid>(SiteIdProperty, value); }
		}
		
        /// <summary>
        /// Id du groupe d'élevage.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Guid FarmId
		{
			get { return GetValue<System.Guid>(FarmIdProperty); }
			set { SetValue<System.Guid>(FarmIdProperty, value); }
		}
		
        /// <summary>
        /// Nom de l'élevage.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string Name
		{
			get { return GetValue<string>(NameProperty); }
			set { SetValue<string>(NameProperty, value); }
		}
		
        /// <summary>
        /// Id de l'élevage.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string SiteNumber
		{
			get { return GetValue<string>(SiteNumberProperty); }
			set { SetValue<string>(SiteNumberProperty, value); }
		}
		
        /// <summary>
        /// Numéro de l'élevage dans le système de gestion de l'exploitation agricole.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string CompanyNumber
		{
			get { return GetValue<string>(CompanyNumberProperty); }
			set { SetValue<string>(CompanyNumberProperty, value); }
		}
		
        /// <summary>
        /// Numéro de l'élevage dans le cadre du recensement (exemple : Bel'Noe). Information spécifique à la France.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string LivestockNumber
		{
			get { return GetValue<string>(LivestockNumberProperty); }
			set { SetValue<string>(LivestockNumberProperty, value); }
		}
		
        /// <summary>
        /// Liste des activités associées à l'élevage.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Collections.Generic.IList<Lanlavik.Porc.Core.Company.ProductionUnitActivity> Activities
		{
			get { return GetValue<System.Collections.Generic.IList<Lanlavik.Porc.Core.Company.ProductionUnitActivity>>(ActivitiesProperty); }
			set { SetValue<System.Collections.Generic.IList<Lanlavik.Porc.Core.Company.ProductionUnitActivity>>(ActivitiesProperty, value); }
		}
		
        /// <summary>
        /// Type de l'élevage.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Lanlavik.Porc.Core.Company.ProductionUnitType ProductionUnitType
		{
			get { return GetValue<Lanlavik.Porc.Core.Company.ProductionUnitType>(ProductionUnitTypeProperty); }
			set { SetValue<Lanlavik.Porc.Core.Company.ProductionUnitType>(ProductionUnitTypeProperty, value); }
		}
		
        /// <summary>
        /// Adresse de l'élevage.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Lanlavik.Porc.Core.Thirds.Address.PostalAddressView Address
		{
			get { return GetValue<Lanlavik.Porc.Core.Thirds.Address.PostalAddressView>(AddressProperty); }
		}
		
        /// <summary>
        /// Numéro de téléphone de l'élevage.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string Tel
		{
			get { return GetValue<string>(TelProperty); }
			set { SetValue<string>(TelProperty, value); }
		}
		
        /// <summary>
        /// Numéro de téléphone mobile de l'élevage.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string Mobile
		{
			get { return GetValue<string>(MobileProperty); }
			set { SetValue<string>(MobileProperty, value); }
		}
		
        /// <summary>
        /// Numéro de fax de l'élevage.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string Fax
		{
			get { return GetValue<string>(FaxProperty); }
			set { SetValue<string>(FaxProperty, value); }
		}
		
        /// <summary>
        /// Adresse courriel de l'élevage.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string EMail
		{
			get { return GetValue<string>(EMailProperty); }
			set { SetValue<string>(EMailProperty, value); }
		}
		
        /// <summary>
        /// Indique si l'élevage est l'élevage principal.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<bool> IsMain
		{
			get { return GetValue<System.Nullable<bool>>(IsMainProperty); }
			set { SetValue<System.Nullable<bool>>(IsMainProperty, value); }
		}
		
        /// <summary>
        /// Indique si l'élevage est suivi.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<bool> IsActive
		{
			get { return GetValue<System.Nullable<bool>>(IsActiveProperty); }
			set { SetValue<System.Nullable<bool>>(IsActiveProperty, value); }
		}
		
        /// <summary>
        /// Spécialisation de l'élevage.
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<Lanlavik.Porc.Core.Company.ProductionUnitSpecialization> Specialization
		{
			get { return GetValue<System.Nullable<Lanlavik.Porc.Core.Company.ProductionUnitSpecialization>>(SpecializationProperty); }
			set { SetValue<System.Nullable<Lanlavik.Porc.Core.Company.ProductionUnitSpecialization>>(SpecializationProperty, value); }
		}
		
        /// <summary>
        /// Date de dernière observation de saisie pour l'élevage
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.DateTime> ObservationDateMax
		{
			get { return GetValue<System.Nullable<System.DateTime>>(ObservationDateMaxProperty); }
			set { SetValue<System.Nullable<System.DateTime>>(ObservationDateMaxProperty, value); }
		}
		
        /// <summary>
        /// Date du dernier sevrage sur l'élevage
        /// </summary>
		[System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public System.Nullable<System.DateTime> LastWeaningDate
		{
			get { return GetValue<System.Nullable<System.DateTime>>(LastWeaningDateProperty); }
			set { SetValue<System.Nullable<System.DateTime>>(LastWeaningDateProperty, value); }
		}
		#endregion

		#region Constructeurs

        /// <summary>
        /// Constructeur de la classe ProductionUnitView.
        /// </summary>
		public ProductionUnitView()
		{
		}
		#endregion
    }
}
