using System;
using System.CodeDom.Compiler;
using System.Globalization;
using Lanlavik.Data;
using Lanlavik.ComponentModel;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.Windows.Lookups;
using Lanlavik.Serialization;

using Lanlavik.Porc.Core.Common.Partnerships;
using Lanlavik.Porc.Core.Common.Partnerships.InputPartnershipParameter;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Porc.Core.Company.Navigations.SelectProductionUnit;
using Lanlavik.Porc.Core.Company.Navigations.SelectFarm;

namespace Lanlavik.Porc.Core.Common.Partnerships.InputPartnershipParameter
{
	[EntityDescription(typeof (PartnershipParameterEntityDataDesc))]
	public class PartnershipParameterView : EntityViewBase<PartnershipParameter>
	{
		public PartnershipParameterView()
		{
			SelectedFarmGroupIdProperty.IsNullable = false;
			SelectedFarmIdProperty.IsNullable = false;
			SelectedProductionUnitIdProperty.IsNullable = false;
			PartnershipParameterViewInstance.Initialized += PartnershipParameterViewInstance_Initialized;
			
			LookupPartnershipFarmGroupModule.LookupEvents[SelectedFarmGroupIdProperty].Initialize += LookupPartnershipFarmGroupInitialize;
			LookupPartnershipFarmModule.LookupEvents[SelectedFarmIdProperty].Initialize += LookupPartnershipFarmInitialize;
			LookupPartnershipProductionUnitModule.LookupEvents[SelectedProductionUnitIdProperty].Initialize += LookupPartnershipProductionUnitInitialize;
		}

		private void LookupPartnershipFarmGroupInitialize(object sender, InitializeLookupModuleEventArgs<PartnershipCompanyLookupParams> e)
		{
			foreach (IViewBase<PartnershipUserParameter> itemUserParameter in UserParameters)
			{
				if (itemUserParameter.Entity.FarmGroupId != null)
				{
					e.Params.Ids.Add((Guid)itemUserParameter.Entity.FarmGroupId);
				}
			}
		}
		
		private void LookupPartnershipFarmInitialize(object sender, InitializeLookupModuleEventArgs<PartnershipCompanyLookupParams> e)
		{
			foreach (IViewBase<PartnershipUserParameter> itemUserParameter in UserParameters)
			{
				if (itemUserParameter.Entity.FarmId != null)
				{
					e.Params.Ids.Add((Guid)itemUserParameter.Entity.FarmId);
				}
			}
		}
		
		private void LookupPartnershipProductionUnitInitialize(object sender, InitializeLookupModuleEventArgs<PartnershipCompanyLookupParams> e)
		{
			foreach (IViewBase<PartnershipUserParameter> itemUserParameter in UserParameters)
			{
				if (itemUserParameter.Entity.ProductionUnitId != null)
				{
					e.Params.Ids.Add((Guid)itemUserParameter.Entity.ProductionUnitId);
				}
			}
		}
		
		private void PartnershipParameterViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<PartnershipParameter, PartnershipParameterView> e)
		{
			foreach (IViewBase<PartnershipUserParameter> userParameter in UserParameters)
			{
				if (userParameter.Entity.ProductionUnitId != null)
				{
					if (SelectedProductionUnitId == null)
						SelectedProductionUnitId = userParameter.Entity.ProductionUnitId;
				}
				else if (userParameter.Entity.FarmId != null)
				{
					if (SelectedFarmId == null)
						SelectedFarmId = userParameter.Entity.FarmId;
				}
				else if (userParameter.Entity.FarmGroupId != null)
				{
					if (SelectedFarmGroupId == null)
						SelectedFarmGroupId = userParameter.Entity.FarmGroupId;
				}
			}
		}
		
		[EntityReferenceRelationDataDesc(typeof (PartnershipStaticParameterView<>), typeof (PartnershipStaticParameter), typeof (PartnershipParameter), "PartnershipParameter", "StaticParameter", "StaticParameters", "ValuesPartnership")]
		[EntityReferenceRelationDisplayDataDesc(typeof (PartnershipStaticParameterView<>), typeof (PartnershipStaticParameter), "StaticParameter", typeof (BaseCatalog), "GenericCatalog", PropertyList = "ListExplanation|DataType")]
		public static readonly ViewBase<PartnershipParameter>.EntityReferenceProperty<PartnershipParameterView, PartnershipStaticParameter, IViewBase<PartnershipStaticParameter>> StaticParameterProperty = new ViewBase<PartnershipParameter>.EntityReferenceProperty<PartnershipParameterView, PartnershipStaticParameter, IViewBase<PartnershipStaticParameter>>("StaticParameter");

