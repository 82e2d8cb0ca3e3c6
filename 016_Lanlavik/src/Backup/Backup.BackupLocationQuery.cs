namespace Lanlavik.Backup
{
    using Lanlavik.Data.Backup;

    /// <summary>
    /// Class pour les query PackageFile.
    /// </summary>
    public class BackupLocationQuery
    {
        /// <summary>
        /// Recherche recursive.
        /// </summary>
        public bool RecursiveSearch { get; set; }

        /// <summary>
        /// Lecteur a traiter.
        /// </summary>
        public BackupLocation Location { get; set; }

        /// <summary>
        /// Nom que doit satisfaire la recherche.
        /// </summary>
        public string MatchFileName { get; set; }
    }
}
