using System;

namespace Lanlavik.Data.Package
{
    /// <summary>
    /// Description du conteneur racine d'une sauvegarde.
    /// </summary>
    public class ContainerRootDescription
    {
    }
}
