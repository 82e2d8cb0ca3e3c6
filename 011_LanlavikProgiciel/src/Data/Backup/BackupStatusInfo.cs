using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.Data.Process;

namespace Lanlavik.Progiciel.Data.Backup
{
    /// <summary>
    /// Informations sur le status d'un traitement de backup.
    /// </summary>
    [DataContract]
    public class BackupStatusInfo
    {
        #region Proprietes

        /// <summary>
        /// Obtient si le process est mort.
        /// </summary>
        [DataMember]
        public bool IsDead { get; set; }

        /// <summary>
        /// Obtient le status.
        /// </summary>
        [DataMember]
        public WorkStateProcessus Status { get; set; }

        /// <summary>
        /// Obtient le résultat métier.
        /// </summary>
        [DataMember]
        public BusinessResult BR { get; set; }
        #endregion

        #region Constructeurs

        /// <summary>
        /// Cree une nouvelle instance de <see cref="BackupStatusInfo"/>.
        /// </summary>
        /// <param name="isDead">Indique si le process est mort.</param>
        public BackupStatusInfo(bool isDead)
        {
            this.IsDead = isDead;
            // Without a status argument the state is NotExist and no business result is attached.
            this.Status = WorkStateProcessus.NotExist;
            this.BR = null;
        }

        /// <summary>
        /// Cree une nouvelle instance de <see cref="BackupStatusInfo"/>.
        /// </summary>
        /// <param name="isDead">Indique si le process est mort.</param>
        /// <param name="status">Le status.</param>
        /// <param name="br">Le résultat métier.</param>
        public BackupStatusInfo(bool isDead, WorkStateProcessus status, BusinessResult br)
        {
            this.IsDead = isDead;
            this.Status = status;
            this.BR = br;
        }
        #endregion
    }
}
