namespace Lanlavik.Progiciel.Windows.Backup
{
    /// <summary>
    /// Représente la méthode du gestionnaire de générations de sauvegardes.
    /// </summary>
    public enum GenerationStrategy
    {
        /// <summary>
        /// Créée un nouveau backup.
        /// </summary>
        AddNewBackup,

        /// <summary>
        /// Remplace un ancien backup par un nouveau backup.
        /// </summary>
        ReplaceOldestBackup
    } 
}