		[EntityHeterogeneousListDataDesc(typeof (PartnershipUserParameterView<>), typeof (PartnershipUserParameter), typeof (PartnershipParameter), "PartnershipParameter", "UserParameters", "PartnershipParameter", "ValuesPartnership")]
		[EntityHeterogeneousListDisplayDataDesc(typeof (PartnershipUserParameterView<>), typeof (PartnershipUserParameter), "UserParameters", PropertyList = "FarmGroupId|FarmId|ProductionUnitId|IV_Value")]
		public static readonly EntityHeterogeneousListProperty<PartnershipParameter, PartnershipParameterView, PartnershipUserParameter, IViewBase<PartnershipUserParameter>> UserParametersProperty = new EntityHeterogeneousListProperty<PartnershipParameter, PartnershipParameterView, PartnershipUserParameter, IViewBase<PartnershipUserParameter>>("UserParameters");

		public IViewBase<PartnershipStaticParameter> StaticParameter => GetValue(StaticParameterProperty);

		public IListView UserParameters => GetValue(UserParametersProperty);

		[EntityDisplayData(Label = "M_PARTNERSHIP_COMPANY_LOOKUP", Order = 10, Width = 5.0, Format = "", Alias = "SelectedFarmGroupId", isFlattened = true)]
		[EntityReferenceRelationDisplayDataDesc(typeof (Company.Navigations.SelectFarmGroup.FarmGroupView), typeof (FarmGroup), SystemPropertyList = "IsSelected", PropertyList = "Name", AliasReference = "FarmGroup")]
		[Menu(MenuIds.PARTNERSHIP_PARAMETER_COMPANY_FARMGROUP_LOOKUP)]
		public static readonly ViewValueProperty<PartnershipParameterView, System.Nullable<Guid>> SelectedFarmGroupIdProperty = new ViewValueProperty<PartnershipParameterView, System.Nullable<Guid>>("SelectedFarmGroupId");

		[EntityDisplayData(Label = "M_PARTNERSHIP_COMPANY_LOOKUP", Order = 11, Width = 5.0, Format = "", Alias = "SelectedFarmId", isFlattened = true)]
		[EntityReferenceRelationDisplayDataDesc(typeof (Company.Navigations.SelectFarm.FarmView), typeof (Farm), SystemPropertyList = "IsSelected", PropertyList = "Name|SiteNumber", AliasReference = "Farm", OrderReference = 0)]
		[Menu(MenuIds.PARTNERSHIP_PARAMETER_COMPANY_FARM_LOOKUP)]
		public static readonly ViewValueProperty<PartnershipParameterView, System.Nullable<Guid>> SelectedFarmIdProperty = new ViewValueProperty<PartnershipParameterView, System.Nullable<Guid>>("SelectedFarmId");

		[EntityDisplayData(Label = "M_PARTNERSHIP_COMPANY_LOOKUP", Order = 12, Width = 5.0, Format = "", Alias = "SelectedProductionUnitId", isFlattened = true)]
		[EntityReferenceRelationDisplayDataDesc(typeof (Company.Navigations.SelectProductionUnit.ProductionUnitView), typeof (ProductionUnit), new[] { "Breed" }, SystemPropertyList = "IsSelected", PropertyList = "SiteNumber|Name|Farm.Name|Breed", AliasReference = "ProductionUnit", OrderReference = 0)]
		[Menu(MenuIds.PARTNERSHIP_PARAMETER_COMPANY_PRODUCTIONUNIT_LOOKUP)]
		public static readonly ViewValueProperty<PartnershipParameterView, System.Nullable<Guid>> SelectedProductionUnitIdProperty = new ViewValueProperty<PartnershipParameterView, System.Nullable<Guid>>("SelectedProductionUnitId");

		public PartnershipLevel Level => PartnershipRule.GetPartnershipLevel(FarmGroupId, FarmId, ProductionUnitId);

