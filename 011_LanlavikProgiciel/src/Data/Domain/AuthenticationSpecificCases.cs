using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.Security.Cryptography.X509Certificates;
using Lanlavik.Security;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Progiciel.Data.Domain
{
    /// <summary>
    /// Class containing additional information on user authentication
    /// </summary>
    [Serializable]
    [DataContract]
    public class AuthenticationSpecificCases
    {
        /// <summary>
        /// Return mono domain "hit"
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        public Collection<UserLocation> UniqueUsersList { get; set; }

        /// <summary>
        /// Return a domainUserState
        /// </summary>
        [DataMember]
        public DomainUsersState DomainUsersState { get; set; }


        /// <summary>
        /// Gets or sets if server is monodomain
        /// </summary>
        [DataMember]
        public bool IsMonoDomain { get; set; }
    }
}
