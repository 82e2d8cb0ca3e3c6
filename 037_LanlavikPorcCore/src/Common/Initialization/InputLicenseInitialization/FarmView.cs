// All specific code must be write inside this file, code outside the generated code tags

using System;
using System.CodeDom.Compiler;
using System.Windows;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Windows.Data;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Porc.Core.Thirds.Address;

namespace Lanlavik.Porc.Core.Common.Initialization.InputLicenseInitialization
{
    public class FarmView : EntityViewBase<Farm> 
    {
        #region Generated code
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<Farm, FarmView> FarmViewInstance = new EntityInstanceProperty<Farm, FarmView>();
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Farm, FarmView, Guid> IdProperty = new EntityValueProperty<Farm, FarmView, Guid>("Id");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Farm, FarmView, Guid> FarmGroupIdProperty = new EntityValueProperty<Farm, FarmView, Guid>("FarmGroupId");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Farm, FarmView, string> CompanyNumberProperty = new EntityValueProperty<Farm, FarmView, string>("CompanyNumber");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Farm, FarmView, string> PersonInChargeProperty = new EntityValueProperty<Farm, FarmView, string>("PersonInCharge");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Farm, FarmView, string> NameProperty = new EntityValueProperty<Farm, FarmView, string>("Name");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Farm, FarmView, string> MemberNumberProperty = new EntityValueProperty<Farm, FarmView, string>("MemberNumber");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Farm, FarmView, FarmActivity?> ActivityProperty = new EntityValueProperty<Farm, FarmView, FarmActivity?>("Activity");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Farm, FarmView, bool?> IsActiveProperty = new EntityValueProperty<Farm, FarmView, bool?>("IsActive");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<Farm, FarmView, PostalAddress, PostalAddressView> AddressProperty = new EntityReferenceProperty<Farm, FarmView, PostalAddress, PostalAddressView>("Address");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Farm, FarmView, string> TelProperty = new EntityValueProperty<Farm, FarmView, string>("Tel");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Farm, FarmView, string> MobileProperty = new EntityValueProperty<Farm, FarmView, string>("Mobile");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Farm, FarmView, string> FaxProperty = new EntityValueProperty<Farm, FarmView, string>("Fax");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Farm, FarmView, string> EMailProperty = new EntityValueProperty<Farm, FarmView, string>("EMail");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Farm, FarmView, string> WebSiteProperty = new EntityValueProperty<Farm, FarmView, string>("WebSite");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<Farm, FarmView, string> CommentProperty = new EntityValueProperty<Farm, FarmView, string>("Comment");
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListProperty<Farm, FarmView, ProductionUnit, ProductionUnitView> ProductionUnitsProperty = new EntityListProperty<Farm, FarmView, ProductionUnit, ProductionUnitView>("ProductionUnits");
        #endregion Generated code

        static FarmView()
        {
            #region Validation
            FarmViewInstance.Validating += new EventHandler<EntityInstancePropertyValidatingEventArgs<Farm, FarmView>>(FarmViewInstance_Validating);
            EMailProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<Farm, FarmView, string>>(EMailProperty_Changing);
            WebSiteProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<Farm, FarmView, string>>(WebSiteProperty_Changing);
            TelProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<Farm, FarmView, string>>(Phone_Changing);
            FaxProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<Farm, FarmView, string>>(Phone_Changing);
            MobileProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<Farm, FarmView, string>>(Phone_Changing);
            CompanyNumberProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<Farm, FarmView, string>>(CompanyNumberProperty_Changing);
            #endregion Validation

            #region Input type
            NameProperty.SetInputProperty(POPropertyType.Name);
            PersonInChargeProperty.SetInputProperty(POPropertyType.Name);
            CompanyNumberProperty.SetInputProperty(POPropertyType.CompanyNumber);
            TelProperty.SetInputProperty(POPropertyType.Phone);
            MobileProperty.SetInputProperty(POPropertyType.Phone);
            FaxProperty.SetInputProperty(POPropertyType.Phone);
            EMailProperty.SetInputProperty(POPropertyType.Email);
            WebSiteProperty.SetInputProperty(POPropertyType.WebSite);
            #endregion Input type
            MemberNumberProperty.MaxLength = 10;
        }

