using System.Windows;
using Lanlavik.Windows;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.Progiciel.Windows.Startup;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Progiciel.Windows.Startup.UI.Authentication
{
    /// <summary>
    /// Demande d'envoi de nouveau mot de passe à un utilisateur par email
    /// </summary>
    public partial class SendNewPasswordForm : UIFormBase
    {
        /// <summary>
        /// Initialisation du module de la fiche de demande d'envoi d'un nouveau mot de passe
        /// </summary>
        void InitializeModule(DomainDescription domain, string userLogin)
        {
            // The module keeps the domain and login and uses them when the entity's default values
            // are set, so both must be known when the form is built.
            Module = new SendNewPasswordModule(domain, userLogin);
        }

        # region SendNewPasswordForm Members

        /// <summary>
        /// Module à la source des interactions utilisateur
        /// </summary>
        public new SendNewPasswordModule Module
        {
            get
            {
                // Direct cast: any other module type assigned to InternalModule makes this getter
                // throw InvalidCastException.
                return (SendNewPasswordModule)InternalModule;
            }
            set
            {
                InternalModule = value;
            }
        }
        #endregion

        /// <summary>
        /// Instancie une nouvelle fiche de demande d'envoi d'un nouveau mot de passe par email
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Login")]
        public SendNewPasswordForm(DomainDescription domain, string userLogin)
        {
            InitializeComponent();
            // The module is created after InitializeComponent, so the XAML bindings to Module are
            // resolved once it exists.
            InitializeModule(domain, userLogin);
            Loaded += SendNewPasswordForm_Loaded;
        }

        /// <summary>
        /// Méthode de lecture de l'événement Loaded de la fiche
        /// </summary>
        void SendNewPasswordForm_Loaded(object sender, RoutedEventArgs e)
        {
            // Focus goes to the e-mail box because the login box is read-only in the XAML.
            TxtEmail.Focus();
        }
    }
}
