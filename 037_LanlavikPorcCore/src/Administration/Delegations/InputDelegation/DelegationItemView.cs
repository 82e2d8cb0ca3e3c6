using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System;
using System.CodeDom.Compiler;
namespace Lanlavik.Porc.Core.Administration.Delegations.InputDelegation
{
    public class DelegationItemView : EntityViewBase<DelegationItem>
    {
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<DelegationItem, DelegationItemView> DelegationItemViewInstance = new EntityInstanceProperty<DelegationItem, DelegationItemView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<DelegationItem, DelegationItemView, Guid> ProductionUnitIdProperty = new EntityValueProperty<DelegationItem, DelegationItemView, Guid>("ProductionUnitId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<DelegationItem, DelegationItemView, bool?> InputProperty = new EntityValueProperty<DelegationItem, DelegationItemView, bool?>("Input");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<DelegationItem, DelegationItemView, bool?> DataProperty = new EntityValueProperty<DelegationItem, DelegationItemView, bool?>("Data");

        public NavigationContext CurrentNavigationContext
        {
            get { return Module.InstanceFor<NavigationDataProvider>().CurrentNavigationContext; }
        }

        [DependOn(nameof(ProductionUnitId))]
        public string SiteNumber
        {
            get
            {
                var pu = Module.InstanceFor<FarmDataProvider>().LoadProductionUnit(CurrentNavigationContext.POContext, ProductionUnitId);
                CheckBusinessResult(pu);
                if (pu.IsSuccess && pu.Value != null)
                    return pu.Value.SiteNumber;
                return string.Empty;
            }
        }
        [DependOn(nameof(ProductionUnitId))]
        public string UPName
        {
            get
            {
                var pu = Module.InstanceFor<FarmDataProvider>().LoadProductionUnit(CurrentNavigationContext.POContext, ProductionUnitId);
                CheckBusinessResult(pu);
                if (pu.IsSuccess && pu.Value != null)
                    return pu.Value.Name;
                return string.Empty;
            }
        }
        [DependOn(nameof(ProductionUnitId))]
        public string FarmName
        {
            get
            {
                var result = new BusinessResult();
                BusinessResult<Farm> farm = null;
                var pu = Module.InstanceFor<FarmDataProvider>().LoadProductionUnit(CurrentNavigationContext.POContext, ProductionUnitId);
                result.Merge(pu);
                if (pu.IsSuccess && pu.Value != null)
                {
                    farm = Module.InstanceFor<FarmDataProvider>().LoadFarm(CurrentNavigationContext.POContext, pu.Value.FarmId);
                    result.Merge(farm);
                }
                CheckBusinessResult(result);
                if (result.IsSuccess && farm != null && farm.Value != null)
                    return farm.Value.Name;
                return string.Empty;
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid ProductionUnitId
        {
            get { return GetValue<Guid>(ProductionUnitIdProperty); }
            set { SetValue<Guid>(ProductionUnitIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? Input
        {
            get { return GetValue<bool?>(InputProperty); }
            set { SetValue<bool?>(InputProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? Data
        {
            get { return GetValue<bool?>(DataProperty); }
            set { SetValue<bool?>(DataProperty, value); }
        }
    }
}
