using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Lanlavik.Data.Package;
using Lanlavik.Progiciel.Data.Domain;

namespace Lanlavik.Progiciel.Data.Backup
{
    /// <summary>
    /// Exception propre au package.
    /// </summary>
    [Serializable]
    public class BackupException : PackageException
    {
        #region Serialization du type

        /// <summary>
        /// <see cref="ISerializable.GetObjectData"/>
        /// </summary>
        /// <param name="info"><see cref="ISerializable.GetObjectData"/></param>
        /// <param name="context"><see cref="ISerializable.GetObjectData"/></param>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // No extra state is serialized: SoftWareInformation is not written and is null after
            // deserialization.
            base.GetObjectData(info, context);
        }
        #endregion

        #region Proprietes

        /// <summary>
        /// Application pour lequel l'erreur est remontée.
        /// </summary>
        public Lanlavik.Progiciel.Data.Domain.DomainFilter SoftWareInformation { get; set; }
        #endregion

        #region Constructeur

        /// <summary>
        /// Cree une nouvelle instance de <see cref="BackupException"/>.
        /// </summary>
        /// <param name="info">Donnée de sérialisation.</param>
        /// <param name="context">The StreamingContext that contains contextual information about the source or destination.</param>
        protected BackupException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            // The filter is not restored from serialized data.
            this.SoftWareInformation = null;
        }

        /// <summary>
        /// Cree une nouvelle instance de <see cref="BackupException"/>.
        /// </summary>
        /// <param name="message">Message</param>
        /// <param name="innerException">Exception interne.</param>
        public BackupException(string message, Exception innerException)
            : this(null, message, innerException)
        {
        }

        /// <summary>
        /// Cree une nouvelle instance de <see cref="BackupException"/>.
        /// </summary>
        /// <param name="message">Message</param>
        public BackupException(string message)
            : this(null, message)
        {
        }

        /// <summary>
        /// Cree une nouvelle instance de <see cref="BackupException"/>.
        /// </summary>
        public BackupException()
        {
            // No message and no filter; the base default message applies.
            this.SoftWareInformation = null;
        }

        /// <summary>
        /// Cree une nouvelle instance de <see cref="BackupException"/>.
        /// </summary>
        /// <param name="softWareInformation">Information sur l'application.</param>
        /// <param name="message">Message</param>
        /// <param name="innerException">Exception interne.</param>
        public BackupException(Lanlavik.Progiciel.Data.Domain.DomainFilter softWareInformation, string message, Exception innerException)
            : base(message, innerException)
        {
            // The filter may be null, as with the message-only constructors that chain here.
            this.SoftWareInformation = softWareInformation;
        }

        /// <summary>
        /// Cree une nouvelle instance de <see cref="BackupException"/>.
        /// </summary>
        /// <param name="softWareInformation">Information sur l'application.</param>
        /// <param name="message">Message</param>
        public BackupException(Lanlavik.Progiciel.Data.Domain.DomainFilter softWareInformation, string message)
            : base(message)
        {
            this.SoftWareInformation = softWareInformation;
        }

        /// <summary>
        /// Cree une nouvelle instance de <see cref="BackupException"/>.
        /// </summary>
        /// <param name="softWareInformation">Information sur l'application.</param>
        public BackupException(Lanlavik.Progiciel.Data.Domain.DomainFilter softWareInformation)
        {
            this.SoftWareInformation = softWareInformation;
        }
        #endregion
    }
}
