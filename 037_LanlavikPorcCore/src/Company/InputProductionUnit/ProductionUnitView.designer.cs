#pragma warning disable 1591

namespace Lanlavik.Porc.Core.Company.InputProductionUnit {

	// *** Entity "ProductionUnitView" : Implementation of EntityView ***

	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
	public class ProductionUnitView : global::Lanlavik.Windows.Data.EntityViewBase<global::Lanlavik.Porc.Core.Company.ProductionUnit> {
		
		
		#region WriteValueProperty : MethodCallWriteValueProperty
		
		private static void SiteIdProperty_Changed(object sender, global::Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangedEventArgs<global::Lanlavik.Porc.Core.Company.ProductionUnit, global::Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView, global::System.Guid> e)
		{
		global::Lanlavik.Data.BusinessResult<Lanlavik.Porc.Core.Company.Site> result = e.EntityView.Module.InstanceFor<global::Lanlavik.Porc.Core.Company.SiteDataProvider>(global::Lanlavik.Porc.Core.Company.SiteDataProvider.Description).LoadSite(e.EntityView.SiteId);
			
			if (result.IsSuccess && result.Value != null)
			{
				global::Lanlavik.Porc.Core.Company.Site site = result.Value;
				e.EntityView.SiteNumber = site.Number;
				if (!string.IsNullOrEmpty(site.Name) && global::Lanlavik.Porc.Core.Company.ProductionUnitRule.CanCopySiteData(e.EntityView.UpdatingEntity))
				{
					global::Lanlavik.Porc.Core.Thirds.LocationDataProvider dataProvider = e.EntityView.Module.InstanceFor<global::Lanlavik.Porc.Core.Thirds.LocationDataProvider>(global::Lanlavik.Porc.Core.Thirds.LocationDataProvider.Description);

					if (site.Address.CityId == null && !string.IsNullOrEmpty(site.Address.CityName))
					{
						site.Address.CityId = dataProvider.GetCustomCityId(site.Address.CityName, string.Empty);
					}

					if (site.Address.PostalCodeCityId == null && !string.IsNullOrEmpty(site.Address.PostalCode))
					{
						site.Address.PostalCodeCityId = dataProvider.GetCustomCityId(string.Empty, site.Address.PostalCode);
					}
					
					if (site.Address.PostOffice.PostOfficeCityId == null && !string.IsNullOrEmpty(site.Address.PostOffice.PostOfficeCity))
					{
							site.Address.PostOffice.PostOfficeCityId = dataProvider.GetCustomCityId(site.Address.PostOffice.PostOfficeCity, string.Empty);
					}
					
					if (site.Address.PostOffice.PostOfficePostalCodeCityId == null && !string.IsNullOrEmpty(site.Address.PostOffice.PostOfficePostalCode))
					{
						site.Address.PostOffice.PostOfficePostalCodeCityId = dataProvider.GetCustomCityId(string.Empty, site.Address.PostOffice.PostOfficePostalCode);
					}

					if (site.Address.RegionLevel2Code == null && !string.IsNullOrEmpty(site.Address.RegionLevel2Name))
					{
						site.Address.RegionLevel2Code = dataProvider.GetCustomRegionLevel2Code(site.Address.RegionLevel2Name);
					}
				    e.EntityView.SetValues(Porc.Core.Company.ProductionUnitRule.CopySiteData(e.EntityView.UpdatingEntity, site), true);
				}
			}
		}
		
		#endregion

		#region WritePropertyChanging : PropertyChanging

		private static void IsActiveProperty_Changing(object sender, global::Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<global::Lanlavik.Porc.Core.Company.ProductionUnit, global::Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView, global::System.Nullable<bool>> e)
		{
			if (e.ProposedValue.HasValue && !e.ProposedValue.Value)
			{
				e.CancelValue = Lanlavik.Windows.DialogBox.Confirm(Lanlavik.ApplicationResources.Instance.GetString("Core.Company.InputProductionUnitForm.ConfirmDesactivate")) != global::System.Windows.MessageBoxResult.OK;
			}    
		}
		
		#endregion

		#region EntityInstanceProperty : WriteEntityInstancePropertySetDefaultValues
		
