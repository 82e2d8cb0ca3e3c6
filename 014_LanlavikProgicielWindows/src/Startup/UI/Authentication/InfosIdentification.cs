using Lanlavik.Data;
using System.Windows;

namespace Lanlavik.Progiciel.Windows.Startup.UI.Authentication
{
    /// <summary>
    /// Informations d'identification
    /// </summary>
    public class InfosIdentification
    {
        /// <summary>
        /// Client
        /// </summary>
        public string ClientId
        {
            get;
            set;
        }

        /// <summary>
        /// Clé d'entité contenant le domaine
        /// </summary>
        EntityKey _domainEntityKey;

        /// <summary>
        /// Clé d'entité contenant le domaine
        /// </summary>
        [Lanlavik.Data.Key]
        public EntityKey DomainEntityKey
        {
            get 
            {
                // The key is created lazily on first read, so the getter never returns null unless
                // null is assigned through the setter.
                if (_domainEntityKey == null)
                {
                    _domainEntityKey = new EntityKey(typeof(UIDomainLocation));
                }
                return _domainEntityKey;
            }

            set 
            {
                _domainEntityKey = value; 
            }
        }

        /// <summary>
        /// Login de l'utilisateur
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Login")]
        public string UserLogin
        {
            get;
            set;
        }

        /// <summary>
        /// Mot de passe de l'utilisateur
        /// </summary>
        public string UserPassword
        {
            get;
            set;
        }

        /// <summary>
        /// Valeur booléenne montrant si l'on doit enregistrer le login de l'utilisateur
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Login")]
        public bool KeepUserLogin
        {
            // Set when the login should be kept for the next start-up.
            get;
            set;
        }
    }
}
