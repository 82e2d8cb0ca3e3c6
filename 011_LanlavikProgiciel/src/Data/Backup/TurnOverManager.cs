using System;
using System.Linq;
using Lanlavik.Data.Backup;
using Lanlavik.Data.Package;

namespace Lanlavik.Progiciel.Data.Backup
{
    /// <summary>
    /// Rotation des sauvegardes d'un dossier : au-delà du nombre gardé, la plus ancienne est à remplacer.
    /// </summary>
    public class TurnOverManager
    {
        private readonly int _turnOver;

        /// <summary>
        /// Rotation sur turnOver sauvegardes au plus.
        /// </summary>
        public TurnOverManager(int turnOver)
        {
            _turnOver = turnOver;
        }

        /// <summary>
        /// Filtre des sauvegardes comptées (celles du domaine par exemple).
        /// </summary>
        public PackageFilter PackageFilter { get; set; }

        /// <summary>
        /// La sauvegarde la plus ancienne de l'emplacement quand le nombre gardé est atteint, null sinon.
        /// </summary>
        public PackageFileInfo GetBackupToUpdate(BackupLocation location)
        {
            PackageFileInfoCollection backups = new WorkSpaceManager().ResearchBackupsFrom(location, PackageFilter);
            if (_turnOver <= 0 || backups.Count < _turnOver)
            {
                return null;
            }
            return backups.OrderBy(backup => backup.ContainerRootDescription.GeneratedDate ?? DateTime.MinValue).First();
        }
    }
}
