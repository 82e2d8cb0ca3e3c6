using Lanlavik.ComponentModel;
using Lanlavik.Progiciel.Deployment;

namespace Lanlavik.Progiciel.Windows.Deployment
{
    /// <summary>
    /// Deployment provider of the IP clients (updates, patches and parameter packages), as the start sequence and
    /// the update centre use it; applications derive from it (the Porc client's parameter packages).
    /// </summary>
    public class UIDeploymentProvider : DeploymentProviderBase
    {
        /// <summary>
        /// Description of the provider, as the start sequence takes it.
        /// </summary>
        public static readonly ObjectDescription<UIDeploymentProvider> Description = new ObjectDescription<UIDeploymentProvider>(ObjectScope.Session);
    }
}
