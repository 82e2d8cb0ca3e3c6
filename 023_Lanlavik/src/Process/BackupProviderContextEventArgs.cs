using System;

namespace Lanlavik.Data.Backup
{
    /// <summary>
    /// Données des évènements de suivi levés par le contexte des fournisseurs de sauvegarde.
    /// </summary>
    public class BackupProviderContextEventArgs
    {
    }
}
