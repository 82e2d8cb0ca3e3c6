using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Progiciel.Startup
{
    /// <summary>
    /// Interface for the providers of <see cref="ByCodeAuthenticationInfo"/> objects.
    /// ByCodeAuthenticationInfo objects are used to by-pass the visual login form for applications with <see cref="ApplicationDescription.ByCodeApplicationName"/> set.
    /// </summary>
    public interface IByCodeAuthenticationInfoProvider
    {
        /// <summary>
        /// Gets the authentication information.
        /// </summary>
        /// <returns>
        /// The authentication information.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
        ByCodeAuthenticationInfo GetAuthenticationInfo();
    }
}
