using System;

namespace Lanlavik.Data.Backup
{
    /// <summary>
    /// Suivi côté client d'un processus de sauvegarde ou de restauration.
    /// </summary>
    public class BackupContextMonitor
    {
    }
}
