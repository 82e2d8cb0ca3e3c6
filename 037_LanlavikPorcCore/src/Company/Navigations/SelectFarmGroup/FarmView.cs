using System;
using System.CodeDom.Compiler;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Porc.Core.Thirds.Address;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Company.Navigations.SelectFarmGroup
{
    [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
    public class FarmView : EntityViewBase<Farm>
    {
        /// <summary>
        /// Gets MainSite.
        /// </summary>
        [DependOn("ProductionUnits[AnyItems].IsMain")]
        public ProductionUnit MainSite
        {
            get { return Entity.ProductionUnits.FirstOrDefault(item => item.IsMain); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<Farm, FarmView> FarmViewInstance = new EntityInstanceProperty<Farm, FarmView>();
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Farm, FarmView, Guid> IdProperty = new EntityValueProperty<Farm, FarmView, Guid>("Id");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid Id
        {
            get { return GetValue(IdProperty); }
            set { SetValue(IdProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Farm, FarmView, Guid> FarmGroupIdProperty = new EntityValueProperty<Farm, FarmView, Guid>("FarmGroupId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid FarmGroupId
        {
            get { return GetValue(FarmGroupIdProperty); }
            set { SetValue(FarmGroupIdProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Farm, FarmView, string> CompanyNumberProperty = new EntityValueProperty<Farm, FarmView, string>("CompanyNumber");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string CompanyNumber
        {
            get { return GetValue(CompanyNumberProperty); }
            set { SetValue(CompanyNumberProperty, value); }
        }
        /// <summary>
        /// Le responsable de l'exploitation
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Farm, FarmView, string> PersonInChargeProperty = new EntityValueProperty<Farm, FarmView, string>("PersonInCharge");
        /// <summary>
        /// Le responsable de l'exploitation
        /// </summary>
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string PersonInCharge
        {
            get { return GetValue(PersonInChargeProperty); }
            set { SetValue(PersonInChargeProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Farm, FarmView, string> NameProperty = new EntityValueProperty<Farm, FarmView, string>("Name");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Name
        {
            get { return GetValue(NameProperty); }
            set { SetValue(NameProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Farm, FarmView, string> MemberNumberProperty = new EntityValueProperty<Farm, FarmView, string>("MemberNumber");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string MemberNumber
        {
            get { return GetValue(MemberNumberProperty); }
            set { SetValue(MemberNumberProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Farm, FarmView, FarmActivity?> ActivityProperty = new EntityValueProperty<Farm, FarmView, FarmActivity?>("Activity");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public FarmActivity? Activity
        {
            get { return GetValue(ActivityProperty); }
            set { SetValue(ActivityProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Farm, FarmView, bool?> IsActiveProperty = new EntityValueProperty<Farm, FarmView, bool?>("IsActive");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsActive
        {
            get { return GetValue(IsActiveProperty); }
            set { SetValue(IsActiveProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<Farm, FarmView, PostalAddress, PostalAddressView> AddressProperty = new EntityReferenceProperty<Farm, FarmView, PostalAddress, PostalAddressView>("Address");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public PostalAddressView Address
        {
            get { return GetValue(AddressProperty); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Farm, FarmView, string> TelProperty = new EntityValueProperty<Farm, FarmView, string>("Tel");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Tel
        {
            get { return GetValue(TelProperty); }
            set { SetValue(TelProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Farm, FarmView, string> MobileProperty = new EntityValueProperty<Farm, FarmView, string>("Mobile");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Mobile
        {
            get { return GetValue(MobileProperty); }
            set { SetValue(MobileProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Farm, FarmView, string> FaxProperty = new EntityValueProperty<Farm, FarmView, string>("Fax");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Fax
        {
            get { return GetValue(FaxProperty); }
            set { SetValue(FaxProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Farm, FarmView, string> EMailProperty = new EntityValueProperty<Farm, FarmView, string>("EMail");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string EMail
        {
            get { return GetValue(EMailProperty); }
            set { SetValue(EMailProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Farm, FarmView, string> WebSiteProperty = new EntityValueProperty<Farm, FarmView, string>("WebSite");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string WebSite
        {
            get { return GetValue(WebSiteProperty); }
            set { SetValue(WebSiteProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Farm, FarmView, string> CommentProperty = new EntityValueProperty<Farm, FarmView, string>("Comment");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Comment
        {
            get { return GetValue(CommentProperty); }
            set { SetValue(CommentProperty, value); }
        }
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<Farm, FarmView, ProductionUnit, ProductionUnitView> ProductionUnitsProperty = new EntityListProperty<Farm, FarmView, ProductionUnit, ProductionUnitView>("ProductionUnits");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ListView<ProductionUnitView> ProductionUnits
        {
            get { return GetValue(ProductionUnitsProperty); }
        }
    }
}
