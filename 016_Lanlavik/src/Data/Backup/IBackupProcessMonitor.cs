using Lanlavik.ComponentModel;
using Lanlavik.Data.Process;

namespace Lanlavik.Data.Backup
{
    /// <summary>
    /// Moniteur d'un processus de sauvegarde : il suit l'état du processus serveur jusqu'à son terme.
    /// </summary>
    public interface IBackupProcessMonitor : IProcessMonitor<ProcessStatus, BackupContextMonitor>
    {
    }
}
