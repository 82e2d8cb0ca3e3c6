using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Porc.Core.Thirds.Address;
using Lanlavik.Progiciel.Data.Licence;
using Lanlavik.Progiciel.ServiceModel;

namespace Lanlavik.Porc.Core.Company.InputFarm
{
	using FarmGroupTypeEnum = FarmGroupType;

	/// <summary>
	/// Représentation interactive de la classe <see cref="Farm"/>.
	/// </summary>
	public class FarmView : EntityViewBase<Farm>
	{
		#region Propriétés statiques

		/// <summary>
		/// This instance <see cref="PropertyDescriptor&lt;Farm,FarmView&gt;"/> class member
		/// representes the 'Id' value of <see cref="Farm"/>.
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly new EntityInstanceProperty<Farm, FarmView> FarmViewInstance = new EntityInstanceProperty<Farm, FarmView>();

		/// <summary>
		/// Signifie que le terme <see tref="Guid" /> qui lui est attribué See <see cref="Id"/>
		/// correspond à la propriété <see cref="Farm"/>.
		/// </summary>
		/// <typeparam name="FarmView"> le nom de la vue. </typeparam><typeparam name="Guid"> </typeparam>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Farm, FarmView, Guid> IdProperty = new EntityValueProperty<Farm, FarmView, Guid>("Id");

		/// <summary>
		/// Signifie que le terme <see tref="Guid" /> qui lui est attribué See <see cref="FarmGroupId"/>
		/// correspond à la propriété <see cref="Farm"/>.
		/// </summary>
		/// <typeparam name="FarmView"> le nom de la vue. </typeparam><typeparam name="Guid"> </typeparam>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Farm, FarmView, Guid> FarmGroupIdProperty = new EntityValueProperty<Farm, FarmView, Guid>("FarmGroupId");

		/// <summary>
		/// Signifie que le terme <see tref="string" /> qui lui est attribué See <see cref="CompanyNumber"/>
		/// correspond à la propriété <see cref="Farm"/>.
		/// </summary>
		/// <typeparam name="FarmView"> le nom de la vue. </typeparam><typeparam name="string"> </typeparam>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Farm, FarmView, string> CompanyNumberProperty = new EntityValueProperty<Farm, FarmView, string>("CompanyNumber");

		/// <summary>
		/// Signifie que le terme <see tref="string" /> qui lui est attribué See <see cref="PersonInCharge"/>
		/// correspond à la propriété <see cref="Farm"/>.
		/// </summary>
		/// <typeparam name="FarmView"> le nom de la vue. </typeparam><typeparam name="string"> </typeparam>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Farm, FarmView, string> PersonInChargeProperty = new EntityValueProperty<Farm, FarmView, string>("PersonInCharge");

		/// <summary>
		/// Signifie que le terme <see tref="string" /> qui lui est attribué See <see cref="Name"/>
		/// correspond à la propriété <see cref="Farm"/>.
		/// </summary>
		/// <typeparam name="FarmView"> le nom de la vue. </typeparam><typeparam name="string"> </typeparam>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Farm, FarmView, string> NameProperty = new EntityValueProperty<Farm, FarmView, string>("Name");

		/// <summary>
		/// Signifie que le terme <see tref="string" /> qui lui est attribué See <see cref="MemberNumber"/>
		/// correspond à la propriété <see cref="Farm"/>.
		/// </summary>
		/// <typeparam name="FarmView"> le nom de la vue. </typeparam><typeparam name="string"> </typeparam>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Farm, FarmView, string> MemberNumberProperty = new EntityValueProperty<Farm, FarmView, string>("MemberNumber");

		/// <summary>
		/// Signifie que le terme <see tref="System.Nullable&lt;FarmActivity&gt;" /> qui lui est attribué See <see cref="Activity"/>
		/// correspond à la propriété <see cref="Farm"/>.
		/// </summary>
		/// <typeparam name="FarmView"> le nom de la vue. </typeparam><typeparam name="System.Nullable&lt;FarmActivity&gt;"> </typeparam>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Farm, FarmView, System.Nullable<FarmActivity>> ActivityProperty = new EntityValueProperty<Farm, FarmView, System.Nullable<FarmActivity>>("Activity");

