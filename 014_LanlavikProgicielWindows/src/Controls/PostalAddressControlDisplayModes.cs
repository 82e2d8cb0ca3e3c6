#pragma warning disable 1591
namespace Lanlavik.Progiciel.Windows.Controls
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Combined members are bit unions: PostalCodeCityCountry is 0x03 = Country | PostalCodeCity.
    /// </summary>
    [Flags]
    public enum PostalAddressControlDisplayModes
    {
        /// <summary>
        /// Specifies no fields.
        /// </summary>
        [Browsable(false)]
        None = 0x00,

        /// <summary>
        /// Specifies the country display.
        /// </summary>
        Country = 0x01,

        /// <summary>
        /// Specifies the postal code city display.
        /// </summary>
        PostalCodeCity = 0x02,

        /// <summary>
        /// Specifies the postal code city and country display.
        /// </summary>
        PostalCodeCityCountry = 0x03,

        /// <summary>
        /// Specifies the first address line display.
        /// </summary>
        [Browsable(false)]
        AddressLine = 0x04,

        /// <summary>
        /// Specifies the address complement display.
        /// </summary>
        [Browsable(false)]
        AddressComplement = 0x08,

        /// <summary>
        /// Specifies the other display.
        /// </summary>
        [Browsable(false)]
        Other = 0x10,

        /// <summary>
        /// Specifies the all exept country
        /// </summary>
        AllExceptCountry = AddressLine + AddressComplement + PostalCodeCity + Other,

        /// <summary>
        /// Specifies the all.
        /// </summary>
        All = Country + AddressLine + AddressComplement + PostalCodeCity + Other,
    }
}
#pragma warning restore 1591
