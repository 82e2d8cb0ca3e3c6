namespace Lanlavik.Progiciel.Startup
{
    /// <summary>
    /// Interface for factories of domain providers.
    /// </summary>
    public interface IDomainsProviderFactory
    {
        /// <summary>
        /// Creates an instance of <see cref="IDomainsProvider"/>.
        /// </summary>
        /// <returns>
        /// An instance of <see cref="IDomainsProvider"/>.
        /// </returns>
        IDomainsProvider CreateInstance();
    }
}