		/// <summary>
		/// Signifie que le terme <see tref="System.Nullable&lt;bool&gt;" /> qui lui est attribué See <see cref="IsActive"/>
		/// correspond à la propriété <see cref="Farm"/>.
		/// </summary>
		/// <typeparam name="FarmView"> le nom de la vue. </typeparam><typeparam name="System.Nullable&lt;bool&gt;"> </typeparam>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Farm, FarmView, System.Nullable<bool>> IsActiveProperty = new EntityValueProperty<Farm, FarmView, System.Nullable<bool>>("IsActive");

		/// <summary>
		/// Signifie que le terme <see cref="Lanlavik.Porc.Core.Thirds.Address.PostalAddressView"/> qui lui est attribué See <see cref="Lanlavik.Porc.Core.Thirds.Address"/>
		/// correspond à la propriété <see cref="Farm"/>.
		/// </summary>
		/// <typeparam name="FarmView"> le nom de la vue. </typeparam><typeparam name="PostalAddressView&lt;Lanlavik.Porc.Core.Thirds.PostalAddress&gt;"> </typeparam>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityReferenceProperty<Farm, FarmView, Lanlavik.Porc.Core.Thirds.PostalAddress, Lanlavik.Porc.Core.Thirds.Address.PostalAddressView> AddressProperty = new EntityReferenceProperty<Farm, FarmView, Lanlavik.Porc.Core.Thirds.PostalAddress, Lanlavik.Porc.Core.Thirds.Address.PostalAddressView>("Address");

		/// <summary>
		/// Signifie que le terme <see tref="string" /> qui lui est attribué See <see cref="Tel"/>
		/// correspond à la propriété <see cref="Farm"/>.
		/// </summary>
		/// <typeparam name="FarmView"> le nom de la vue. </typeparam><typeparam name="string"> </typeparam>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Farm, FarmView, string> TelProperty = new EntityValueProperty<Farm, FarmView, string>("Tel");

		/// <summary>
		/// Signifie que le terme <see tref="string" /> qui lui est attribué See <see cref="Mobile"/>
		/// correspond à la propriété <see cref="Farm"/>.
		/// </summary>
		/// <typeparam name="FarmView"> le nom de la vue. </typeparam><typeparam name="string"> </typeparam>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Farm, FarmView, string> MobileProperty = new EntityValueProperty<Farm, FarmView, string>("Mobile");

		/// <summary>
		/// Signifie que le terme <see tref="string" /> qui lui est attribué See <see cref="Fax"/>
		/// correspond à la propriété <see cref="Farm"/>.
		/// </summary>
		/// <typeparam name="FarmView"> le nom de la vue. </typeparam><typeparam name="string"> </typeparam>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Farm, FarmView, string> FaxProperty = new EntityValueProperty<Farm, FarmView, string>("Fax");

		/// <summary>
		/// Signifie que le terme <see tref="string" /> qui lui est attribué See <see cref="EMail"/>
		/// correspond à la propriété <see cref="Farm"/>.
		/// </summary>
		/// <typeparam name="FarmView"> le nom de la vue. </typeparam><typeparam name="string"> </typeparam>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Farm, FarmView, string> EMailProperty = new EntityValueProperty<Farm, FarmView, string>("EMail");

		/// <summary>
		/// Signifie que le terme <see tref="string" /> qui lui est attribué See <see cref="WebSite"/>
		/// correspond à la propriété <see cref="Farm"/>.
		/// </summary>
		/// <typeparam name="FarmView"> le nom de la vue. </typeparam><typeparam name="string"> </typeparam>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Farm, FarmView, string> WebSiteProperty = new EntityValueProperty<Farm, FarmView, string>("WebSite");

		/// <summary>
		/// Signifie que le terme <see tref="string" /> qui lui est attribué See <see cref="Comment"/>
		/// correspond à la propriété <see cref="Farm"/>.
		/// </summary>
		/// <typeparam name="FarmView"> le nom de la vue. </typeparam><typeparam name="string"> </typeparam>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<Farm, FarmView, string> CommentProperty = new EntityValueProperty<Farm, FarmView, string>("Comment");