		private static void ProductionUnitViewInstance_SetDefaultValues(object sender, global::Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<global::Lanlavik.Porc.Core.Company.ProductionUnit, global::Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView> e)
		{
			e.NewEntity.Id = global::System.Guid.NewGuid();
			e.NewEntity.Address = new Lanlavik.Porc.Core.Thirds.PostalAddress { CountryCodeISO = global::Lanlavik.Progiciel.ServiceModel.ClientContext.Current.InstalledLicence.Country.ToUpperInvariant() };
			e.NewEntity.ProductionUnitType = ProductionUnitType.None;
			e.NewEntity.IsActive = true;
			e.NewEntity.IsMain = false;
		}
		
		#endregion

		#region WriteInputPropertyChanging : PhoneChanging

		private static void CompanyNumberProperty_Changing(object sender, global::Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<global::Lanlavik.Porc.Core.Company.ProductionUnit, global::Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView, global::System.String> e)
		{
			e.EntityView.CheckBusinessResult(global::Lanlavik.Porc.Core.Common.POBusinessHelper.CheckLocationIdentCompany(e.ProposedValue, global::Lanlavik.Porc.Core.Thirds.POCountryHelper.GetCountryCode(e.EntityView.Address.CountryCodeISO)));
		}

		private static void Phone_Changing(object sender, global::Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<global::Lanlavik.Porc.Core.Company.ProductionUnit, global::Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView, global::System.String> e)
		{
			e.EntityView.CheckBusinessResult(global::Lanlavik.Porc.Core.Common.POBusinessHelper.CheckPhoneFax(e.ProposedValue, global::Lanlavik.Porc.Core.Thirds.POCountryHelper.GetCountryCode(e.EntityView.Address.CountryCodeISO)));
		}

		private static void EMailProperty_Changing(object sender, global::Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<global::Lanlavik.Porc.Core.Company.ProductionUnit, global::Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView, global::System.String> e)
		{
		    global::Lanlavik.Data.BusinessResult businessResult;
			global::Lanlavik.Data.BusinessHelper.CheckEmail(e.ProposedValue, out businessResult);
			e.EntityView.CheckBusinessResult(businessResult);
		}
		
		#endregion

		#region EntityInstanceProperty : ValidationEntityInstanceProperty
		
		private static void ProductionUnitViewInstance_Validating(object sender, global::Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<global::Lanlavik.Porc.Core.Company.ProductionUnit, global::Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView> e)
		{
		     Lanlavik.Porc.Core.Company.ProductionUnit productionUnit = e.EntityView.UpdatingEntity;
            if (string.IsNullOrEmpty(productionUnit.Name))
            {
                e.EntityView.CheckBusinessError<global::System.String>(() => productionUnit.Name, Porc.Core.BusinessErrorKindsCore.ProductionUnitMandatoryValue, "//Core.Company.Errors.ProductionUnitNameMandatoryValue");
            }            
            if (productionUnit.Activities.Count == 0)
            {
                e.EntityView.CheckBusinessError<global::System.Collections.Generic.List<ProductionUnitActivity>>(() => productionUnit.Activities, Porc.Core.BusinessErrorKindsCore.ProductionUnitMandatoryValue, "//Core.Company.Errors.ProductionUnitActivityMandatoryValue");
            }
            if (productionUnit.ProductionUnitType == Lanlavik.Porc.Core.Company.ProductionUnitType.None)
            {
                e.EntityView.CheckBusinessError<ProductionUnitType>(() => productionUnit.ProductionUnitType, Porc.Core.BusinessErrorKindsCore.ProductionUnitMandatoryValue, "//Core.Company.Errors.ProductionUnitTypeMandatoryValue");
            }
            e.EntityView.CheckBusinessResult(Porc.Core.Common.POBusinessResultHelper.MergeViolationsOnProperty(() => productionUnit.SiteId, CompanyRule.CheckSiteNumber(productionUnit.SiteNumber, Porc.Core.Thirds.POCountryHelper.GetCountryCode(global::Lanlavik.Progiciel.ServiceModel.ClientContext.Current.InstalledLicence.Country))));
		}	
		#endregion		

		[global::Lanlavik.Data.DependOn("Address.CountryCodeISO")]
		public string PhoneFormatText
		{
		   get
		   { 
		       return Porc.Core.Common.POValuePropertyDescriptorHelper.GetPhoneFormatText(Porc.Core.Thirds.POCountryHelper.GetCountryCode(Address.CountryCodeISO));
		   }
		}

