using System.Runtime.Serialization;
using Lanlavik.Progiciel.Data.Licence;

namespace Lanlavik.Progiciel.Data.Domain
{
    /// <summary>
    /// Everything needed to create a domain: licence, admin user, database, and a creation mode
    /// that only this assembly sets.
    /// </summary>
    [DataContract]
    public class DomainInitializationInfo
    {
        /// <summary>
        /// Gets or sets the licence info.
        /// </summary>
        /// <value>The licence info.</value>
        [DataMember]
        public PurchasedLicence LicenceInfo { get; set; }

        /// <summary>
        /// Gets or sets the domain admin.
        /// </summary>
        /// <value>The domain admin.</value>
        [DataMember]
        public User DomainAdmin { get; set; }

        /// <summary>
        ///Gets or sets the location of the database
        /// </summary>
        [DataMember]
        public DatabaseInitializationInfo DataBaseInitializationInfo { get; set; }

        /// <summary>
        /// Gets or sets the domain creation mode.
        /// </summary>
        /// <value>The domain creation mode.</value>
        [DataMember]
        public DomainCreationResponse DomainCreationMode { get; internal set; }
    }
}