		/// <summary>
		/// Signifie que le terme <see cref="ProductionUnitView"/> qui lui est attribué See <see cref="Lanlavik.Porc.Core.Company"/>
		/// correspond à la propriété <see cref="Farm"/>.
		/// </summary>
		/// <typeparam name="FarmView"> le nom de la vue. </typeparam><typeparam name="ProductionUnitView"> le nom de la vue d'entité. </typeparam>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityListProperty<Farm, FarmView, ProductionUnit, ProductionUnitView> ProductionUnitsProperty = new EntityListProperty<Farm, FarmView, ProductionUnit, ProductionUnitView>("ProductionUnits");

		static FarmView()
		{
			FarmViewInstance.SetDefaultValues += FarmViewInstance_SetDefaultValues;

			EMailProperty.Changing += EMailProperty_Changing;
			WebSiteProperty.Changing += WebSiteProperty_Changing;
			TelProperty.Changing += Phone_Changing;
			FaxProperty.Changing += Phone_Changing;
			MobileProperty.Changing += Phone_Changing;
			IsActiveProperty.Changing += IsActiveProperty_Changing;
			FarmViewInstance.Validating += FarmViewInstance_Validating;
			CompanyNumberProperty.Changing += CompanyNumberProperty_Changing;
			FarmGroupIdProperty.Changing += FarmGroupIdProperty_Changing;
			
			NameProperty.SetInputProperty(POPropertyType.Name);
			PersonInChargeProperty.SetInputProperty(POPropertyType.Name);
			CompanyNumberProperty.SetInputProperty(POPropertyType.CompanyNumber);
			CommentProperty.SetInputProperty(POPropertyType.Comment);

			TelProperty.SetInputProperty(POPropertyType.Phone);
			MobileProperty.SetInputProperty(POPropertyType.Phone);
			FaxProperty.SetInputProperty(POPropertyType.Phone);

			EMailProperty.SetInputProperty(POPropertyType.Email);
			WebSiteProperty.SetInputProperty(POPropertyType.WebSite);

			MemberNumberProperty.MaxLength = 10;
		}

		static void FarmGroupIdProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Farm, FarmView, Guid> e)
		{
			BusinessResult<FarmGroup> farmGroupResult = e.EntityView.Module.InstanceFor<FarmGroupDataProvider>(FarmGroupDataProvider.Description).LoadFarmGroup(e.ProposedValue);
			e.EntityView.CheckBusinessResult(farmGroupResult);
			if (farmGroupResult.IsSuccess && farmGroupResult.Value != null)
			{
				if(farmGroupResult.Value.FarmGroupType != FarmGroupTypeEnum.CustomerGroup)
					e.CancelValue = true;
			}
			else
			{
				e.CancelValue = true;
			}
		}

