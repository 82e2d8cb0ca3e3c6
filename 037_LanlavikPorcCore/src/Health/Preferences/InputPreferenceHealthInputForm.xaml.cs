/*
 * Code-behind of the health input preferences form: it creates its module through the factory,
 * exposes it with its specific type, and connects the navigation control to the module's
 * navigation manager.
 */
namespace Lanlavik.Porc.Core.Health.Preferences
{
    /// <summary>
    /// Interaction logic for InputPreferenceHealthInputForm.xaml
    /// </summary>
    public partial class InputPreferenceHealthInputForm 
    {
        void InitializeModule()
        {
            Module = Lanlavik.Windows.Data.UIModuleFactory.CreateModule<InputPreferenceHealthInputModule>();
        }

        /// <summary>
        /// La propriété Module, remplace la propriété du même nom de <see cref="Lanlavik.Windows.Data.Internal.UIContent"/>.<br/>
        /// Permet de renvoyer le module spécialisé en fonction du formulaire.
        /// </summary>
        public new InputPreferenceHealthInputModule Module
        {
            get { return (InputPreferenceHealthInputModule)base.InternalModule; }
            set { base.InternalModule = value; }
        }

        #region Constructeur
        /// <summary>
        /// Constructeur par défaut.
        /// </summary>
        public InputPreferenceHealthInputForm()
        {
            // The module is created before InitializeComponent, and xNavigation is wired after it,
            // since that control exists only once the component is initialized.
            InitializeModule();

            InitializeComponent();

            // Initialisation du navigateur.
            xNavigation.NavigationManager = Module.NavigationManager;
        }
        #endregion
    }
}
