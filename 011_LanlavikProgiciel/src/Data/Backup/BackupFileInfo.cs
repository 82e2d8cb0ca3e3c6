using System.Runtime.Serialization;
using Lanlavik.Data.Backup;
using Lanlavik.Data.Package;

namespace Lanlavik.Progiciel.Data.Backup
{
    /// <summary>
    /// Fichier de sauvegarde du progiciel, tel que l'historique des sauvegardes le garde.
    /// </summary>
    [DataContract]
    public class BackupFileInfo : PackageFileInfo
    {
        /// <summary>
        /// Crée un fichier de sauvegarde vide.
        /// </summary>
        public BackupFileInfo()
        {
        }

        /// <summary>
        /// Crée le fichier de sauvegarde de la description, à son emplacement, sans nom de fichier.
        /// </summary>
        public BackupFileInfo(ContainerRootDescription containerRootDescription, BackupLocation location)
            : base(containerRootDescription, location)
        {
        }

        /// <summary>
        /// Crée le fichier de sauvegarde de la description, à son emplacement.
        /// </summary>
        public BackupFileInfo(ContainerRootDescription containerRootDescription, BackupLocation location, string fileName)
            : base(containerRootDescription, location, fileName)
        {
        }

        /// <summary>La description de la sauvegarde (null si ce n'est pas une sauvegarde du progiciel).</summary>
        public BackupDescription BackupDescription
        {
            get { return ContainerRootDescription as BackupDescription; }
        }

        /// <summary>Avertissements du filtre de recherche sur cette sauvegarde (vide : aucun).</summary>
        [DataMember]
        public string FilterResult { get; set; }
    }
}
