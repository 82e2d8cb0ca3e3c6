using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Progiciel.Startup.ByCodeInputProviders
{
    /// <summary>
    /// Interface for the providers of <see cref="ByCodeInitializationInfo"/> objects.
    /// ByCodeInitializationInfo objects are used to by-pass the visual login form for applications with <see cref="ApplicationDescription.ByCodeApplicationName"/> set.
    /// </summary>
    public interface IByCodeInitializationInfoProvider
    {
        /// <summary>
        /// Gets the initialization information.
        /// </summary>
        /// <returns>
        /// The initialization information.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
        ByCodeInitializationInfo GetInitializationInfo();
    }
}
