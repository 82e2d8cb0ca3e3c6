using Lanlavik.Windows;

namespace Lanlavik.Progiciel.Windows.Startup.UI
{
    /// <summary>
    /// Contrôle de saisie de l'utilisateur administrateur
    /// </summary>
    public partial class AdminUserControl : UIControl
    {
        /// <summary>
        /// Instancie un nouveau contrôle de saisie de l'utilisateur administrateur
        /// </summary>
        public AdminUserControl()
        {
            // Has no code-behind logic; the fields are bound through the Module path declared in
            // the XAML resources.
            InitializeComponent();
        }
    }
}
