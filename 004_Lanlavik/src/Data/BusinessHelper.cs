using System;
using System.Net.Mail;
using Lanlavik.Data.Internal;

namespace Lanlavik.Data
{
    /// <summary>
    /// Common checks of entered values that give their answer as a business result.
    /// </summary>
    public static class BusinessHelper
    {
        /// <summary>
        /// The characters a business code may not hold: the quotes and wildcards of the searches, and the separators
        /// of paths and lists.
        /// </summary>
        public const string BusinessCodeForbiddenChars = "'\"%*?_<>|\\/:;,";

        /// <summary>
        /// Checks that the value is one mail address; a malformed one gives a <see cref="BusinessErrorKinds.Rule.EmailFormat"/> violation of the level given.
        /// </summary>
        public static void CheckEmail(string email, out BusinessResult result, BusinessViolationLevel level = BusinessViolationLevel.Error)
        {
            result = new BusinessResult();
            bool valid;
            try
            {
                var address = new MailAddress(email);
                valid = address.Address == email && address.Host.Contains(".");
            }
            catch (ArgumentException)
            {
                valid = false;
            }
            catch (FormatException)
            {
                valid = false;
            }
            if (!valid)
            {
                result.Add(new BusinessViolation(BusinessErrorKinds.Rule.EmailFormat, level, ResourceTypes.Error, "Errors.FormatEmailIncorrect", email));
            }
        }

        /// <summary>
        /// Checks that the value is a web address (absolute, or a host name without its scheme); an empty value passes.
        /// </summary>
        public static bool CheckUri(string uri)
        {
            return string.IsNullOrEmpty(uri)
                || Uri.IsWellFormedUriString(uri, UriKind.Absolute)
                || (Uri.IsWellFormedUriString("http://" + uri, UriKind.Absolute) && uri.Contains("."));
        }
    }
}
