using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.Security;
using Lanlavik.Data;
using Lanlavik.Security;

namespace Lanlavik.Progiciel.Data.Domain
{
    /// <summary>
    /// Informations permettant l'authentification (Domaine, Login, UserPass).
    /// 
    /// Les mots de passes peuvent être crypté(s) ou pas (cf EncryptPassword).
    /// </summary>
    [DataContract]
    [KnownType(typeof(ClientAuthenticationInfo))]
    public class AuthenticationInfo
    {
        /// <summary>
        /// Active ou non le cryptage des passes.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2211:NonConstantFieldsShouldNotBeVisible")]
        public static bool EncryptPassword;

        /// <summary>
        /// Constructeur.
        /// </summary>
        public AuthenticationInfo()
        {
            // -1 marks that no domain has been chosen yet.
            DomainId = -1;
        } //AuthenticationInfo

        /// <summary>
        /// Identifiant du domaine.
        /// </summary>
        [DataMember]
        public int DomainId { get; set; }

        /// <summary>
        /// Libellé du domaine.
        /// </summary>
        [DataMember]
        public string DomainName { get; set; }

        /// <summary>
        /// Identifiant de l'utilisateur.
        /// </summary>
        [DataMember]
        public string UserLogin { get; set; }

        /// <summary>
        /// One field backs both UserPass and EncryptedUserPass, so both serialize the same value.
        /// </summary>
        private string _encryptedUserPass;

        /// <summary>
        /// Mot de passe de l'utilisateur.
        /// </summary>
        [DataMember]
        public string UserPass
        {
            get
            {
                return _encryptedUserPass;
            }

            set
            {
                // Null becomes an empty SecureString, so ClientPassword is never null after a set.
                ClientPassword = SecureStringHelper.ConvertToSecureString(value ?? string.Empty);
                // The static flag is read at each set; changing it later does not re-encrypt
                // values already stored.
                if (EncryptPassword)
                {
                    _encryptedUserPass = PasswordHelper.CryptPassword(value ?? string.Empty);
                }
                else
                {
                    _encryptedUserPass = value;
                }
            }
        }

        /// <summary>
        /// Mot de passe de l'utilisateur en SecureString.
        /// </summary>
        public SecureString ClientPassword { get; set; }

        /// <summary>
        /// Mot de passe crypté de l'utilisateur.
        /// </summary>
        [DataMember]
        internal string EncryptedUserPass
        {
            get
            {
                return _encryptedUserPass;
            }

            // Writes the stored value directly, with no encryption and no ClientPassword update.
            set
            {
                _encryptedUserPass = value;
            }
        }
    } //AuthenticationInfo
}
