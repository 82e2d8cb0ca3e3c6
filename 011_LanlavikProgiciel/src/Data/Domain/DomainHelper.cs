using System.Diagnostics.CodeAnalysis;
using System.Globalization;

namespace Lanlavik.Progiciel.Data.Domain
{
    public static class DomainHelper
    {
        /// <summary>
        /// Builds the full login.
        /// </summary>
        /// <param name="user">The user.</param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Login")]
        public static string BuildFullLogin(User user)
        {
            // A null or empty domain name leaves the login bare; otherwise the domain is put in
            // front.
            if (user.Domain != null && !string.IsNullOrEmpty(user.Domain.Name))
                return BuildFullLogin(user.Domain.Name, user.Login);
            else
                return user.Login;
        }

        /// <summary>
        /// Builds the full login.
        /// </summary>
        /// <param name="domainName">Name of the domain.</param>
        /// <param name="userLogin">The user login.</param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Login")]
        public static string BuildFullLogin(string domainName, string userLogin)
        {
            // For example, domain "acme" and login "bob" give "acme.bob"; the invariant culture
            // keeps the format independent of the machine locale.
            return string.Format(CultureInfo.InvariantCulture, @"{0}.{1}",
                domainName, userLogin);
        }
    }
}
