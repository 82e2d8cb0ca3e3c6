namespace Lanlavik.Resources
{
    /// <summary>
    /// Country codes (ISO 3166-1 alpha-2) for the country-dependent date rules of DateHelper.
    /// </summary>
    public enum CountryCode
    {
        /// <summary>
        /// France.
        /// </summary>
        FR
    }
}
