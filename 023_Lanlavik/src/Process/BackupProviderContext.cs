using System;

namespace Lanlavik.Data.Backup
{
    /// <summary>
    /// Contexte transmis aux fournisseurs de sauvegarde pendant un processus.
    /// </summary>
    public class BackupProviderContext
    {
    }
}
