using System;
using System.Runtime.Serialization;
using Lanlavik.Data;
using Lanlavik.Progiciel.Data.Backup;
using Lanlavik.Security;
using System.Security;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Progiciel.Data.Domain
{
    /// <summary>
    /// Represente un utilisateur
    /// </summary>
    [DataContract]
    public class User
    {
        /// <summary>
        /// Active ou non le cryptage des passes.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible")]
        public static bool EncryptPassword;

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public User() {}

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="userId">Identifiant de l'utilisateur</param>
        /// <param name="userLogin">Identifiant de l'utilisateur</param>
        public User(Guid userId, string userLogin)
        {
            Id = userId;
            Login = userLogin;
        }

        /// <summary>
        /// Domaine ou est définit l'utilisateur
        /// </summary>
        [DataMember]
        public DomainDescription Domain { get; set; }
        /// <summary>
        /// Identifiant de l'utilisateur
        /// </summary>
        [DataMember, Key]
        public Guid Id { get; set; }
        /// <summary>
        /// Login de l'utilisateur
        /// </summary>
        [DataMember]
        public string Login { get; set; }

        private string _password;

        /// <summary>
        /// Mot de passe de l'utilisateur
        /// </summary>
        [DataMember]
        public string Password
        {
            get { return _password; }
            set
            {
                // Unlike AuthenticationInfo, a null password here leaves ClientPassword null.
                if (value != null)
                {
                    ClientPassword = SecureStringHelper.ConvertToSecureString(value);
                }
                else
                {
                    ClientPassword = null;
                }
                // With encryption on, null is encrypted as an empty string, so the getter then
                // never returns null.
                if (EncryptPassword)
                {
                    _password = PasswordHelper.CryptPassword(value ?? string.Empty);
                }
                else
                {
                    _password = value;
                }
            }
        }

        /// <summary>
        /// Mot de passe de l'utilisateur en SecureString.
        /// </summary>
        public SecureString ClientPassword { get; set; }

        /// <summary>
        /// Prenom de l'utilisateur
        /// </summary>
        [DataMember]
        public string FirstName { get; set; }
        /// <summary>
        /// Nom de l'utilisateur
        /// </summary>
        [DataMember]
        public string LastName { get; set; }
        /// <summary>
        /// Email d el'utilisateur
        /// </summary>
        [DataMember]
        public string Email { get; set; }
        /// <summary>
        /// Indique si l'utilisateur est Root ou pas
        /// </summary>
        [DataMember]
        public bool IsRoot { get; set; }
        /// <summary>
        /// Identifiant du client lié à l'utilisateur.
        /// </summary>
        [DataMember]
        public string ClientId { get; set; }

        /// <summary>
        /// Renvoie une chaîne représentant l'objet courant.
        /// </summary>
        /// <returns>
        /// Valeur <see cref="T:System.String"/> qui représente l'objet courant.
        /// </returns>
        public override string ToString()
        {
            // A user without a domain shows DomainId=-1, the same marker as an unset
            // AuthenticationInfo.
            return @"UserInfo: DomainId=" + (Domain == null ? -1 : Domain.Id) + @" UserId=" + Id + @" UserLogin=" + Login;
        } //ToString
    }
}
