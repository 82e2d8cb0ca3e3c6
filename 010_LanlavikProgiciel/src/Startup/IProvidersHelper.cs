using Lanlavik.ComponentModel;

namespace Lanlavik.Progiciel.Startup
{
    /// <summary>
    /// Descriptions of the startup providers shared by the startup manager and the login forms.
    /// </summary>
    public static class IProvidersHelper
    {
        /// <summary>
        /// Description of the domains provider (bound by <see cref="StartupManager"/>, possibly through its tracing decorator).
        /// </summary>
        public static readonly RefObjectDescription<IDomainsProvider> IDomainsProviderDescription = new RefObjectDescription<IDomainsProvider>();
    }
}
