using Lanlavik.Data;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Progiciel.Data.Domain;
using System.Windows;
using Lanlavik.Windows.Data;

namespace Lanlavik.Progiciel.Windows.Startup.UI.Authentication
{
    /// <summary>
    /// Informations pour la demande d'envoi de nouveau mot de passe
    /// </summary>
    public class PasswordRetrieveInfo
    {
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
        /// Adresse email de l'utilisateur
        /// </summary>
        public string UserMail
        {
            get;
            set; 
        }

        /// <summary>
        /// Identifiant du domaine
        /// </summary>
        public int DomainId
        {
            // Filled from the Id of the module's default domain when the default values are set,
            // and sent to the provider with the login and the e-mail address.
            get;
            set;
        }
    }
}
