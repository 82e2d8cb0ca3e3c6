using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Company.InputProductionUnit;
using Lanlavik.Porc.Core.Thirds.Address;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Administration.InputUIFarmGroup
{
    public class FarmView : EntityViewBase<Farm>
    {
        public String ProductionUnitSiteNumber { get; set; }

        public String ProductionUnitName { get; set; }

        public FarmView()
        {
            FarmViewInstance.Initialized += FarmViewInstance_Initialized;
        }
        private void FarmViewInstance_Initialized(object sender,
        EntityInstancePropertyInitializedEventArgs<Farm, FarmView> e)
        {
            var productionUnits = new List<ProductionUnit>();
            if (Entity.ProductionUnits != null && Entity.ProductionUnits.Count > 0)
            {
                productionUnits = (Entity.ProductionUnits.Where(unit => unit.IsMain)).ToList();
            }
            else
            {
                productionUnits = new List<ProductionUnit>();
            }
            if (productionUnits != null && productionUnits.Count > 0)
            {
                ProductionUnitName = productionUnits[0].Name;
                ProductionUnitSiteNumber = productionUnits[0].SiteNumber;
            }
            else
            {
                ProductionUnitName = String.Empty;
                ProductionUnitSiteNumber = String.Empty;
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<Farm, FarmView> FarmViewInstance = new EntityInstanceProperty<Farm, FarmView>();
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Farm, FarmView, Guid> IdProperty = new EntityValueProperty<Farm, FarmView, Guid>("Id");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Farm, FarmView, Guid> FarmGroupIdProperty = new EntityValueProperty<Farm, FarmView, Guid>("FarmGroupId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Farm, FarmView, String> CompanyNumberProperty = new EntityValueProperty<Farm, FarmView, String>("CompanyNumber");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Farm, FarmView, String> PersonInChargeProperty = new EntityValueProperty<Farm, FarmView, String>("PersonInCharge");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Farm, FarmView, String> NameProperty = new EntityValueProperty<Farm, FarmView, String>("Name");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Farm, FarmView, String> MemberNumberProperty = new EntityValueProperty<Farm, FarmView, String>("MemberNumber");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Farm, FarmView, FarmActivity?> ActivityProperty = new EntityValueProperty<Farm, FarmView, FarmActivity?>("Activity");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Farm, FarmView, Boolean?> IsActiveProperty = new EntityValueProperty<Farm, FarmView, Boolean?>("IsActive");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<Farm, FarmView, Lanlavik.Porc.Core.Thirds.PostalAddress, PostalAddressView> AddressProperty = new EntityReferenceProperty<Farm, FarmView, Lanlavik.Porc.Core.Thirds.PostalAddress, PostalAddressView>("Address");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Farm, FarmView, String> TelProperty = new EntityValueProperty<Farm, FarmView, String>("Tel");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Farm, FarmView, String> MobileProperty = new EntityValueProperty<Farm, FarmView, String>("Mobile");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Farm, FarmView, String> FaxProperty = new EntityValueProperty<Farm, FarmView, String>("Fax");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Farm, FarmView, String> EMailProperty = new EntityValueProperty<Farm, FarmView, String>("EMail");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Farm, FarmView, String> WebSiteProperty = new EntityValueProperty<Farm, FarmView, String>("WebSite");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Farm, FarmView, String> CommentProperty = new EntityValueProperty<Farm, FarmView, String>("Comment");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<Farm, FarmView, Lanlavik.Porc.Core.Company.ProductionUnit, ProductionUnitView> ProductionUnitsProperty = new EntityListProperty<Farm, FarmView, Lanlavik.Porc.Core.Company.ProductionUnit, ProductionUnitView>("ProductionUnits");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid Id
        {
            get
            {
                return GetValue(IdProperty);
            }
            set
            {
                SetValue(IdProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid FarmGroupId
        {
            get
            {
                return GetValue(FarmGroupIdProperty);
            }
            set
            {
                SetValue(FarmGroupIdProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public String CompanyNumber
        {
            get
            {
                return GetValue(CompanyNumberProperty);
            }
            set
            {
                SetValue(CompanyNumberProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public String PersonInCharge
        {
            get
            {
                return GetValue(PersonInChargeProperty);
            }
            set
            {
                SetValue(PersonInChargeProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public String Name
        {
            get
            {
                return GetValue(NameProperty);
            }
            set
            {
                SetValue(NameProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public String MemberNumber
        {
            get
            {
                return GetValue(MemberNumberProperty);
            }
            set
            {
                SetValue(MemberNumberProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public FarmActivity? Activity
        {
            get
            {
                return GetValue(ActivityProperty);
            }
            set
            {
                SetValue(ActivityProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Boolean? IsActive
        {
            get
            {
                return GetValue(IsActiveProperty);
            }
            set
            {
                SetValue(IsActiveProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public PostalAddressView Address
        {
            get
            {
                return GetValue(AddressProperty);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public String Tel
        {
            get
            {
                return GetValue(TelProperty);
            }
            set
            {
                SetValue(TelProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public String Mobile
        {
            get
            {
                return GetValue(MobileProperty);
            }
            set
            {
                SetValue(MobileProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public String Fax
        {
            get
            {
                return GetValue(FaxProperty);
            }
            set
            {
                SetValue(FaxProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public String EMail
        {
            get
            {
                return GetValue(EMailProperty);
            }
            set
            {
                SetValue(EMailProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public String WebSite
        {
            get
            {
                return GetValue(WebSiteProperty);
            }
            set
            {
                SetValue(WebSiteProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public String Comment
        {
            get
            {
                return GetValue(CommentProperty);
            }
            set
            {
                SetValue(CommentProperty, value);
            }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ListView<ProductionUnitView> ProductionUnits
        {
            get
            {
                return GetValue(ProductionUnitsProperty);
            }
        }
    }
}
