namespace Lanlavik.Data.Backup
{
    /// <summary>
    /// Processus suivi par un <see cref="BackupContextMonitor"/>.
    /// </summary>
    public enum BackupContextMonitorType
    {
        /// <summary>Génération d'une sauvegarde.</summary>
        Generate = 0,
        /// <summary>Restauration d'une sauvegarde.</summary>
        Restore = 1,
    }
}
