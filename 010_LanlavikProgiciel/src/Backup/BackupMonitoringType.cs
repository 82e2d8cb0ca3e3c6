namespace Lanlavik.Progiciel.Backup
{
    /// <summary>
    /// Suivi d'une action de sauvegarde ou de restauration.
    /// </summary>
    public enum BackupMonitoringType
    {
        /// <summary>Non précisé (le contrôleur prend alors <see cref="Log"/>).</summary>
        None = 0,
        /// <summary>L'avancement est écrit dans la trace.</summary>
        Log = 1,
    }
}