		/// <summary>
		/// Récupère ou définit si la vue est en lecture ou non
		/// </summary>
		public override bool IsReadOnly
		{
			get 
			{
				bool isReadOnly = base.IsReadOnly;
				if (!isReadOnly && Module != null && GuidHelper.IsNullOrEmpty(Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.FarmGroupId))
				{
					if (IsAdding)
					{
						isReadOnly = false;
					}
					else if (!GuidHelper.IsNullOrEmpty(FarmGroupId))
					{
						BusinessResult<FarmGroup> farmGroupResult = Module.InstanceFor<FarmGroupDataProvider>(FarmGroupDataProvider.Description).LoadFarmGroup(FarmGroupId);
                        CheckBusinessResult(farmGroupResult);
                        if (farmGroupResult.IsSuccess && farmGroupResult.Value != null)
                        {
                            if (farmGroupResult.Value.FarmGroupType != FarmGroupTypeEnum.CustomerGroup)
                                isReadOnly = true;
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

		[DependOn("FarmGroupId")]
		public string FarmGroupType
		{
			get
			{
				String result = string.Empty;
				if (!GuidHelper.IsNullOrEmpty(FarmGroupId))
				{
					BusinessResult<FarmGroup> farmGroupResult = Module.InstanceFor<FarmGroupDataProvider>(FarmGroupDataProvider.Description).LoadFarmGroup(FarmGroupId);
					CheckBusinessResult(farmGroupResult);
					if (farmGroupResult.IsSuccess && farmGroupResult.Value != null)
					{
						result = EnumHelper.GetResourceString<FarmGroupTypeEnum>(farmGroupResult.Value.FarmGroupType);
					}
				}
				return result;
			}
		}

		static void CompanyNumberProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Farm, FarmView, string> e)
		{
			e.EntityView.CheckBusinessResult(POBusinessHelper.CheckLocationIdentCompany(e.ProposedValue, POCountryHelper.GetCountryCode( e.EntityView.Address.CountryCodeISO)));
		}

		static void Phone_Changing(object sender, UpdatablePropertyChangingEventArgs<Farm, FarmView, string> e)
		{
			e.EntityView.CheckBusinessResult(POBusinessHelper.CheckPhoneFax(e.ProposedValue, POCountryHelper.GetCountryCode(e.EntityView.Address.CountryCodeISO)));
		}

		static void WebSiteProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Farm, FarmView, string> e)
		{
			if (!BusinessHelper.CheckUri(e.ProposedValue))
			{
				e.EntityView.CheckBusinessError(BusinessErrorKinds.Rule.UrlFormat, ResourceTypes.Module, "Errors.FormatUrlIncorrect");
			}
		}

		static void EMailProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Farm, FarmView, string> e)
		{
			BusinessResult businessResult;
			BusinessHelper.CheckEmail(e.ProposedValue, out businessResult, BusinessViolationLevel.Warning);
			e.EntityView.CheckBusinessResult(businessResult);
		}

		static void IsActiveProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Farm, FarmView, Nullable<bool>> e)
		{
			if (!e.EntityView.IsAdding)
			{
				if (e.ProposedValue.HasValue)
				{
					if (!e.ProposedValue.Value)
						e.CancelValue = !(Windows.DialogBox.Confirm(ApplicationResources.Instance.GetString("Core.Company.InputFarmForm.ConfirmDesactivate")) == System.Windows.MessageBoxResult.OK);
				}
			}
		}

		/// <summary>
		/// Cette fonction initialise les valeurs par défaut lors de la création d'une nouvelle exploitation
		/// </summary>
		static void FarmViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<Farm, FarmView> e)
		{
			e.NewEntity.Id = Guid.NewGuid();
			e.NewEntity.Address = new PostalAddress { CountryCodeISO = ClientContext.Current.InstalledLicence.Country.ToUpperInvariant() };
            if (!GuidHelper.IsNullOrEmpty(e.EntityView.Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.FarmGroupId))
                e.NewEntity.FarmGroupId = e.EntityView.Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.FarmGroupId.Value;
			e.NewEntity.Activity = FarmActivity.Untyped;
			e.NewEntity.IsActive = true;
			e.NewEntity.ProductionUnits = new List<ProductionUnit>();
		}

