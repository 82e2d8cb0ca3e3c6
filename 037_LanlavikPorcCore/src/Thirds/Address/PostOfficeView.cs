using System.CodeDom.Compiler;
using Lanlavik.Progiciel.Data.PostalAddress;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Thirds.Address
{
    public class PostOfficeView : EntityViewBase<PostOffice>
    {
        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityInstanceProperty<PostOffice, PostOfficeView> PostOfficeViewInstance = new EntityInstanceProperty<PostOffice, PostOfficeView>();

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PostOffice, PostOfficeView, string> PostOfficeCityIdProperty = new EntityValueProperty<PostOffice, PostOfficeView, string>("PostOfficeCityId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PostOffice, PostOfficeView, string> PostOfficePostalCodeCityIdProperty = new EntityValueProperty<PostOffice, PostOfficeView, string>("PostOfficePostalCodeCityId");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PostOffice, PostOfficeView, string> PostOfficeNumberProperty = new EntityValueProperty<PostOffice, PostOfficeView, string>("PostOfficeNumber");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PostOffice, PostOfficeView, string> PostOfficePostalCodeProperty = new EntityValueProperty<PostOffice, PostOfficeView, string>("PostOfficePostalCode");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PostOffice, PostOfficeView, string> PostOfficeCityCodeProperty = new EntityValueProperty<PostOffice, PostOfficeView, string>("PostOfficeCityCode");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PostOffice, PostOfficeView, string> PostOfficeCityProperty = new EntityValueProperty<PostOffice, PostOfficeView, string>("PostOfficeCity");

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public static readonly EntityValueProperty<PostOffice, PostOfficeView, string> PostOfficeCedexProperty = new EntityValueProperty<PostOffice, PostOfficeView, string>("PostOfficeCedex");

        public PostOfficeView()
        {
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string PostOfficeCityId
        {
            get { return GetValue<string>(PostOfficeCityIdProperty); }
            set { SetValue<string>(PostOfficeCityIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string PostOfficePostalCodeCityId
        {
            get { return GetValue<string>(PostOfficePostalCodeCityIdProperty); }
            set { SetValue<string>(PostOfficePostalCodeCityIdProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string PostOfficeNumber
        {
            get { return GetValue<string>(PostOfficeNumberProperty); }
            set { SetValue<string>(PostOfficeNumberProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string PostOfficePostalCode
        {
            get { return GetValue<string>(PostOfficePostalCodeProperty); }
            set { SetValue<string>(PostOfficePostalCodeProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string PostOfficeCityCode
        {
            get { return GetValue<string>(PostOfficeCityCodeProperty); }
            set { SetValue<string>(PostOfficeCityCodeProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string PostOfficeCity
        {
            get { return GetValue<string>(PostOfficeCityProperty); }
            set { SetValue<string>(PostOfficeCityProperty, value); }
        }

        [GeneratedCode("Lanlavik.Build.Core.CodeGeneration.EntityViewCodeDomGenerator", "9.8.12.0")]
        public string PostOfficeCedex
        {
            get { return GetValue<string>(PostOfficeCedexProperty); }
            set { SetValue<string>(PostOfficeCedexProperty, value); }
        }
    }
}