		public string AttachedEntityName
		{
			get
			{
				string result = string.Empty;

				if (ProductionUnitId != null)
				{
                    BusinessResult<ProductionUnit> productionUnit = Module.InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadProductionUnit(Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext, (Guid)ProductionUnitId);

					if (CheckBusinessResult(productionUnit) && productionUnit.Value != null)
					{
						BusinessResult<Farm> farm = Module.InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadFarm(Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext, productionUnit.Value.FarmId);

						if (CheckBusinessResult(farm) && farm.Value != null)
						{
							result = string.Format(CultureInfo.CurrentCulture, "{0} - {1} - {2}", productionUnit.Value.SiteNumber, productionUnit.Value.Name, farm.Value.Name);
						}
					}
				}
				else if (FarmId != null)
				{
					BusinessResult<Farm> farm = Module.InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadFarm(Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext, (Guid)FarmId);

					if (CheckBusinessResult(farm) && farm.Value != null)
					{
						result = farm.Value.Name;
					}
				}
				else if (FarmGroupId != null)
				{
					BusinessResult<FarmGroup> FarmGroup = Module.InstanceFor<FarmGroupDataProvider>(FarmGroupDataProvider.Description).LoadFarmGroup((Guid)FarmGroupId);
					if (CheckBusinessResult(FarmGroup) && FarmGroup.Value != null)
					{
						if (string.IsNullOrWhiteSpace(FarmGroup.Value.Name))
						{
							if (Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext.FarmId != null)
							{
								BusinessResult<Farm> farm = Module.InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadFarm(Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext, (Guid)Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext.FarmId);

								if (CheckBusinessResult(farm) && farm.Value != null)
								{
									result = farm.Value.Name;
								}

								return result;
							}
						}

						result = FarmGroup.Value.Name;
					}
				}
				else
				{
					result = ClientContext.Current.InstalledLicence.Domain.Name;
				}

				return result;
			}
		}

		[EntityDisplayData(Label = "M_PARTNERSHIPPARAMETER_PARTNERSHIPNAME_LABEL", Order = 7, Width = 5.0, Format = "")]
		public string PartnershipName
		{
			get
			{
				BusinessResult<Partnership> partnership = Module.InstanceFor<PartnershipDataProvider>(PartnershipDataProvider.Description).LoadPartnership(PartnershipId);

				if (!CheckBusinessResult(partnership) || partnership.Value == null)
				{
					return string.Empty;
				}

				return partnership.Value.Name;
			}
		}

		public System.Nullable<Guid> SelectedFarmGroupId
		{
			get { return GetValue(SelectedFarmGroupIdProperty); }
			set { SetValue(SelectedFarmGroupIdProperty, value); }
		}

		public System.Nullable<Guid> SelectedFarmId
		{
			get { return GetValue(SelectedFarmIdProperty); }
			set { SetValue(SelectedFarmIdProperty, value); }
		}

		public System.Nullable<Guid> SelectedProductionUnitId
		{
			get { return GetValue(SelectedProductionUnitIdProperty); }
			set { SetValue(SelectedProductionUnitIdProperty, value); }
		}
		
		public IViewBase<PartnershipUserParameter> CurrentDomainPartnershipUserParameter
		{
			get
			{
				foreach (IViewBase<PartnershipUserParameter> userParameter in UserParameters)
				{
					if (userParameter.Entity.ProductionUnitId == null && userParameter.Entity.FarmId == null && userParameter.Entity.FarmGroupId == null)
					{
						return userParameter;
					}
				}

				return null;
			}
		}

		[DependOn(nameof(SelectedFarmGroupId))]
		public IViewBase<PartnershipUserParameter> CurrentFarmGroupPartnershipUserParameter
		{
			get
			{
				if (!GuidHelper.IsNullOrEmpty(SelectedFarmGroupId))
				{
					foreach (IViewBase<PartnershipUserParameter> userParameter in UserParameters)
					{
						if (GuidHelper.IsEqual(userParameter.Entity.FarmGroupId, SelectedFarmGroupId))
						{
							return userParameter;
						}
					}
				}

				return null;
			}
		}

		[DependOn(nameof(SelectedFarmId))]
		public IViewBase<PartnershipUserParameter> CurrentFarmPartnershipUserParameter
		{
			get
			{
				if (!GuidHelper.IsNullOrEmpty(SelectedFarmId))
				{
					foreach (IViewBase<PartnershipUserParameter> userParameter in UserParameters)
					{
						if (GuidHelper.IsEqual(userParameter.Entity.FarmId, SelectedFarmId))
						{
							return userParameter;
						}
					}
				}

				return null;
			}
		}

