using System;
using System.Collections.Generic;
using System.CodeDom.Compiler;
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;

namespace Lanlavik.Porc.Core.Administration.InputPortFolio
{
    /// <summary>Provides access to <see cref="UIProductionUnit"/> objects</summary>
    public class UIProductionUnitView : EntityViewBase<UIProductionUnit>
    {
		#region EntityProperties
		///<summary>Managed entity instance on view</summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityInstanceProperty<UIProductionUnit, UIProductionUnitView> UIProductionUnitViewInstance = new EntityInstanceProperty<UIProductionUnit, UIProductionUnitView>();
		#endregion

		#region EntityValueProperties
		///<summary>Production unit Id</summary>
		[GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public static readonly EntityValueProperty<UIProductionUnit, UIProductionUnitView, Guid> ProductionUnitIdProperty = new EntityValueProperty<UIProductionUnit, UIProductionUnitView, Guid>(nameof(ProductionUnitId));
		#endregion		
		
		/// <summary>Gets ProductionUnit instance for ProductionUnitId property</summary>
		/// <value>Returns the ProductionUnit retrieve from database, otherwise an empty instance.</value>
		[DependOn(nameof(ProductionUnitId))]
		public ProductionUnit ProductionUnit
		{
			get
			{
				BusinessResult<ProductionUnit> result = this.Module.InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadProductionUnit(this.Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext, ProductionUnitId);
				this.CheckBusinessResult(result);
				
				if (result.IsSuccess && result.Value != null)
				{
					return result.Value;
				}
				else
				{
					return new ProductionUnit();
				}
			}
		}
		
		/// <summary>Gets Farm instance</summary>		
		/// <value>Returns the farm retrieve from database.</value>
		[DependOn(nameof(ProductionUnitId))]
		public Farm Farm
		{
			get
			{
				BusinessResult<Farm> result = this.Module.InstanceFor<FarmDataProvider>(FarmDataProvider.Description).LoadFarm(this.Module.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext, this.ProductionUnit.FarmId);
				this.CheckBusinessResult(result);
				
				if (result.IsSuccess && result.Value != null)
				{
					return result.Value;
				}
				else
				{
					return new Farm();
				}
			}
		}
		
		/// <summary>Gets production unit of main site</summary>
		/// <value>Returns main site of current farm, otherwise an empty instance.</value>
		[DependOn(nameof(ProductionUnitId))]
		public ProductionUnit MainProductionUnit
		{
			get
			{
				BusinessResult result = new BusinessResult();
				ProductionUnit mainProductionUnit = new ProductionUnit();
				List<ProductionUnit> productionUnits = this.Farm.ProductionUnits.FindAll((pu) => pu.IsMain);
				
				if (productionUnits != null && productionUnits.Count > 0)
				{
					mainProductionUnit = productionUnits[0]; // there is only one main site, so we get index 0
				}
				
				this.CheckBusinessResult(result);
				
				return mainProductionUnit;
			}
		}
		
		/// <summary>Gets farm group</summary>
		/// <value>Returns farm group of current farm, otherwise an empty instance.</value>
		[DependOn(nameof(ProductionUnitId))]
		public FarmGroup FarmGroup
		{
			get
			{
				BusinessResult<FarmGroup> result = this.Module.InstanceFor<FarmGroupDataProvider>(FarmGroupDataProvider.Description).LoadFarmGroup(this.Farm.FarmGroupId);
				this.CheckBusinessResult(result);

				if (result.IsSuccess && result.Value != null)
				{
					return result.Value;
				}
				else
				{
					return new FarmGroup();
				}
			}
		}

		/// <summary>Production unit Id</summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
		public Guid ProductionUnitId
		{
			get
			{
				return this.GetValue(ProductionUnitIdProperty);
			}
			set
			{
				this.SetValue(ProductionUnitIdProperty, value);
			}
		}
    }
}