		static void FarmViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<Farm, FarmView> e)
		{
			BusinessResult result = new BusinessResult();
			Farm farm = e.EntityView.UpdatingEntity;

			if (string.IsNullOrEmpty(farm.Name))
			{
				e.EntityView.CheckBusinessError(() => farm.Name, BusinessErrorKindsCore.FarmMandatoryValue, "Core.Company.Errors.FarmMandatoryValue");
			}

			if (e.BusinessResult.IsSuccess && !farm.IsActive && e.EntityView.Entity.IsActive)
			{
				foreach (ProductionUnitView productionUnit in e.EntityView.ProductionUnits)
				{
					productionUnit.BeginEdit();
					productionUnit.IsActive = false;
				}
			}

			if (e.BusinessResult.IsSuccess && GuidHelper.IsNullOrEmpty(farm.FarmGroupId))
			{
				FarmGroup farmGroup = new FarmGroup()
				{
					Id = Guid.NewGuid(),
					Name = string.Empty,
					FarmGroupType = FarmGroupTypeEnum.CustomerGroup,
					ClientId = ClientContext.Current.InstalledLicence.ClientId
				};
				result.Merge(e.EntityView.Module.InstanceFor<FarmGroupDataProvider>(FarmGroupDataProvider.Description).AddFarmGroup(farmGroup));
				e.EntityView.CheckBusinessResult(result);
				if (result.IsSuccess)
				{
					e.EntityView.FarmGroupId = farmGroup.Id;
				}
			}
		}

		#endregion

		#region Virtual properties

		[DependOn("ProductionUnits.Count")]
		[DependOn("ProductionUnits[AnyItems].IsActive")]

		public int NoActiveSites
		{
			get
			{
				int noActiveSites = 0;
				foreach(var productionunit in ProductionUnits)
				{
					if (productionunit.IsActive.GetValueOrDefault())
						noActiveSites++;
				}
				return noActiveSites;
			}
		}
		/// <summary>
		/// Retourne le site principal de l'exploitation
		/// </summary>
		[DependOn("ProductionUnits[AnyItems].IsMain")]	
		public ProductionUnit MainSite
		{
			get
			{				
					return Entity.ProductionUnits.FirstOrDefault(item => item.IsMain);
				
			}						
		}

		[DependOn("Address.CountryCodeISO")]
		public string PhoneFormatText
		{
			get
			{				
				return POValuePropertyDescriptorHelper.GetPhoneFormatText(POCountryHelper.GetCountryCode(Address.CountryCodeISO));
			}
		}

		[DependOn("FarmGroupId")]
		public string FarmGroupName
		{
			get
			{
				String result = string.Empty;
				BusinessResult<FarmGroup> farmGroupResult = Module.InstanceFor<FarmGroupDataProvider>(FarmGroupDataProvider.Description).LoadFarmGroup(FarmGroupId);
				if (CheckBusinessResult(farmGroupResult))
				{
					result = farmGroupResult.Value.Name;
				}
				return result;
			}
		}
		#endregion

		#region Lanlavik.Windows.Data.PropertyDescription.IValueProperty

		/// <summary>
		/// Get or set the <see tref="Guid" /> which represents
		/// the 'Id' value of <see cref="Lanlavik.Porc.Core.Company.Farm"/>, for this instance
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Guid Id
		{
			get { return this.GetValue<Guid>(IdProperty); }
			set { this.SetValue(IdProperty, value); }
		}

		/// <summary>
		/// Get or set the <see tref="Guid" /> which represents
		/// the 'FarmGroupId' value of <see cref="Lanlavik.Porc.Core.Company.Farm"/>, for this instance
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Guid FarmGroupId
		{
			get { return this.GetValue<Guid>(FarmGroupIdProperty); }
			set { this.SetValue(FarmGroupIdProperty, value); }
		}

		/// <summary>
		/// Get or set the <see tref="string" /> which represents
		/// the 'CompanyNumber' value of <see cref="Lanlavik.Porc.Core.Company.Farm"/>, for this instance
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string CompanyNumber
		{
			get { return this.GetValue<string>(CompanyNumberProperty); }
			set { this.SetValue(CompanyNumberProperty, value); }
		}

		/// <summary>
		/// Get or set the <see tref="string" /> which represents
		/// the 'PersonInCharge' value of <see cref="Lanlavik.Porc.Core.Company.Farm"/>, for this instance
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string PersonInCharge
		{
			get { return this.GetValue<string>(PersonInChargeProperty); }
			set { this.SetValue(PersonInChargeProperty, value); }
		}

		/// <summary>
		/// Get or set the <see tref="string" /> which represents
		/// the 'Name' value of <see cref="Lanlavik.Porc.Core.Company.Farm"/>, for this instance
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string Name
		{
			get { return this.GetValue<string>(NameProperty); }
			set { this.SetValue(NameProperty, value); }
		}

		/// <summary>
		/// Get or set the <see tref="string" /> which represents
		/// the 'MemberNumber' value of <see cref="Lanlavik.Porc.Core.Company.Farm"/>, for this instance
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string MemberNumber
		{
			get { return this.GetValue<string>(MemberNumberProperty); }
			set { this.SetValue(MemberNumberProperty, value); }
		}

		/// <summary>
		/// Get or set the <see tref="System.Nullable&lt;FarmActivity&gt;" /> which represents
		/// the 'Activity' value of <see cref="Lanlavik.Porc.Core.Company.Farm"/>, for this instance
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<FarmActivity> Activity
		{
			get { return this.GetValue<Nullable<FarmActivity>>(ActivityProperty); }
			set { this.SetValue(ActivityProperty, value); }
		}

		/// <summary>
		/// Get or set the <see tref="System.Nullable&lt;bool&gt;" /> which represents
		/// the 'IsActive' value of <see cref="Lanlavik.Porc.Core.Company.Farm"/>, for this instance
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<bool> IsActive
		{
			get { return this.GetValue<Nullable<bool>>(IsActiveProperty); }
			set { this.SetValue(IsActiveProperty, value); }
		}

		#endregion

		#region Lanlavik.Windows.Data.PropertyDescription.IPropertyEntity

		/// <summary>
		/// Get the <see cref="PostalAddressView"/> which represents
		/// the 'Address' value  of <see cref="Lanlavik.Porc.Core.Company.Farm"/>, for this instance
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Lanlavik.Porc.Core.Thirds.Address.PostalAddressView Address
		{
			get { return this.GetValue<PostalAddressView>(AddressProperty); }
		}

		/// <summary>
		/// Get or set the <see tref="string" /> which represents
		/// the 'ContactNumber.Tel' value of <see cref="Lanlavik.Porc.Core.Company.Farm"/>, for this instance
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string Tel
		{
			get { return this.GetValue<string>(TelProperty); }
			set { this.SetValue(TelProperty, value); }
		}

		/// <summary>
		/// Get or set the <see tref="string" /> which represents
		/// the 'ContactNumber.Mobile' value of <see cref="Lanlavik.Porc.Core.Company.Farm"/>, for this instance
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string Mobile
		{
			get { return this.GetValue<string>(MobileProperty); }
			set { this.SetValue(MobileProperty, value); }
		}

		/// <summary>
		/// Get or set the <see tref="string" /> which represents
		/// the 'ContactNumber.Fax' value of <see cref="Lanlavik.Porc.Core.Company.Farm"/>, for this instance
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string Fax
		{
			get { return this.GetValue<string>(FaxProperty); }
			set { this.SetValue(FaxProperty, value); }
		}

		/// <summary>
		/// Get or set the <see tref="string" /> which represents
		/// the 'EMail' value of <see cref="Lanlavik.Porc.Core.Company.Farm"/>, for this instance
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string EMail
		{
			get { return this.GetValue<string>(EMailProperty); }
			set { this.SetValue(EMailProperty, value); }
		}

		/// <summary>
		/// Get or set the <see tref="string" /> which represents
		/// the 'WebSite' value of <see cref="Lanlavik.Porc.Core.Company.Farm"/>, for this instance
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string WebSite
		{
			get { return this.GetValue<string>(WebSiteProperty); }
			set { this.SetValue(WebSiteProperty, value); }
		}

		/// <summary>
		/// Get or set the <see tref="string" /> which represents
		/// the 'Comment' value of <see cref="Lanlavik.Porc.Core.Company.Farm"/>, for this instance
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public string Comment
		{
			get { return this.GetValue<string>(CommentProperty); }
			set { this.SetValue(CommentProperty, value); }
		}

		#endregion
		#region Lanlavik.Windows.Data.PropertyDescription.IPropertyList

		/// <summary>
		/// Get the <see cref="ListView<ProductionUnitView>"/> which represents
		/// the 'Lanlavik.Porc.Core.Company.Farm.ProductionUnits' value  of <see cref="Lanlavik.Porc.Core.Company.Farm"/>, for this instance
		/// </summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public ListView<ProductionUnitView> ProductionUnits
		{
			get { return this.GetValue<ListView<ProductionUnitView>>(ProductionUnitsProperty); }
		}

		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="FarmView" /> class.
		/// </summary>
		public FarmView()
		{
		}

		#endregion
	}
}
