namespace Lanlavik.Porc.Core.Common.Initialization.InputLicenseInitialization
{
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Common;
    using Lanlavik.Porc.Core.Company;
    using Lanlavik.Porc.Core.Thirds;
    using Lanlavik.Porc.Core.Thirds.Address;
    using Lanlavik.Progiciel.Data.Licence;
    using Lanlavik.Progiciel.ServiceModel;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.PropertyDescription;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;

    public class ProductionUnitView : EntityViewBase<ProductionUnit>
    {
        #region Static Properties
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<ProductionUnit, ProductionUnitView> ProductionUnitViewInstance = new EntityInstanceProperty<ProductionUnit, ProductionUnitView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ProductionUnit, ProductionUnitView, global::System.Guid> IdProperty = new EntityValueProperty<ProductionUnit, ProductionUnitView, global::System.Guid>("Id");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ProductionUnit, ProductionUnitView, global::System.Guid> SiteIdProperty = new EntityValueProperty<ProductionUnit, ProductionUnitView, global::System.Guid>("SiteId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ProductionUnit, ProductionUnitView, global::System.Guid> FarmIdProperty = new EntityValueProperty<ProductionUnit, ProductionUnitView, global::System.Guid>("FarmId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ProductionUnit, ProductionUnitView, string> NameProperty = new EntityValueProperty<ProductionUnit, ProductionUnitView, string>("Name");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ProductionUnit, ProductionUnitView, string> SiteNumberProperty = new EntityValueProperty<ProductionUnit, ProductionUnitView, string>("SiteNumber");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ProductionUnit, ProductionUnitView, string> CompanyNumberProperty = new EntityValueProperty<ProductionUnit, ProductionUnitView, string>("CompanyNumber");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ProductionUnit, ProductionUnitView, string> LivestockNumberProperty = new EntityValueProperty<ProductionUnit, ProductionUnitView, string>("LivestockNumber");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityListPrimitiveProperty<ProductionUnit, ProductionUnitView, ProductionUnitActivity> ActivitiesProperty = new EntityListPrimitiveProperty<ProductionUnit, ProductionUnitView, ProductionUnitActivity>("Activities");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ProductionUnit, ProductionUnitView, ProductionUnitType> ProductionUnitTypeProperty = new EntityValueProperty<ProductionUnit, ProductionUnitView, ProductionUnitType>("ProductionUnitType");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<ProductionUnit, ProductionUnitView, PostalAddress, PostalAddressView> AddressProperty = new EntityReferenceProperty<ProductionUnit, ProductionUnitView, PostalAddress, PostalAddressView>("Address");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ProductionUnit, ProductionUnitView, string> TelProperty = new EntityValueProperty<ProductionUnit, ProductionUnitView, string>("Tel");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ProductionUnit, ProductionUnitView, string> MobileProperty = new EntityValueProperty<ProductionUnit, ProductionUnitView, string>("Mobile");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ProductionUnit, ProductionUnitView, string> FaxProperty = new EntityValueProperty<ProductionUnit, ProductionUnitView, string>("Fax");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ProductionUnit, ProductionUnitView, string> EMailProperty = new EntityValueProperty<ProductionUnit, ProductionUnitView, string>("EMail");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ProductionUnit, ProductionUnitView, global::System.Nullable<bool>> IsMainProperty = new EntityValueProperty<ProductionUnit, ProductionUnitView, global::System.Nullable<bool>>("IsMain");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ProductionUnit, ProductionUnitView, global::System.Nullable<bool>> IsActiveProperty = new EntityValueProperty<ProductionUnit, ProductionUnitView, global::System.Nullable<bool>>("IsActive");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ProductionUnit, ProductionUnitView, global::System.Nullable<ProductionUnitSpecialization>> SpecializationProperty = new EntityValueProperty<ProductionUnit, ProductionUnitView, global::System.Nullable<ProductionUnitSpecialization>>("Specialization");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ProductionUnit, ProductionUnitView, global::System.Nullable<global::System.DateTime>> ObservationDateMaxProperty = new EntityValueProperty<ProductionUnit, ProductionUnitView, global::System.Nullable<global::System.DateTime>>("ObservationDateMax");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<ProductionUnit, ProductionUnitView, global::System.Nullable<global::System.DateTime>> LastWeaningDateProperty = new EntityValueProperty<ProductionUnit, ProductionUnitView, global::System.Nullable<global::System.DateTime>>("LastWeaningDate");
        #endregion Static Properties

        #region Static Constructor
        static ProductionUnitView()
        {
            ProductionUnitViewInstance.Validating += ProductionUnitViewInstance_Validating;

            EMailProperty.Changing += EMailProperty_Changing;
            TelProperty.Changing += Phone_Changing;
            FaxProperty.Changing += Phone_Changing;
            MobileProperty.Changing += Phone_Changing;
            CompanyNumberProperty.Changing += CompanyNumberProperty_Changing;
            SiteNumberProperty.Changing += SiteNumberProperty_Changing;
            SiteNumberProperty.Changed += SiteNumberProperty_Changed;

            POValuePropertyDescriptorHelper.SetInputProperty(NameProperty, POPropertyType.Name);
            POValuePropertyDescriptorHelper.SetInputProperty(CompanyNumberProperty, POPropertyType.CompanyNumber);
            POValuePropertyDescriptorHelper.SetInputProperty(SiteNumberProperty, POPropertyType.SiteNumber);
            POValuePropertyDescriptorHelper.SetInputProperty(TelProperty, POPropertyType.Phone);
            POValuePropertyDescriptorHelper.SetInputProperty(MobileProperty, POPropertyType.Phone);
            POValuePropertyDescriptorHelper.SetInputProperty(FaxProperty, POPropertyType.Phone);
            POValuePropertyDescriptorHelper.SetInputProperty(EMailProperty, POPropertyType.Email);
            POValuePropertyDescriptorHelper.SetInputProperty(LivestockNumberProperty, POPropertyType.LivestockNumber);
        }

        private static void SiteNumberProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<ProductionUnit, ProductionUnitView, string> e)
        {
            e.EntityView.CheckBusinessResult(CompanyRule.CheckSiteNumber(e.ProposedValue, POCountryHelper.GetCountryCode(ClientContext.Current.InstalledLicence.Country)).MergeViolationsOnProperty(() => e.EntityView.SiteNumber));
        }

