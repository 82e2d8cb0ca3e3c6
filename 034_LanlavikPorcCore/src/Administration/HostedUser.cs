using System;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using Lanlavik.Porc.Core.Administration;

namespace Lanlavik.Porc.Core.Administration
{
    /// <summary>
    /// Utilisateur hébergé
    /// </summary>
    [DataContract]
    public class HostedUser
    {
        /// <summary>
        /// Identifiant de l'utilisateur hébergé
        /// </summary>
        [DataMember]
        [Lanlavik.Data.Key]
        public System.Guid Id { get; set; }

        /// <summary>
        /// Adresse e-mail de l'utilisateur hébergé
        /// </summary>
        [DataMember]
        public string Email { get; set; }

        /// <summary>
        /// Nom  de l'utilisateur hébergé
        /// </summary>
        [DataMember]
        public string LastName { get; set; }

        /// <summary>
        /// Prénom  de l'utilisateur hébergé
        /// </summary>
        [DataMember]
        public string FirstName { get; set; }

        /// <summary>
        /// Annuaire utilisateur dans le SI lié
        /// </summary>
        [DataMember]
        public Guid UserDirectoryId { get; set; }

        /// <summary>
        /// Identifiant utilisateur
        /// </summary>
        [DataMember]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Login", Justification = "Acceptable")]
        public string Login { get; set; }

        /// <summary>
        /// Nouveau mot de passe de l'utilisateur hébergé
        /// </summary>
        [DataMember]
        public string NewPassword { get; set; }

        #region Intégration stricte tortalia / selnelio

        /// <summary>
        /// Type d'utilisateur hébergé
        /// </summary>
        [DataMember]
        public HostedUserType HostedUserType { get; set; }

        /// <summary>
        /// Id du profil intégrés dans le SI partenaire si HostedUserType == Integrated
        /// </summary>
        [DataMember]
        public Guid? IntegratedProfileId { get; set; }

        #endregion
    }
}
