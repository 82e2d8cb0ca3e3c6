using System;
using System.CodeDom.Compiler;
using System.Linq;

namespace Lanlavik.Porc.Core.Company.Navigations.SelectFarm
{
    using System.Data;
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Thirds;
    using Lanlavik.Porc.Core.Thirds.Address;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;

    public class FarmView : EntityViewBase<Farm>
    {
        #region EntityDescriptor

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<Farm, FarmView> FarmViewInstance = new EntityInstanceProperty<Farm, FarmView>();
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Farm,FarmView,System.Guid> IdProperty = new EntityValueProperty<Farm,FarmView,System.Guid>("Id");
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Farm,FarmView,System.Guid> FarmGroupIdProperty = new EntityValueProperty<Farm,FarmView,System.Guid>("FarmGroupId");
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Farm,FarmView,string> CompanyNumberProperty = new EntityValueProperty<Farm,FarmView,string>("CompanyNumber");
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Farm,FarmView,string> PersonInChargeProperty = new EntityValueProperty<Farm,FarmView,string>("PersonInCharge");
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Farm,FarmView,string> NameProperty = new EntityValueProperty<Farm,FarmView,string>("Name");
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Farm,FarmView,string> MemberNumberProperty = new EntityValueProperty<Farm,FarmView,string>("MemberNumber");
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Farm,FarmView,System.Nullable<Company.FarmActivity>> ActivityProperty = new EntityValueProperty<Farm,FarmView,System.Nullable<Company.FarmActivity>>("Activity");
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Farm,FarmView,System.Nullable<bool>> IsActiveProperty = new EntityValueProperty<Farm,FarmView,System.Nullable<bool>>("IsActive");
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<Farm,FarmView,Thirds.PostalAddress,PostalAddressView> AddressProperty = new EntityReferenceProperty<Farm,FarmView,Thirds.PostalAddress,PostalAddressView>("Address");
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Farm,FarmView,string> TelProperty = new EntityValueProperty<Farm,FarmView,string>("Tel");
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Farm,FarmView,string> MobileProperty = new EntityValueProperty<Farm,FarmView,string>("Mobile");
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Farm,FarmView,string> FaxProperty = new EntityValueProperty<Farm,FarmView,string>("Fax");
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Farm,FarmView,string> EMailProperty = new EntityValueProperty<Farm,FarmView,string>("EMail");
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Farm,FarmView,string> WebSiteProperty = new EntityValueProperty<Farm,FarmView,string>("WebSite");
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Farm,FarmView,string> CommentProperty = new EntityValueProperty<Farm,FarmView,string>("Comment");
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<Farm,FarmView,ProductionUnit,ProductionUnitView> ProductionUnitsProperty = new EntityListProperty<Farm,FarmView,ProductionUnit,ProductionUnitView>("ProductionUnits");

        #endregion
        [DependOn("ProductionUnits[AnyItems].IsMain")]
        public ProductionUnit MainSite
        {
            get
            {
                return this.Entity.ProductionUnits.FirstOrDefault(item => item.IsMain);
            }
        }

        [DependOn("FarmGroupId")]
        public FarmGroup FarmGroup
        {
            get
            {
                var result = this.Module.InstanceFor<FarmGroupDataProvider>(FarmGroupDataProvider.Description).LoadFarmGroup(this.FarmGroupId);

                if (!result.IsSuccess)
                {
                    return null;
                }

                return result.Value;
            }
        }



        #region EntityProperties

        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid Id
        {
            get
            {
                return this.GetValue<System.Guid>(IdProperty);
            }
            set
            {
                this.SetValue<System.Guid>(IdProperty, value);
            }
        }
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid FarmGroupId
        {
            get
            {
                return this.GetValue<System.Guid>(FarmGroupIdProperty);
            }
            set
            {
                this.SetValue<System.Guid>(FarmGroupIdProperty, value);
            }
        }
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string CompanyNumber
        {
            get
            {
                return this.GetValue<string>(CompanyNumberProperty);
            }
            set
            {
                this.SetValue<string>(CompanyNumberProperty, value);
            }
        }
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string PersonInCharge
        {
            get
            {
                return this.GetValue<string>(PersonInChargeProperty);
            }
            set
            {
                this.SetValue<string>(PersonInChargeProperty, value);
            }
        }
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Name
        {
            get
            {
                return this.GetValue<string>(NameProperty);
            }
            set
            {
                this.SetValue<string>(NameProperty, value);
            }
        }
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string MemberNumber
        {
            get
            {
                return this.GetValue<string>(MemberNumberProperty);
            }
            set
            {
                this.SetValue<string>(MemberNumberProperty, value);
            }
        }
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<Company.FarmActivity> Activity
        {
            get
            {
                return this.GetValue<System.Nullable<Company.FarmActivity>>(ActivityProperty);
            }
            set
            {
                this.SetValue<System.Nullable<Company.FarmActivity>>(ActivityProperty, value);
            }
        }
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Nullable<bool> IsActive
        {
            get
            {
                return this.GetValue<System.Nullable<bool>>(IsActiveProperty);
            }
            set
            {
                this.SetValue<System.Nullable<bool>>(IsActiveProperty, value);
            }
        }
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public PostalAddressView Address
        {
            get
            {
                return this.GetValue<PostalAddressView>(AddressProperty);
            }
        }
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Tel
        {
            get
            {
                return this.GetValue<string>(TelProperty);
            }
            set
            {
                this.SetValue<string>(TelProperty, value);
            }
        }
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Mobile
        {
            get
            {
                return this.GetValue<string>(MobileProperty);
            }
            set
            {
                this.SetValue<string>(MobileProperty, value);
            }
        }
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Fax
        {
            get
            {
                return this.GetValue<string>(FaxProperty);
            }
            set
            {
                this.SetValue<string>(FaxProperty, value);
            }
        }
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string EMail
        {
            get
            {
                return this.GetValue<string>(EMailProperty);
            }
            set
            {
                this.SetValue<string>(EMailProperty, value);
            }
        }
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string WebSite
        {
            get
            {
                return this.GetValue<string>(WebSiteProperty);
            }
            set
            {
                this.SetValue<string>(WebSiteProperty, value);
            }
        }
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Comment
        {
            get
            {
                return this.GetValue<string>(CommentProperty);
            }
            set
            {
                this.SetValue<string>(CommentProperty, value);
            }
        }
        
        [GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ListView<ProductionUnitView> ProductionUnits
        {
            get
            {
                return this.GetValue<ListView<ProductionUnitView>>(ProductionUnitsProperty);
            }
        }

        #endregion
    }
}
