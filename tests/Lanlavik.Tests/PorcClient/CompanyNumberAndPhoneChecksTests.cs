using Lanlavik.Porc.Core;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Resources;
using Xunit;

namespace Lanlavik.Tests.PorcClient
{
    // The checks the farm, site and third inputs (037 Company, Thirds) run on a company number and a phone number
    // as the user types them, for the country of the address.
    public class CompanyNumberAndPhoneChecksTests
    {
        [Theory]
        [InlineData("73282932000074", CountryCode.FR, true)]   // SIRET with a right Luhn key
        [InlineData("73282932000075", CountryCode.FR, false)]  // one digit off
        [InlineData("7328293200007", CountryCode.FR, false)]   // 13 digits
        [InlineData("B12345678", CountryCode.ES, true)]        // not French: only the country's length
        [InlineData("B123456789", CountryCode.ES, false)]
        public void CompanyNumberIsCheckedForTheCountryOfTheAddress(string number, CountryCode country, bool valid)
        {
            var result = POBusinessHelper.CheckLocationIdentCompany(number, country);

            Assert.Equal(valid, !result.HasViolations(BusinessErrorKindsCore.CompanyNumberInvalid));
        }

        [Theory]
        [InlineData("02 99 12 34 56", CountryCode.FR, true)]
        [InlineData("+33 2 99 12 34 56", CountryCode.FR, true)]
        [InlineData("2 99 12 34 56", CountryCode.FR, false)]
        [InlineData("+49 (30) 1234-567", CountryCode.DE, true)]
        [InlineData("030 12a34", CountryCode.DE, false)]
        public void PhoneIsCheckedForTheCountryOfTheAddress(string phone, CountryCode country, bool valid)
        {
            var result = POBusinessHelper.CheckPhoneFax(phone, country);

            Assert.Equal(valid, !result.HasViolations(BusinessErrorKindsCore.PhoneFaxInvalid));
        }
    }
}
