using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using Lanlavik.Porc.Core.Administration;

namespace Lanlavik.Porc.Core.Administration
{
    /// <summary>
    /// Utilisateur
    /// </summary>
    [DataContract]
    public class POUser
    {
        /// <summary>
        /// Data contract for a user exchanged with clients. Only the profile list is initialised
        /// here, so the strings and the nullable farm group id start as null.
        /// </summary>
        public POUser()
        {
            // Filled here so code built with this constructor gets an empty list. A data contract
            // serializer does not run constructors, so after deserialisation the list is null
            // unless the message carries it.
            this.UserProfiles = new List<POUserProfile>();
        }
        /// <summary>
        /// Identifiant de l'utilisateur
        /// </summary>
        [DataMember]
        [Lanlavik.Data.Key]
        public Guid Id { get; set; }

        /// <summary>
        /// Identifiant du groupe de ferme
        /// </summary>
        [DataMember]
        public Guid? FarmGroupId { get; set; }

        /// <summary>
        /// Utilisateur admininistrateur
        /// </summary>
        [DataMember]
        public bool IsAdmin { get; set; }

        /// <summary>
        /// Email de l'utilisateur
        /// </summary>
        [DataMember]
        public string Email { get; set; }

        /// <summary>
        /// Nom  de l'utilisateur
        /// </summary>
        [DataMember]
        public string LastName { get; set; }

        /// <summary>
        /// Prénom  de l'utilisateur
        /// </summary>
        [DataMember]
        public string FirstName { get; set; }

        /// <summary>
        /// Annuaire utilisateur de l'utilisateur
        /// </summary>
        [DataMember]
        public Guid UserDirectoryId { get; set; }

        /// <summary>
        /// Identifiant de l'utilisateur
        /// </summary>
        [DataMember]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Login", Justification="Acceptable")]
        public string Login { get; set; }

        /// <summary>
        /// Nouveau mot de passe de l'utilisateur
        /// </summary>
        [DataMember]
        public string NewPassword { get; set; }

        /// <summary>
        /// Partenaire de consultation?
        /// </summary>
        [DataMember]
        public bool IsRoot { get; set; }

        /// <summary>
        /// Les profils de l'utilisateur
        /// </summary>
        [DataMember]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<POUserProfile> UserProfiles { get; set; }


    }
}
