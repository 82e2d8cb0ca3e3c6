using System.Runtime.Serialization;
using Lanlavik.Data.Package;

namespace Lanlavik.Data.Backup
{
    /// <summary>
    /// Request to generate a backup: what to put in it and where to keep it.
    /// </summary>
    [DataContract]
    public class GenerateArgs
    {
        /// <summary>Description of the backup to generate (its id is the process id).</summary>
        [DataMember]
        public ContainerRootDescription ContainerRootDescription { get; set; }

        /// <summary>Where the generated backup is kept.</summary>
        [DataMember]
        public BackupLocation LocationToStoreBackup { get; set; }

        /// <summary>Le transfert de la sauvegarde générée vers le poste est lancé.</summary>
        [DataMember]
        public bool TransfertActivity { get; set; }

        /// <summary>La sauvegarde remplace la plus ancienne de l'emplacement.</summary>
        [DataMember]
        public bool ReplaceOldBackup { get; set; }

        /// <summary>Le support de l'emplacement est vérifié avant l'écriture.</summary>
        [DataMember]
        public bool VerifyMedium { get; set; }

        /// <summary>Ce que l'utilisateur fait de la sauvegarde générée.</summary>
        [DataMember]
        public BackupUserDestination UserDestination { get; set; }

        /// <summary>La sauvegarde est faite depuis un poste salarié.</summary>
        [DataMember]
        public bool IsEmployeeMachine { get; set; }
    }
}