        private static void SiteNumberProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<ProductionUnit, ProductionUnitView, string> e)
        {
            BusinessResult<Site> siteResult = e.EntityView.Module.InstanceFor<SiteDataProvider>(SiteDataProvider.Description).LoadSite(e.CurrentValue);
            if (siteResult.IsSuccess)
            {
                Site site = siteResult.Value;
                if (site == null)
                {
                    e.EntityView.SiteId = Guid.NewGuid();
                }
                else
                {
                    e.EntityView.SiteId = site.Id;

                    if (ProductionUnitRule.CanCopySiteData(e.EntityView.UpdatingEntity))
                    {
                        e.EntityView.SetValues(ProductionUnitRule.CopySiteData(e.EntityView.UpdatingEntity, site), true);
                    }
                }
            }

            e.EntityView.CheckBusinessResult(siteResult);
        }

        private static void EMailProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<ProductionUnit, ProductionUnitView, string> e)
        {
            BusinessResult result;
            BusinessHelper.CheckEmail(e.ProposedValue, out result);
            e.EntityView.CheckBusinessResult(result);
        }

        private static void Phone_Changing(object sender, UpdatablePropertyChangingEventArgs<ProductionUnit, ProductionUnitView, string> e)
        {
            e.EntityView.CheckBusinessResult(POBusinessHelper.CheckPhoneFax(e.ProposedValue, POCountryHelper.GetCountryCode(e.EntityView.Address.CountryCodeISO)));
        }

        private static void CompanyNumberProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<ProductionUnit, ProductionUnitView, string> e)
        {
            e.EntityView.CheckBusinessResult(POBusinessHelper.CheckLocationIdentCompany(e.ProposedValue, POCountryHelper.GetCountryCode(e.EntityView.Address.CountryCodeISO)));
        }

        private static void ProductionUnitViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<ProductionUnit, ProductionUnitView> e)
        {
            e.EntityView.CheckBusinessResult(InitializationRule.CheckProductionUnit(e.EntityView.UpdatingEntity, ClientContext.Current.InstalledLicence.Country));
        }
        #endregion Static Constructor

        #region Properties
        [DependOn("Address.CountryCodeISO")]
        public string PhoneFormatText
        {
            get
            {
                return POValuePropertyDescriptorHelper.GetPhoneFormatText(POCountryHelper.GetCountryCode(this.Address.CountryCodeISO));
            }
        }
        #endregion Properties

        #region Generated Properties
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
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

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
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

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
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

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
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

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string SiteNumber
        {
            get
            {
                return this.GetValue<string>(SiteNumberProperty);
            }
            set
            {
                this.SetValue<string>(SiteNumberProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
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

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string LivestockNumber
        {
            get
            {
                return this.GetValue<string>(LivestockNumberProperty);
            }
            set
            {
                this.SetValue<string>(LivestockNumberProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public IList<ProductionUnitActivity> Activities
        {
            get
            {
                return this.GetValue<IList<ProductionUnitActivity>>(ActivitiesProperty);
            }
            set
            {
                this.SetValue<IList<ProductionUnitActivity>>(ActivitiesProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public ProductionUnitType ProductionUnitType
        {
            get
            {
                return this.GetValue<ProductionUnitType>(ProductionUnitTypeProperty);
            }
            set
            {
                this.SetValue<ProductionUnitType>(ProductionUnitTypeProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public PostalAddressView Address
        {
            get
            {
                return this.GetValue<PostalAddressView>(AddressProperty);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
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

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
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

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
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

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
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

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<bool> IsMain
        {
            get
            {
                return this.GetValue<global::System.Nullable<bool>>(IsMainProperty);
            }
            set
            {
                this.SetValue<global::System.Nullable<bool>>(IsMainProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<bool> IsActive
        {
            get
            {
                return this.GetValue<global::System.Nullable<bool>>(IsActiveProperty);
            }
            set
            {
                this.SetValue<global::System.Nullable<bool>>(IsActiveProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public global::System.Nullable<ProductionUnitSpecialization> Specialization
        {
            get
            {
                return this.GetValue<global::System.Nullable<ProductionUnitSpecialization>>(SpecializationProperty);
            }
            set
            {
                this.SetValue<global::System.Nullable<ProductionUnitSpecialization>>(SpecializationProperty, value);
            }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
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

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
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
        #endregion Generated Properties

    }
}