        private static void EMailProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Farm, FarmView, string> e)
        {
            BusinessResult businessResult;
            BusinessHelper.CheckEmail(e.ProposedValue, out businessResult);
            e.EntityView.CheckBusinessResult(businessResult);
        }

        private static void WebSiteProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Farm, FarmView, string> e)
        {
            if (!BusinessHelper.CheckUri(e.ProposedValue))
            {
                e.EntityView.CheckBusinessError(BusinessErrorKinds.Rule.UrlFormat, ResourceTypes.Error, "Errors.FormatUrlIncorrect");
            }
        }

        private static void Phone_Changing(object sender, UpdatablePropertyChangingEventArgs<Farm, FarmView, string> e)
        {
            e.EntityView.CheckBusinessResult(POBusinessHelper.CheckPhoneFax(e.ProposedValue, POCountryHelper.GetCountryCode(e.EntityView.Address.CountryCodeISO)));
        }

        private static void CompanyNumberProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Farm, FarmView, string> e)
        {
            e.EntityView.CheckBusinessResult(POBusinessHelper.CheckLocationIdentCompany(e.ProposedValue, POCountryHelper.GetCountryCode(e.EntityView.Address.CountryCodeISO)));
        }

        #region Validation
        private static void FarmViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<Farm, FarmView> e)
        {
            e.EntityView.CheckBusinessResult(InitializationRule.CheckFarm(e.EntityView.UpdatingEntity));
        }
        #endregion Validation

        /// <summary>
        /// Return a string for the format of a phone.
        /// </summary>
        [DependOn("Address.CountryCodeISO")]
        public string PhoneFormatText
        {
            get
            {
                return POValuePropertyDescriptorHelper.GetPhoneFormatText(POCountryHelper.GetCountryCode(Address.CountryCodeISO));
            }
        }

        #region Generated code
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid Id
        {
            get { return GetValue<Guid>(IdProperty); }
            set { SetValue<Guid>(IdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public Guid FarmGroupId
        {
            get { return GetValue<Guid>(FarmGroupIdProperty); }
            set { SetValue<Guid>(FarmGroupIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string CompanyNumber
        {
            get { return GetValue<string>(CompanyNumberProperty); }
            set { SetValue<string>(CompanyNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string PersonInCharge
        {
            get { return GetValue<string>(PersonInChargeProperty); }
            set { SetValue<string>(PersonInChargeProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Name
        {
            get { return GetValue<string>(NameProperty); }
            set { SetValue<string>(NameProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string MemberNumber
        {
            get { return GetValue<string>(MemberNumberProperty); }
            set { SetValue<string>(MemberNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public FarmActivity? Activity
        {
            get { return GetValue<FarmActivity?>(ActivityProperty); }
            set { SetValue<FarmActivity?>(ActivityProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public bool? IsActive
        {
            get { return GetValue<bool?>(IsActiveProperty); }
            set { SetValue<bool?>(IsActiveProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public PostalAddressView Address
        {
            get { return GetValue<PostalAddressView>(AddressProperty); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Tel
        {
            get { return GetValue<string>(TelProperty); }
            set { SetValue<string>(TelProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Mobile
        {
            get { return GetValue<string>(MobileProperty); }
            set { SetValue<string>(MobileProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Fax
        {
            get { return GetValue<string>(FaxProperty); }
            set { SetValue<string>(FaxProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string EMail
        {
            get { return GetValue<string>(EMailProperty); }
            set { SetValue<string>(EMailProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string WebSite
        {
            get { return GetValue<string>(WebSiteProperty); }
            set { SetValue<string>(WebSiteProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Comment
        {
            get { return GetValue<string>(CommentProperty); }
            set { SetValue<string>(CommentProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ListView<ProductionUnitView> ProductionUnits
        {
            get { return GetValue<ListView<ProductionUnitView>>(ProductionUnitsProperty); }
        }
        #endregion Generated code
    }
}