		#region EntityInstanceProperty : InstanceEntityInstanceDescriptionProperty
		
		/// <summary>
		/// Static instance which describes the <see cref="Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView" /> entity.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<global::Lanlavik.Porc.Core.Company.ProductionUnit, global::Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView> ProductionUnitViewInstance;
        #endregion

        #region ValueProperty : IdProperty
        
		/// <summary>
		/// Static property which describes " Id " : the entity's field <see cref="Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView.Id" />.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Company.ProductionUnit, global::Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView, global::System.Guid> IdProperty;
        #endregion

        #region ValueProperty : SiteIdProperty
        
		/// <summary>
		/// Static property which describes " Id du site " : the entity's field <see cref="Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView.SiteId" />.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Company.ProductionUnit, global::Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView, global::System.Guid> SiteIdProperty;
        #endregion

        #region ValueProperty : FarmIdProperty
        
		/// <summary>
		/// Static property which describes " Id de l'exploitation " : the entity's field <see cref="Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView.FarmId" />.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Company.ProductionUnit, global::Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView, global::System.Guid> FarmIdProperty;
        #endregion

        #region ValueProperty : NameProperty
        
		/// <summary>
		/// Static property which describes " Nom de l'établissement " : the entity's field <see cref="Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView.Name" />.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Company.ProductionUnit, global::Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView, global::System.String> NameProperty;
        #endregion

        #region ValueProperty : SiteNumberProperty
        
		/// <summary>
		/// Static property which describes " N° SIRET " : the entity's field <see cref="Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView.SiteNumber" />.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Company.ProductionUnit, global::Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView, global::System.String> SiteNumberProperty;
        #endregion

        #region ValueProperty : CompanyNumberProperty
        
		/// <summary>
		/// Static property which describes " N° MSA / TVA " : the entity's field <see cref="Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView.CompanyNumber" />.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Company.ProductionUnit, global::Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView, global::System.String> CompanyNumberProperty;
        #endregion

        #region ValueProperty : LivestockNumberProperty
        
		/// <summary>
		/// Static property which describes " N° Elev " : the entity's field <see cref="Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView.LivestockNumber" />.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Company.ProductionUnit, global::Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView, global::System.String> LivestockNumberProperty;
        #endregion

        #region ValueCollectionProperty : ActivitiesProperty
        
		/// <summary>
		/// Static property which describes " Liste des activités " : the entity's field <see cref="Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView.Activities" />.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<global::Lanlavik.Porc.Core.Company.ProductionUnit, global::Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView, global::Lanlavik.Porc.Core.Company.ProductionUnitActivity> ActivitiesProperty;
        #endregion

        #region ValueProperty : ProductionUnitTypeProperty
        
		/// <summary>
		/// Static property which describes " Type de l'établissement " : the entity's field <see cref="Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView.ProductionUnitType" />.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Company.ProductionUnit, global::Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView, global::Lanlavik.Porc.Core.Company.ProductionUnitType> ProductionUnitTypeProperty;
        #endregion

        #region ReferenceProperty : AddressProperty
        
		/// <summary>
		/// Static property which describes " Adresse postale " : the entity's field <see cref="Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView.Address" />.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<global::Lanlavik.Porc.Core.Company.ProductionUnit, global::Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView, global::Lanlavik.Porc.Core.Thirds.PostalAddress, global::Lanlavik.Porc.Core.Thirds.Address.PostalAddressView> AddressProperty;
        #endregion

        #region ValueProperty : TelProperty
        
		/// <summary>
		/// Static property which describes " Téléphone " : the entity's field <see cref="Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView.Tel" />.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Company.ProductionUnit, global::Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView, global::System.String> TelProperty;
        #endregion

        #region ValueProperty : MobileProperty
        
		/// <summary>
		/// Static property which describes " Mobile " : the entity's field <see cref="Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView.Mobile" />.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Company.ProductionUnit, global::Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView, global::System.String> MobileProperty;
        #endregion

        #region ValueProperty : FaxProperty
        
		/// <summary>
		/// Static property which describes " Fax " : the entity's field <see cref="Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView.Fax" />.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Company.ProductionUnit, global::Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView, global::System.String> FaxProperty;
        #endregion

        #region ValueProperty : EMailProperty
        
		/// <summary>
		/// Static property which describes " Email " : the entity's field <see cref="Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView.EMail" />.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Company.ProductionUnit, global::Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView, global::System.String> EMailProperty;
        #endregion

