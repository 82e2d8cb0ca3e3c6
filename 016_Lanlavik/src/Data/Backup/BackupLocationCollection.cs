using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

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

        /// <summary>Les emplacements du type donné.</summary>
        public BackupLocationCollection GetLocations(BackupLocationKind kind)
        {
            return new BackupLocationCollection(this.Where(location => location.LocationKind == kind));
        }

        /// <summary>Les emplacements web du type web donné.</summary>
        public BackupLocationCollection GetLocationsForWebLocation(WebLocationType webLocationType)
        {
            return new BackupLocationCollection(this.Where(location =>
            {
                var web = location.LocationDescription as BackupLocationDescriptionWeb;
                return location.LocationKind == BackupLocationKind.Web && web != null && web.WebLocationType == webLocationType;
            }));
        }
    }
}
