/*
 * Exposes a Site entity as an editable view whose fields are backed by static property
 * descriptors, with every read and write going through the base class GetValue and SetValue. The
 * static constructor attaches handlers that check the number, the phone fields and the email as
 * each new value is proposed. It also attaches instance handlers that fill defaults for a new site
 * and validate it before saving. Site numbers are checked against the installed licence's country,
 * while phone fields use the country of the site's own address. When an existing site is saved
 * with a changed number, the old number is added to the history list, at most once per day.
 */
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Porc.Core.Thirds.Address;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.Porc.Core.Company.InputSite
{
    /// <summary>
    /// Site view management
    /// </summary>
    public class SiteView : EntityViewBase<Site>
    {
        /// <summary>
        /// Carries the instance-level events (default values and validation) rather than a single
        /// field value.
        /// </summary>
        public static readonly EntityInstanceProperty<Site, SiteView> SiteViewInstance = new EntityInstanceProperty<Site, SiteView>();
        public static readonly EntityValueProperty<Site, SiteView, Guid> IdProperty = new EntityValueProperty<Site, SiteView, Guid>("Id");
        public static readonly EntityValueProperty<Site, SiteView, string> NumberProperty = new EntityValueProperty<Site, SiteView, string>("Number");
        public static readonly EntityValueProperty<Site, SiteView, string> NameProperty = new EntityValueProperty<Site, SiteView, string>("Name");
        public static readonly EntityReferenceProperty<Site, SiteView, PostalAddress, PostalAddressView> AddressProperty = new EntityReferenceProperty<Site, SiteView, PostalAddress, PostalAddressView>("Address");
        public static readonly EntityListPrimitiveProperty<Site, SiteView, ProductionUnitActivity> ActivitiesProperty = new EntityListPrimitiveProperty<Site, SiteView, ProductionUnitActivity>("Activities");
        public static readonly EntityValueProperty<Site, SiteView, string> TelProperty = new EntityValueProperty<Site, SiteView, string>("Tel");
        public static readonly EntityValueProperty<Site, SiteView, string> MobileProperty = new EntityValueProperty<Site, SiteView, string>("Mobile");
        public static readonly EntityValueProperty<Site, SiteView, string> FaxProperty = new EntityValueProperty<Site, SiteView, string>("Fax");
        public static readonly EntityValueProperty<Site, SiteView, string> EMailProperty = new EntityValueProperty<Site, SiteView, string>("EMail");
        public static readonly EntityValueProperty<Site, SiteView, bool?> IsUsedProperty = new EntityValueProperty<Site, SiteView, bool?>("IsUsed");
        /// <summary>
        /// Holds earlier site numbers with the date each one stopped being used, and the Validating
        /// handler appends to it.
        /// </summary>
        public static readonly EntityListProperty<Site, SiteView, HistoSiteNumber, HistoSiteNumberView> HistoNumbersProperty = new EntityListProperty<Site, SiteView, HistoSiteNumber, HistoSiteNumberView>("HistoNumbers");
        public static readonly EntityValueProperty<Site, SiteView, ProductionUnitSpecialization?> SpecializationProperty = new EntityValueProperty<Site, SiteView, ProductionUnitSpecialization?>("Specialization");

        /// <summary>
        /// Runs once for the type, so these handlers are attached once and shared by all SiteView
        /// instances; each handler reaches its own view through e.EntityView.
        /// </summary>
        static SiteView()
        {
            EMailProperty.Changing += EMailProperty_Changing;
            // Tel, Fax and Mobile share one handler, so any change to the phone check applies to
            // all three.
            TelProperty.Changing += Phone_Changing;
            FaxProperty.Changing += Phone_Changing;
            MobileProperty.Changing += Phone_Changing;
            NumberProperty.Changing += NumberProperty_Changing;
            SiteViewInstance.SetDefaultValues += SiteViewInstance_SetDefaultValues;
            SiteViewInstance.Validating += SiteViewInstance_Validating;
            // Define property type for formatting text box value
            POValuePropertyDescriptorHelper.SetInputProperty(NameProperty, POPropertyType.Name);
            POValuePropertyDescriptorHelper.SetInputProperty(NumberProperty, POPropertyType.SiteNumber);
            POValuePropertyDescriptorHelper.SetInputProperty(TelProperty, POPropertyType.Phone);
            POValuePropertyDescriptorHelper.SetInputProperty(MobileProperty, POPropertyType.Phone);
            POValuePropertyDescriptorHelper.SetInputProperty(FaxProperty, POPropertyType.Phone);
            POValuePropertyDescriptorHelper.SetInputProperty(EMailProperty, POPropertyType.Email);
        }
        /// <summary>
        /// Unlike NumberProperty_Changing, this check runs on any number, including an empty one,
        /// and its violations are merged onto the Number property so they appear against that
        /// field.
        /// </summary>
        private static void SiteViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<Site, SiteView> e)
        {
            // Validate Site number.
            Site site = e.EntityView.UpdatingEntity;
            e.EntityView.CheckBusinessResult(POBusinessResultHelper.MergeViolationsOnProperty(() => 
                site.Number, CompanyRule.CheckSiteNumber(site.Number, POCountryHelper.GetCountryCode(ClientContext.Current.InstalledLicence.Country))));
            // If modification apply, update numbers histo
            if (!e.EntityView.IsAdding && e.EntityView.Entity.Number != e.EntityView.UpdatingEntity.Number)
            {
                // However, if an histo number has been added for the day, don't add a new one.
                if (!e.EntityView.HistoNumbers.Any(histo => DateHelper.IsEqualTo(histo.EndUseDate, DateTime.Today, Lanlavik.DateComparisonType.Day)))
                {
                    // Records the number still held by Entity, which is the value before the edit.
                    // For example, if a site goes from A to B and then from B to C on the same
                    // day, the first save stores A with today's date. The second save finds that
                    // entry and adds nothing, so B is not kept.
                    e.EntityView.HistoNumbers.AddEntity(new HistoSiteNumber() { Number = e.EntityView.Entity.Number, EndUseDate = DateTime.Today });
                }                
            }
        }

        /// <summary>
        /// Fills a new site with a fresh Guid, the BOVIN specialization, an address in the
        /// licence's country, and an empty history list, so the Any call in Validating has a list
        /// to search.
        /// </summary>
        private static void SiteViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<Site, SiteView> e)
        {
            e.NewEntity.Id = Guid.NewGuid();
            e.NewEntity.Specialization = ProductionUnitSpecialization.BOVIN;
            // The address starts in the licence country, and the phone checks and PhoneFormatText
            // later read it back from Address.CountryCodeISO.
            e.NewEntity.Address = new PostalAddress() { CountryCodeISO = ClientContext.Current.InstalledLicence.Country.ToUpperInvariant() };     
            e.NewEntity.HistoNumbers = new List<HistoSiteNumber>();
        }

        /// <summary>
        /// Declared as dependent on the address country because the format text comes from that
        /// country code.
        /// </summary>
        [DependOn("Address.CountryCodeISO")]
        public string PhoneFormatText { get { return POValuePropertyDescriptorHelper.GetPhoneFormatText(POCountryHelper.GetCountryCode(this.Address.CountryCodeISO)); } }

        /// <summary>
        /// A null or empty proposed number skips the check, so clearing the number is accepted
        /// while editing.
        /// </summary>
        private static void NumberProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Site, SiteView, string> e)
        {
            // Site number isn't mandatory, just check format if exist
            if (!string.IsNullOrEmpty(e.ProposedValue))
            {
                e.EntityView.CheckBusinessResult(CompanyRule.CheckSiteNumber(e.ProposedValue, POCountryHelper.GetCountryCode(ClientContext.Current.InstalledLicence.Country)));
            }
        }

        /// <summary>
        /// The check uses the country of the address, so changing the country changes which phone
        /// formats pass. Values already entered are not checked again by this handler.
        /// </summary>
        private static void Phone_Changing(object sender, UpdatablePropertyChangingEventArgs<Site, SiteView, string> e)
        {
            e.EntityView.CheckBusinessResult(POBusinessHelper.CheckPhoneFax(e.ProposedValue, POCountryHelper.GetCountryCode(e.EntityView.Address.CountryCodeISO)));
        }

        /// <summary>
        /// Check validity of email
        /// </summary>
        private static void EMailProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<Site, SiteView, string> e)
        {
            // CheckEmail returns its result through the out parameter, with violations at Warning
            // level, and the view then applies that result.
            BusinessResult checkEmailResult;
            BusinessHelper.CheckEmail(e.ProposedValue, out checkEmailResult, BusinessViolationLevel.Warning);
            e.EntityView.CheckBusinessResult(checkEmailResult);
        }

        public Guid Id
        {
            get { return base.GetValue<Guid>(IdProperty); }
            set { base.SetValue<Guid>(IdProperty, value); }
        }

        public string Number
        {
            get { return base.GetValue<string>(NumberProperty); }
            set { base.SetValue<string>(NumberProperty, value); }
        }

        public string Name
        {
            get { return base.GetValue<string>(NameProperty); }
            set { base.SetValue<string>(NameProperty, value); }
        }

        /// <summary>
        /// There is no setter, so address fields are edited through the returned PostalAddressView.
        /// </summary>
        public PostalAddressView Address
        {
            get { return base.GetValue<PostalAddressView>(AddressProperty); }
        }

        public IList<ProductionUnitActivity> Activities
        {
            get { return base.GetValue<IList<ProductionUnitActivity>>(ActivitiesProperty); }
            set { base.SetValue<IList<ProductionUnitActivity>>(ActivitiesProperty, value); }
        }

        public string Tel
        {
            get { return base.GetValue<string>(TelProperty); }
            set { base.SetValue<string>(TelProperty, value); }
        }

        public string Mobile
        {
            get { return base.GetValue<string>(MobileProperty); }
            set { base.SetValue<string>(MobileProperty, value); }
        }

        public string Fax
        {
            get { return base.GetValue<string>(FaxProperty); }
            set { base.SetValue<string>(FaxProperty, value); }
        }

        public string EMail
        {
            get { return base.GetValue<string>(EMailProperty); }
            set { base.SetValue<string>(EMailProperty, value); }
        }

        public bool? IsUsed
        {
            get { return base.GetValue<bool?>(IsUsedProperty); }
            set { base.SetValue<bool?>(IsUsedProperty, value); }
        }

        /// <summary>
        /// Read-only property; entries are added through the list view, as Validating does with
        /// AddEntity.
        /// </summary>
        public ListView<HistoSiteNumberView> HistoNumbers
        {
            get { return base.GetValue<ListView<HistoSiteNumberView>>(HistoNumbersProperty); }
        }

        public ProductionUnitSpecialization? Specialization
        {
            get { return base.GetValue<ProductionUnitSpecialization?>(SpecializationProperty); }
            set { base.SetValue<ProductionUnitSpecialization?>(SpecializationProperty, value); }
        }
    }
}
