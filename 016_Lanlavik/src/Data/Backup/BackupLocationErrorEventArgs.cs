using System;
using Lanlavik.Data.Package;

namespace Lanlavik.Data.Backup
{
    /// <summary>
    /// Données de l'évènement levé quand un emplacement de sauvegarde est en erreur.
    /// </summary>
    public class BackupLocationErrorEventArgs : EventArgs
    {
        /// <summary>Initialise les données avec la sauvegarde et l'erreur.</summary>
        public BackupLocationErrorEventArgs(PackageFileInfo packageFileInfo, Exception error)
        {
            PackageFileInfo = packageFileInfo;
            Error = error;
            BR = new BusinessResult();
        }

        /// <summary>Résultat du stockage, que les abonnés complètent.</summary>
        public BusinessResult BR { get; private set; }

        /// <summary>Sauvegarde qui n'a pu être stockée.</summary>
        public PackageFileInfo PackageFileInfo { get; private set; }

        /// <summary>Erreur survenue.</summary>
        public Exception Error { get; private set; }
    }
}
