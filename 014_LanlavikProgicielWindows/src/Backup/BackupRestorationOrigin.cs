namespace Lanlavik.Progiciel.Windows.Backup
{
    /// <summary>
    /// Type d’appel optionnel de la méthode <see cref="BackupManager.RestoreSelectedBackup(BackupRestorationOrigin)"/>.
    /// </summary>
    public enum BackupRestorationOrigin
    {
        /// <summary>
        /// La restauration est en train d’être exécutée pour une sauvegarde sélectionnée depuis l’historique.
        /// </summary>
        History,

        /// <summary>
        /// La restauration est en train d’être exécutée pour une sauvegarde sélectionnée par la recherche.
        /// </summary>
        Search
    } 
}
