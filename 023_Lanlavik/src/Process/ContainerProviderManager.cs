using System;

namespace Lanlavik.Data.Package
{
    /// <summary>
    /// Gestionnaire des fournisseurs de conteneurs de sauvegarde.
    /// </summary>
    public class ContainerProviderManager
    {
    }
}
