namespace Lanlavik.Data.Backup
{
    /// <summary>
    /// Suivi de l'avancement d'un processus de sauvegarde ou de restauration.
    /// </summary>
    public interface IBackupProcessMonitor
    {
    }
}