        #region ValueProperty : IsMainProperty
        
		/// <summary>
		/// Static property which describes " Est établissement principal " : the entity's field <see cref="Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView.IsMain" />.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Company.ProductionUnit, global::Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView, global::System.Nullable<bool>> IsMainProperty;
        #endregion

        #region ValueProperty : IsActiveProperty
        
		/// <summary>
		/// Static property which describes " Actif " : the entity's field <see cref="Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView.IsActive" />.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Company.ProductionUnit, global::Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView, global::System.Nullable<bool>> IsActiveProperty;
        #endregion

        #region ValueProperty : SpecializationProperty
        
		/// <summary>
		/// Static property which describes " Spécialisation de site " : the entity's field <see cref="Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView.Specialization" />.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Company.ProductionUnit, global::Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView, global::System.Nullable<global::Lanlavik.Porc.Core.Company.ProductionUnitSpecialization>> SpecializationProperty;
        #endregion

        #region ValueProperty : ObservationDateMaxProperty
        
		/// <summary>
		/// Static property which describes " Date de fin d'observation " : the entity's field <see cref="Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView.ObservationDateMax" />.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Company.ProductionUnit, global::Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView, global::System.Nullable<global::System.DateTime>> ObservationDateMaxProperty;
        #endregion

        #region ValueProperty : LastWeaningDateProperty
        
