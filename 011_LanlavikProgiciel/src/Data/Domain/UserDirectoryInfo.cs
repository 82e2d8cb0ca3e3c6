using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Progiciel.Data.Domain
{
    /// <summary>
    /// Flags that describe what the user directory supports.
    /// </summary>
    public class UserDirectoryInfo
    {
        /// <summary>
        /// Gets or sets a value indicating whether this instance can change password.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance can change password; otherwise, <c>false</c>.
        /// </value>
        public bool CanChangePassword { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [are domains supported].
        /// </summary>
        /// <value><c>true</c> if [are domains supported]; otherwise, <c>false</c>.</value>
        public bool AreDomainsSupported { get; set; }

        /// <summary>
        /// Gets or sets a value indicating wether unique user exists
        /// </summary>
        public bool HasUniqueUser { get; set; }

        /// <summary>
        /// Is authentication request managed by embedded security mechanism
        /// </summary>
        public bool UseEmbeddedSecurity { get; set; }
    }
}
