using Lanlavik.Data;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Progiciel.Data.Domain;

namespace Lanlavik.Progiciel.Windows.Startup.UI.Authentication
{
    /// <summary>
    /// Paramètres associés au module de changement de mot de passe
    /// </summary>
    public class ChangePasswordParams
    {
        /// <summary>
        /// Utilisateur courant
        /// </summary>
        public User CurrentUser
        {
            // Read without a null check when the change-password module sets its default values,
            // so it must be set whenever these parameters are passed.
            get;
            set;
        }

        /// <summary>
        /// Valeur booléenne qui définit si l'utilisateur courant peut changer son login
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Login")]
        public bool IsUserLoginEditable
        {
            // Copied into the module view when the default values are set; changing it later has
            // no effect on an open form.
            get;
            set;
        }
    }
}
