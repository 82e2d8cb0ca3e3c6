using System;
using System.Runtime.Serialization;
using Lanlavik.Data.Package;

namespace Lanlavik.Data.Backup
{
    /// <summary>
    /// Request to restore a backup.
    /// </summary>
    [DataContract]
    public class RestoreArgs
    {
        /// <summary>Initializes a request restoring into the current domain.</summary>
        public RestoreArgs()
            : this(false)
        {
        }

        /// <summary>Initializes a request, into a new domain or not.</summary>
        public RestoreArgs(bool restoreNewDomain)
        {
            RestoreNewDomain = restoreNewDomain;
            ContextConnection = new ContextConnection();
        }

        /// <summary>The backup to restore.</summary>
        [DataMember]
        public PackageFileInfo BackupFileInfo { get; set; }

        /// <summary>Identifier of the restore process.</summary>
        [DataMember]
        public Guid? IdProcess { get; set; }

        /// <summary>Server folder the client uploaded the backup to (none when it is read where it is).</summary>
        [DataMember]
        public BackupLocation UploadBackupLocation { get; set; }

        /// <summary>Connexion (instance et base) dans laquelle restaurer.</summary>
        [DataMember]
        public ContextConnection ContextConnection { get; set; }

        /// <summary>La restauration crée un nouveau domaine (sa base n'existe pas encore).</summary>
        [DataMember]
        public bool RestoreNewDomain { get; set; }

        /// <summary>Le fichier est sur le serveur : la restauration peut être lancée.</summary>
        [DataMember]
        public bool TransfertActivity { get; set; }

        /// <summary>Libellé du jeu de données de la base restaurée (null : celui de la sauvegarde).</summary>
        [DataMember]
        public string NewDataSetLabel { get; set; }
    }
}
