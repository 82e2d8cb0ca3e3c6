namespace Lanlavik.Porc.Core.Common.Imports
{
    using Lanlavik.Data;
    using Lanlavik.Porc.Core.Breeding;
    using Lanlavik.Resources;
    using System.Globalization;

    /// <summary>
    /// Import rule service
    /// </summary>
    public static class ImportRule
    {
        /// <summary>
        /// Normalize Sitenumer. Uppercase, no more chars and authorized char
        /// </summary>
        /// <param name="siteNumber">value to normalize</param>
        /// <param name="country">country of site</param>
        /// <returns>
        /// value normalized or null if it contains unauthorized chars
        /// </returns>
        public static string NormalizeSiteNumber(string siteNumber, CountryCode country)
        {
            // French site numbers have their own length and character set, and are upper-cased.
            // Other countries keep the case of the input for the length check, but the character
            // check below still compares an upper-cased copy.
            if (country == CountryCode.France)
            {
                // A null result here means the value was blank or too long. Either way, the caller
                // gets null, the same as for a bad character.
                siteNumber = Normalize(siteNumber, Constants.FrenchSiteNumberMaxLength, true);
                if (siteNumber != null)
                {
                    if (!CheckAuthorizedChars(siteNumber, Constants.FrenchSiteNumberAuthorizedFilterChar).IsSuccess)
                    {
                        siteNumber = null;
                    }
                }
            }
            else
            {
                siteNumber = Normalize(siteNumber, Constants.ExportSiteNumberMaxLength, false);
                if (siteNumber != null)
                {
                    if (!CheckAuthorizedChars(siteNumber, Constants.ExportSiteNumberAuthorizedFilterChar).IsSuccess)
                    {
                        siteNumber = null;
                    }
                }
            }

            return siteNumber;
        }

        /// <summary>
        /// Normalize CenterAINumber. Uppercase, no more chars and authorized char
        /// </summary>
        /// <param name="centerAINumber">value to normalize</param>
        /// <returns>
        /// value normalized or null if it contains unauthorized chars
        /// </returns>
        public static string NormalizeCenterAINumber(string centerAINumber)
        {
            // This uses the default code character set, whatever the country.
            centerAINumber = Normalize(centerAINumber, Constants.CenterAINumberMaxLength, true);
            if (centerAINumber != null)
            {
                if (!CheckAuthorizedChars(centerAINumber, Constants.CodeAuthorizedFilterCharDefault).IsSuccess)
                {
                    centerAINumber = null;
                }
            }

            return centerAINumber;
        }

        /// <summary>
        /// Normalize AdditionalNo. Uppercase, no more chars and authorized char
        /// </summary>
        /// <param name="additionalNo">value to normalize</param>
        /// <param name="identificationKind">kind of identification</param>
        /// <returns>
        /// value normalized or null if it contains unauthorized chars
        /// </returns>
        public static string NormalizeAdditionalNo(string additionalNo, IdentificationKind identificationKind)
        {
            int maxLength;
            switch (identificationKind)
            {
                case IdentificationKind.French:
                    maxLength = Constants.FrenchAdditionalNoLength;
                    break;

                case IdentificationKind.Free:
                    maxLength = Constants.FreeAdditionalNoMaxLength;
                    break;

                default:
                    maxLength = 0;
                    break;
            }

            additionalNo = Normalize(additionalNo, maxLength, true);
            if (additionalNo != null)
            {
                if (!CheckAuthorizedChars(additionalNo, Constants.AdditionalNoAuthorizedFilterChar).IsSuccess)
                {
                    additionalNo = null;
                }
            }

            return additionalNo;
        }

        /// <summary>
        /// Normalize RegisterNo. Uppercase, no more chars and authorized char
        /// </summary>
        /// <param name="registerNo">value to normalize</param>
        /// <returns>
        /// value normalized or null if it contains unauthorized chars
        /// </returns>
        public static string NormalizeRegisterNo(string registerNo)
        {
            registerNo = Normalize(registerNo, Constants.RegisterNoMaxLength, true);
            if (registerNo != null)
            {
                if (!CheckAuthorizedChars(registerNo, Constants.RegisterNoAuthorizedFilterChar).IsSuccess)
                {
                    registerNo = null;
                }
            }

            return registerNo;
        }

        /// <summary>
        /// Normalize Code. Uppercase, no more chars and authorized char
        /// </summary>
        /// <param name="code">value to normalize</param>
        /// <param name="country">country of site</param>
        /// <returns>
        /// value normalized or null if it contains unauthorized chars
        /// </returns>
        public static string NormalizeCode(string code, CountryCode country)
        {
            code = Normalize(code, Constants.CodeMaxLength, true);
            if (code != null)
            {
                string authorizedChars = string.Empty;

                // The character set depends on the country, and countries other than France and
                // Spain use the default set.
                switch (country)
                {
                    case CountryCode.France:
                        authorizedChars = Constants.CodeAuthorizedFilterCharFR;
                        break;

                    case CountryCode.Spain:
                        authorizedChars = Constants.CodeAuthorizedFilterCharES;
                        break;

                    default:
                        authorizedChars = Constants.CodeAuthorizedFilterCharDefault;
                        break;
                }

                if (!CheckAuthorizedChars(code, authorizedChars).IsSuccess)
                {
                    code = null;
                }
            }

            return code;
        }

        /// <summary>
        /// Check if all chars of "value" are in "authorizedChars"
        /// </summary>
        /// <param name="value">value to check</param>
        /// <param name="authorizedChars">list of chars authorized</param>
        /// <returns>
        /// business result with error if there is unauthorized chars
        /// </returns>
        private static BusinessResult CheckAuthorizedChars(string value, string authorizedChars)
        {
            BusinessResult res = new BusinessResult();

            // The value is upper-cased with the current culture before the check, so the
            // authorized lists only need upper-case characters. Lower-case input passes even when
            // the returned value is not upper-cased.
            string valueUpper = value.ToUpper(CultureInfo.CurrentCulture);
            for (int i = 0; i < valueUpper.Length; i++)
            {
                char charValue = valueUpper[i];

                // The first bad character is enough. Only one error is added and the scan stops.
                if (authorizedChars.IndexOf(charValue) < 0)
                {
                    res.AddError(BusinessErrorKindsCore.InvalidFormat, "Core.Breeding.Errors.InvalidCharacter");
                    break;
                }
            }

            return res;
        }

        /// <summary>
        /// Normalize the specified value
        /// </summary>
        /// <param name="value">value to normalize</param>
        /// <param name="maxLength">value of maxLenght to truncate</param>
        /// <param name="toUpper">determines if value need to be upper cased</param>
        /// <returns>
        /// value normalized or null if value was/is null
        /// </returns>
        public static string Normalize(string value, int maxLength, bool toUpper)
        {
            // Blank or over-long values become null instead of being cut to maxLength. A value
            // exactly maxLength long is kept.
            if (string.IsNullOrWhiteSpace(value) || value.Length > maxLength)
            {
                value = null;
            }

            if (value != null && toUpper)
            {
                // Upper-casing uses the current culture, so the result can differ between machines
                // set to different cultures.
                value = value.ToUpper(CultureInfo.CurrentCulture);
            }

            return value;
        }
    }
}