		[DependOn(nameof(SelectedProductionUnitId))]
		public IViewBase<PartnershipUserParameter> CurrentProductionUnitPartnershipUserParameter
		{
			get
			{
				if (!GuidHelper.IsNullOrEmpty(SelectedProductionUnitId))
				{
					foreach (IViewBase<PartnershipUserParameter> userParameter in UserParameters)
					{
						if (GuidHelper.IsEqual(userParameter.Entity.ProductionUnitId, SelectedProductionUnitId))
						{
							return userParameter;
						}
					}
				}

				return null;
			}
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		[EntityInstanceAdapterDataDesc(typeof (PartnershipParameterEntityDataDesc), typeof (FuncAdapter), "PartnershipParameter")]
		public static readonly EntityInstanceProperty<PartnershipParameter, PartnershipParameterView> PartnershipParameterViewInstance = new EntityInstanceProperty<PartnershipParameter, PartnershipParameterView>();

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		[EntityMemberAdapterDataDesc(typeof (AssociationMemberValueAdapter<Guid>), "Association", "Partnership", Alias = "PartnershipId")]
		[EntityDisplayData(Label = "", Order = 0, Width = 0.0, Format = "")]
		[EntityReferenceRelationDisplayDataDesc(typeof (SelectPartnershipCompanyView), typeof (Partnership), SystemPropertyList = "IsSelected", PropertyList = "Name|FarmList|ProductionUnitList", AliasReference = "Partnership")]
		public static readonly EntityValueProperty<PartnershipParameter, PartnershipParameterView, Guid> PartnershipIdProperty = new EntityValueProperty<PartnershipParameter, PartnershipParameterView, Guid>("PartnershipId");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		[EntityMemberAdapterDataDesc(typeof (AssociationMemberValueAdapter<Nullable<Guid>>), "Association", "FarmGroup", Alias = "FarmGroupId")]
		[EntityDisplayData(Label = "", Order = 0, Width = 0.0, Format = "")]
		[EntityReferenceRelationDisplayDataDesc(typeof (Company.Navigations.SelectFarmGroup.FarmGroupView), typeof (FarmGroup), new[] { "FarmGroup" }, SystemPropertyList = "IsSelected", PropertyList = "XX_IV_Name", AliasReference = "FarmGroup")]
		public static readonly EntityValueProperty<PartnershipParameter, PartnershipParameterView, Nullable<Guid>> FarmGroupIdProperty = new EntityValueProperty<PartnershipParameter, PartnershipParameterView, Nullable<Guid>>("FarmGroupId");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		[EntityMemberAdapterDataDesc(typeof (AssociationMemberValueAdapter<Nullable<Guid>>), "Association", "Farm", Alias = "FarmId")]
		[EntityDisplayData(Label = "", Order = 0, Width = 0.0, Format = "")]
		[EntityReferenceRelationDisplayDataDesc(typeof (Company.Navigations.SelectFarm.FarmView), typeof (Farm), new[] { "Farm" }, SystemPropertyList = "IsSelected", PropertyList = "XX_IV_Name", AliasReference = "Farm")]
		public static readonly EntityValueProperty<PartnershipParameter, PartnershipParameterView, Nullable<Guid>> FarmIdProperty = new EntityValueProperty<PartnershipParameter, PartnershipParameterView, Nullable<Guid>>("FarmId");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		[EntityMemberAdapterDataDesc(typeof (AssociationMemberValueAdapter<Nullable<Guid>>), "Association", "ProductionUnit", Alias = "ProductionUnitId")]
		[EntityDisplayData(Label = "", Order = 0, Width = 0.0, Format = "")]
		[EntityReferenceRelationDisplayDataDesc(typeof (Company.Navigations.SelectProductionUnit.ProductionUnitView), typeof (ProductionUnit), new[] { "ProductionUnit" }, SystemPropertyList = "IsSelected", PropertyList = "XX_IV_Name", AliasReference = "ProductionUnit")]
		public static readonly EntityValueProperty<PartnershipParameter, PartnershipParameterView, Nullable<Guid>> ProductionUnitIdProperty = new EntityValueProperty<PartnershipParameter, PartnershipParameterView, Nullable<Guid>>("ProductionUnitId");

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Guid PartnershipId
		{
			get { return GetValue(PartnershipIdProperty); }
			set { SetValue(PartnershipIdProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<Guid> FarmGroupId
		{
			get { return GetValue(FarmGroupIdProperty); }
			set { SetValue(FarmGroupIdProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<Guid> FarmId
		{
			get { return GetValue(FarmIdProperty); }
			set { SetValue(FarmIdProperty, value); }
		}

		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Nullable<Guid> ProductionUnitId
		{
			get { return GetValue(ProductionUnitIdProperty); }
			set { SetValue(ProductionUnitIdProperty, value); }
		}
	}
}
