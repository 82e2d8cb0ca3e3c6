using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Lanlavik.Data.Backup
{
    /// <summary>
    /// Liste d'emplacements de sauvegarde.
    /// </summary>
    public class BackupLocationCollection : Collection<BackupLocation>
    {
        /// <summary>Liste vide.</summary>
        public BackupLocationCollection()
        {
        }

        /// <summary>Liste des emplacements donnés (aucun : liste vide).</summary>
        public BackupLocationCollection(IEnumerable<BackupLocation> locations)
            : base(locations == null ? new List<BackupLocation>() : new List<BackupLocation>(locations))
        {
        }
    }
}
