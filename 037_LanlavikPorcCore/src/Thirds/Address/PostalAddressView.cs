using System;
using System.Security;
using Lanlavik.Progiciel.Data.Licence;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Progiciel.Data.PostalAddress;

namespace Lanlavik.Porc.Core.Thirds.Address
{
    public class PostalAddressView : EntityViewBase<PostalAddress>
    {
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<PostalAddress, PostalAddressView> PostalAddressViewInstance = new EntityInstanceProperty<PostalAddress, PostalAddressView>();

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        static PostalAddressView()
        {
            PostalAddressViewInstance.SetDefaultValues += new System.EventHandler<EntityInstancePropertySetDefaultValuesEventArgs<PostalAddress, PostalAddressView>>(PostalAddressViewInstance_SetDefaultValues);

            PostalAddressViewInstance.Initialized += new System.EventHandler<EntityInstancePropertyInitializedEventArgs<PostalAddress, PostalAddressView>>(PostalAddressViewInstance_Initialized);

                        PostalCodeProperty.MaxLength = 9;

            RegionLevel2NameProperty.MaxLength = 25;

            AddressProperty.MaxLength = 75;

            AddressComplementProperty.MaxLength = 75;
            
            PostOfficeView.PostOfficePostalCodeProperty.MaxLength = 9;

            PostOfficeView.PostOfficeCityProperty.MaxLength = 55;

            PostOfficeView.PostOfficeCedexProperty.MaxLength = 15;
        }

        private static void PostalAddressViewInstance_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<PostalAddress, PostalAddressView> e)
        {
            LocationDataProvider locationData = e.EntityView.Module.InstanceFor<LocationDataProvider>(LocationDataProvider.Description);

            if (e.EntityView.CityId == null && !string.IsNullOrEmpty(e.EntityView.CityName))
            {
                e.EntityView.Entity.CityId = locationData.GetCustomCityId(e.EntityView.CityName, string.Empty);
            }

            if (e.EntityView.PostalCodeCityId == null && !string.IsNullOrEmpty(e.EntityView.PostalCode))
            {
                e.EntityView.Entity.PostalCodeCityId = locationData.GetCustomCityId(string.Empty,e.EntityView.PostalCode);
            }

            if (e.EntityView.PostOffice.PostOfficeCityId == null && !string.IsNullOrEmpty(e.EntityView.PostOffice.PostOfficeCity))
            {
                e.EntityView.Entity.PostOffice.PostOfficeCityId = locationData.GetCustomCityId(e.EntityView.PostOffice.PostOfficeCity, string.Empty);
            }

            if (e.EntityView.PostOffice.PostOfficePostalCodeCityId == null && !string.IsNullOrEmpty(e.EntityView.PostOffice.PostOfficePostalCode))
            {
                e.EntityView.Entity.PostOffice.PostOfficePostalCodeCityId = locationData.GetCustomCityId(string.Empty, e.EntityView.PostOffice.PostOfficePostalCode);
            }

            if (e.EntityView.RegionLevel2Code == null && !string.IsNullOrEmpty(e.EntityView.RegionLevel2Name))
            {
                e.EntityView.Entity.RegionLevel2Code = locationData.GetCustomRegionLevel2Code(e.EntityView.RegionLevel2Name);
            }
        }

        private static void PostalAddressViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<PostalAddress, PostalAddressView> e)
        {
            e.NewEntity.Id = Guid.NewGuid();
            e.NewEntity.CountryCodeISO = ClientContext.Current.InstalledLicence.Country;
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PostalAddress, PostalAddressView, System.Guid> IdProperty = new EntityValueProperty<PostalAddress, PostalAddressView, System.Guid>("Id");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PostalAddress, PostalAddressView, string> CountryCodeISOProperty = new EntityValueProperty<PostalAddress, PostalAddressView, string>("CountryCodeISO");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PostalAddress, PostalAddressView, string> AddressProperty = new EntityValueProperty<PostalAddress, PostalAddressView, string>("Address");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PostalAddress, PostalAddressView, string> AddressComplementProperty = new EntityValueProperty<PostalAddress, PostalAddressView, string>("AddressComplement");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PostalAddress, PostalAddressView, string> CityNameProperty = new EntityValueProperty<PostalAddress, PostalAddressView, string>("CityName");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PostalAddress, PostalAddressView, string> CityIdProperty = new EntityValueProperty<PostalAddress, PostalAddressView, string>("CityId");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PostalAddress, PostalAddressView, string> PostalCodeProperty = new EntityValueProperty<PostalAddress, PostalAddressView, string>("PostalCode");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PostalAddress, PostalAddressView, string> PostalCodeCityIdProperty = new EntityValueProperty<PostalAddress, PostalAddressView, string>("PostalCodeCityId");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PostalAddress, PostalAddressView, string> RegionLevel2NameProperty = new EntityValueProperty<PostalAddress, PostalAddressView, string>("RegionLevel2Name");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PostalAddress, PostalAddressView, string> RegionLevel2CodeProperty = new EntityValueProperty<PostalAddress, PostalAddressView, string>("RegionLevel2Code");

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityReferenceProperty<PostalAddress, PostalAddressView, Lanlavik.Progiciel.Data.PostalAddress.PostOffice, PostOfficeView> PostOfficeProperty = new EntityReferenceProperty<PostalAddress, PostalAddressView, Lanlavik.Progiciel.Data.PostalAddress.PostOffice, PostOfficeView>("PostOffice"); 

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public System.Guid Id
        {
            get { return GetValue<System.Guid>(IdProperty); }
            set { SetValue<System.Guid>(IdProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string CountryCodeISO
        {
            get { return GetValue<string>(CountryCodeISOProperty); }
            set { SetValue<string>(CountryCodeISOProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string Address
        {
            get { return GetValue<string>(AddressProperty); }
            set { SetValue<string>(AddressProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string AddressComplement
        {
            get { return GetValue<string>(AddressComplementProperty); }
            set { SetValue<string>(AddressComplementProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string CityName
        {
            get { return GetValue<string>(CityNameProperty); }
            set { SetValue<string>(CityNameProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string CityId
        {
            get { return GetValue<string>(CityIdProperty); }
            set { SetValue<string>(CityIdProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string PostalCode
        {
            get { return GetValue<string>(PostalCodeProperty); }
            set { SetValue<string>(PostalCodeProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string PostalCodeCityId
        {
            get { return GetValue<string>(PostalCodeCityIdProperty); }
            set { SetValue<string>(PostalCodeCityIdProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string RegionLevel2Name
        {
            get { return GetValue<string>(RegionLevel2NameProperty); }
            set { SetValue<string>(RegionLevel2NameProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string RegionLevel2Code
        {
            get { return GetValue<string>(RegionLevel2CodeProperty); }
            set { SetValue<string>(RegionLevel2CodeProperty, value); }
        }

        [System.CodeDom.Compiler.GeneratedCodeAttribute("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public PostOfficeView PostOffice
        {
            get { return GetValue<PostOfficeView>(PostOfficeProperty); }
        }
    }
}