		/// <summary>
		/// Static property which describes " Date du dernier sevrage " : the entity's field <see cref="Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView.LastWeaningDate" />.
		/// </summary>
		[global::System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Company.ProductionUnit, global::Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView, global::System.Nullable<global::System.DateTime>> LastWeaningDateProperty;
        #endregion

		
		static ProductionUnitView()
			{
			#region EntityInstancePropertyCreateInstance : CreateEntityInstanceDescriptionProperty
			
			ProductionUnitViewInstance =
			    new global::Lanlavik.Windows.Data.PropertyDescription.EntityInstanceProperty<global::Lanlavik.Porc.Core.Company.ProductionUnit, global::Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView>();
			#endregion

			#region ValuePropertyCreateInstance : CreateValueProperty
			IdProperty = 
			   new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Company.ProductionUnit, global::Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView, global::System.Guid>("Id");
			#endregion
			#region ValuePropertyCreateInstance : CreateValueProperty
			SiteIdProperty = 
			   new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Company.ProductionUnit, global::Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView, global::System.Guid>("SiteId");
			#endregion
			#region ValuePropertyCreateInstance : CreateValueProperty
			FarmIdProperty = 
			   new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Company.ProductionUnit, global::Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView, global::System.Guid>("FarmId");
			#endregion
			#region ValuePropertyCreateInstance : CreateValueProperty
			NameProperty = 
			   new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Company.ProductionUnit, global::Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView, global::System.String>("Name");
			#endregion
			#region ValuePropertyCreateInstance : CreateValueProperty
			SiteNumberProperty = 
			   new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Company.ProductionUnit, global::Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView, global::System.String>("SiteNumber");
			#endregion
			#region ValuePropertyCreateInstance : CreateValueProperty
			CompanyNumberProperty = 
			   new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Company.ProductionUnit, global::Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView, global::System.String>("CompanyNumber");
			#endregion
			#region ValuePropertyCreateInstance : CreateValueProperty
			LivestockNumberProperty = 
			   new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Company.ProductionUnit, global::Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView, global::System.String>("LivestockNumber");
			#endregion
			#region ValueCollectionPrimitivePropertyCreateInstance	: CreateValueCollectionPrimitiveProperty
			ActivitiesProperty = 
			   new global::Lanlavik.Windows.Data.PropertyDescription.EntityListPrimitiveProperty<global::Lanlavik.Porc.Core.Company.ProductionUnit, global::Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView, global::Lanlavik.Porc.Core.Company.ProductionUnitActivity>("Activities");
			#endregion			
			#region ValuePropertyCreateInstance : CreateValueProperty
			ProductionUnitTypeProperty = 
			   new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Company.ProductionUnit, global::Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView, global::Lanlavik.Porc.Core.Company.ProductionUnitType>("ProductionUnitType");
			#endregion
			#region ReferencePropertyCreateInstance : CreateReferenceProperty
			AddressProperty = 
			   new global::Lanlavik.Windows.Data.PropertyDescription.EntityReferenceProperty<global::Lanlavik.Porc.Core.Company.ProductionUnit, global::Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView, global::Lanlavik.Porc.Core.Thirds.PostalAddress,  global::Lanlavik.Porc.Core.Thirds.Address.PostalAddressView>("Address");
			#endregion
			#region ValuePropertyCreateInstance : CreateValueProperty
			TelProperty = 
			   new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Company.ProductionUnit, global::Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView, global::System.String>("Tel");
			#endregion
			#region ValuePropertyCreateInstance : CreateValueProperty
			MobileProperty = 
			   new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Company.ProductionUnit, global::Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView, global::System.String>("Mobile");
			#endregion
			#region ValuePropertyCreateInstance : CreateValueProperty
			FaxProperty = 
			   new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Company.ProductionUnit, global::Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView, global::System.String>("Fax");
			#endregion
			#region ValuePropertyCreateInstance : CreateValueProperty
			EMailProperty = 
			   new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Company.ProductionUnit, global::Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView, global::System.String>("EMail");
			#endregion
			#region ValuePropertyCreateInstance : CreateValueProperty
			IsMainProperty = 
			   new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Company.ProductionUnit, global::Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView, global::System.Nullable<bool>>("IsMain");
			#endregion
			#region ValuePropertyCreateInstance : CreateValueProperty
			IsActiveProperty = 
			   new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Company.ProductionUnit, global::Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView, global::System.Nullable<bool>>("IsActive");
			#endregion
			#region ValuePropertyCreateInstance : CreateValueProperty
			SpecializationProperty = 
			   new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Company.ProductionUnit, global::Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView, global::System.Nullable<global::Lanlavik.Porc.Core.Company.ProductionUnitSpecialization>>("Specialization");
			#endregion
			#region ValuePropertyCreateInstance : CreateValueProperty
			ObservationDateMaxProperty = 
			   new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Company.ProductionUnit, global::Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView, global::System.Nullable<global::System.DateTime>>("ObservationDateMax");
			#endregion
			#region ValuePropertyCreateInstance : CreateValueProperty
			LastWeaningDateProperty = 
			   new global::Lanlavik.Windows.Data.PropertyDescription.EntityValueProperty<global::Lanlavik.Porc.Core.Company.ProductionUnit, global::Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView, global::System.Nullable<global::System.DateTime>>("LastWeaningDate");
			#endregion

			#region EntityInstancePropertyEventSetDefaultValues : DefineWriteEntityInstancePropertySetDefaultValues
			ProductionUnitViewInstance.SetDefaultValues += 
			     new global::System.EventHandler<global::Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertySetDefaultValuesEventArgs<global::Lanlavik.Porc.Core.Company.ProductionUnit, global::Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView>>(
				ProductionUnitViewInstance_SetDefaultValues);
			#endregion
			
			#region EntityInstancePropertyEventValidating : WriteEntityInstanceValidation
			ProductionUnitViewInstance.Validating += 
			     new global::System.EventHandler<global::Lanlavik.Windows.Data.PropertyDescription.EntityInstancePropertyValidatingEventArgs<global::Lanlavik.Porc.Core.Company.ProductionUnit, global::Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView>>(
				ProductionUnitViewInstance_Validating);
			#endregion

		    #region WriteValueProperty : DefineWriteValuePropertyChanging
			((global::Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyDescriptor<global::Lanlavik.Porc.Core.Company.ProductionUnit, global::Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView, global::System.String>)EMailProperty).Changing += 
			    new global::System.EventHandler<global::Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<global::Lanlavik.Porc.Core.Company.ProductionUnit, global::Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView, global::System.String>>(
				EMailProperty_Changing);

			((global::Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyDescriptor<global::Lanlavik.Porc.Core.Company.ProductionUnit, global::Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView, global::System.String>)TelProperty).Changing += 
			    new global::System.EventHandler<global::Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<global::Lanlavik.Porc.Core.Company.ProductionUnit, global::Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView, global::System.String>>(
				Phone_Changing);

			((global::Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyDescriptor<global::Lanlavik.Porc.Core.Company.ProductionUnit, global::Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView, global::System.String>)FaxProperty).Changing += 
			    new global::System.EventHandler<global::Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<global::Lanlavik.Porc.Core.Company.ProductionUnit, global::Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView, global::System.String>>(
				Phone_Changing);

			((global::Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyDescriptor<global::Lanlavik.Porc.Core.Company.ProductionUnit, global::Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView, global::System.String>)MobileProperty).Changing += 
			    new global::System.EventHandler<global::Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<global::Lanlavik.Porc.Core.Company.ProductionUnit, global::Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView, global::System.String>>(
				Phone_Changing);
            

			((global::Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyDescriptor<global::Lanlavik.Porc.Core.Company.ProductionUnit, global::Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView, global::System.Guid>)SiteIdProperty).Changed += SiteIdProperty_Changed;

			((global::Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyDescriptor<global::Lanlavik.Porc.Core.Company.ProductionUnit, global::Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView, global::System.String>)CompanyNumberProperty).Changing += CompanyNumberProperty_Changing;

			((global::Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyDescriptor<global::Lanlavik.Porc.Core.Company.ProductionUnit, global::Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView, global::System.Nullable<bool>>)IsActiveProperty).Changing += 
			    new global::System.EventHandler<global::Lanlavik.Windows.Data.PropertyDescription.UpdatablePropertyChangingEventArgs<global::Lanlavik.Porc.Core.Company.ProductionUnit, global::Lanlavik.Porc.Core.Company.InputProductionUnit.ProductionUnitView, global::System.Nullable<bool>>>(
				IsActiveProperty_Changing);

            #endregion

            #region ValuePropertyCreateCheckInstance : DefineWriteSetInputProperty
			Lanlavik.Porc.Core.Common.POValuePropertyDescriptorHelper.SetInputProperty(NameProperty, global::Lanlavik.Porc.Core.Common.POPropertyType.Name);
			Lanlavik.Porc.Core.Common.POValuePropertyDescriptorHelper.SetInputProperty(CompanyNumberProperty, global::Lanlavik.Porc.Core.Common.POPropertyType.CompanyNumber);
			Lanlavik.Porc.Core.Common.POValuePropertyDescriptorHelper.SetInputProperty(
			    SiteIdProperty, global::Lanlavik.Porc.Core.Common.POPropertyType.SiteNumber);
			Lanlavik.Porc.Core.Common.POValuePropertyDescriptorHelper.SetInputProperty(
			    TelProperty, global::Lanlavik.Porc.Core.Common.POPropertyType.Phone);
			Lanlavik.Porc.Core.Common.POValuePropertyDescriptorHelper.SetInputProperty(
			    MobileProperty, global::Lanlavik.Porc.Core.Common.POPropertyType.Phone);
			Lanlavik.Porc.Core.Common.POValuePropertyDescriptorHelper.SetInputProperty(
			    FaxProperty, global::Lanlavik.Porc.Core.Common.POPropertyType.Phone);
			Lanlavik.Porc.Core.Common.POValuePropertyDescriptorHelper.SetInputProperty(
			    EMailProperty, global::Lanlavik.Porc.Core.Common.POPropertyType.Email);
			Lanlavik.Porc.Core.Common.POValuePropertyDescriptorHelper.SetInputProperty(
			    LivestockNumberProperty, global::Lanlavik.Porc.Core.Common.POPropertyType.LivestockNumber);
			
			#endregion
		}
		
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Guid Id
		{
			get
			{
				return this.GetValue<global::System.Guid>(IdProperty);
			}
			set
			{
				this.SetValue<global::System.Guid>(IdProperty, value);
			}
		}
		
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Guid SiteId
		{
			get
			{
				return this.GetValue<global::System.Guid>(SiteIdProperty);
			}
			set
			{
				this.SetValue<global::System.Guid>(SiteIdProperty, value);
			}
		}
		
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Guid FarmId
		{
			get
			{
				return this.GetValue<global::System.Guid>(FarmIdProperty);
			}
			set
			{
				this.SetValue<global::System.Guid>(FarmIdProperty, value);
			}
		}
		
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.String Name
		{
			get
			{
				return this.GetValue<global::System.String>(NameProperty);
			}
			set
			{
				this.SetValue<global::System.String>(NameProperty, value);
			}
		}
		
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.String SiteNumber
		{
			get
			{
				return this.GetValue<global::System.String>(SiteNumberProperty);
			}
			set
			{
				this.SetValue<global::System.String>(SiteNumberProperty, value);
			}
		}
		
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.String CompanyNumber
		{
			get
			{
				return this.GetValue<global::System.String>(CompanyNumberProperty);
			}
			set
			{
				this.SetValue<global::System.String>(CompanyNumberProperty, value);
			}
		}
		
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.String LivestockNumber
		{
			get
			{
				return this.GetValue<global::System.String>(LivestockNumberProperty);
			}
			set
			{
				this.SetValue<global::System.String>(LivestockNumberProperty, value);
			}
		}
		
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Collections.Generic.IList<global::Lanlavik.Porc.Core.Company.ProductionUnitActivity> Activities
		{
			get
			{
				return this.GetValue<global::System.Collections.Generic.IList<global::Lanlavik.Porc.Core.Company.ProductionUnitActivity>>(ActivitiesProperty);
			}
			set
			{
				this.SetValue<global::System.Collections.Generic.IList<global::Lanlavik.Porc.Core.Company.ProductionUnitActivity>>(ActivitiesProperty, value);
			}
		}
		
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Lanlavik.Porc.Core.Company.ProductionUnitType ProductionUnitType
		{
			get
			{
				return this.GetValue<global::Lanlavik.Porc.Core.Company.ProductionUnitType>(ProductionUnitTypeProperty);
			}
			set
			{
				this.SetValue<global::Lanlavik.Porc.Core.Company.ProductionUnitType>(ProductionUnitTypeProperty, value);
			}
		}
		
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::Lanlavik.Porc.Core.Thirds.Address.PostalAddressView Address 
		{
			get
			{
				return this.GetValue<global::Lanlavik.Porc.Core.Thirds.Address.PostalAddressView>(AddressProperty);
			}
		}
		
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.String Tel
		{
			get
			{
				return this.GetValue<global::System.String>(TelProperty);
			}
			set
			{
				this.SetValue<global::System.String>(TelProperty, value);
			}
		}
		
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.String Mobile
		{
			get
			{
				return this.GetValue<global::System.String>(MobileProperty);
			}
			set
			{
				this.SetValue<global::System.String>(MobileProperty, value);
			}
		}
		
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.String Fax
		{
			get
			{
				return this.GetValue<global::System.String>(FaxProperty);
			}
			set
			{
				this.SetValue<global::System.String>(FaxProperty, value);
			}
		}
		
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.String EMail
		{
			get
			{
				return this.GetValue<global::System.String>(EMailProperty);
			}
			set
			{
				this.SetValue<global::System.String>(EMailProperty, value);
			}
		}
		
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<global::System.Boolean> IsMain
		{
			get
			{
				return this.GetValue<global::System.Nullable<global::System.Boolean>>(IsMainProperty);
			}
			set
			{
				this.SetValue<global::System.Nullable<global::System.Boolean>>(IsMainProperty, value);
			}
		}
		
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<global::System.Boolean> IsActive
		{
			get
			{
				return this.GetValue<global::System.Nullable<global::System.Boolean>>(IsActiveProperty);
			}
			set
			{
				this.SetValue<global::System.Nullable<global::System.Boolean>>(IsActiveProperty, value);
			}
		}
		
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<Lanlavik.Porc.Core.Company.ProductionUnitSpecialization> Specialization
		{
			get
			{
				return this.GetValue<global::System.Nullable<global::Lanlavik.Porc.Core.Company.ProductionUnitSpecialization>>(SpecializationProperty);
			}
			set
			{
				this.SetValue<global::System.Nullable<global::Lanlavik.Porc.Core.Company.ProductionUnitSpecialization>>(SpecializationProperty, value);
			}
		}
		
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<global::System.DateTime> ObservationDateMax
		{
			get
			{
				return this.GetValue<global::System.Nullable<global::System.DateTime>>(ObservationDateMaxProperty);
			}
			set
			{
				this.SetValue<global::System.Nullable<global::System.DateTime>>(ObservationDateMaxProperty, value);
			}
		}
		
		[global::System.CodeDom.Compiler.GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public global::System.Nullable<global::System.DateTime> LastWeaningDate
		{
			get
			{
				return this.GetValue<global::System.Nullable<global::System.DateTime>>(LastWeaningDateProperty);
			}
			set
			{
				this.SetValue<global::System.Nullable<global::System.DateTime>>(LastWeaningDateProperty, value);
			}
		}
		
	}
}
#pragma warning restore 1591
