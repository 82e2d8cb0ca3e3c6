using System.Windows;
using System.Windows.Controls;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Porc.Core.Breeding.ChangeLocalizations
{
    /// <summary>
    /// Logique d'interaction pour InputChangeLocalizationForm.xaml
    /// </summary>
    public partial class InputChangeLocalizationForm : UIForm
	{
		#region Constructeurs

		private void InitializeModule()
		{
            // The created module must be an InputChangeLocalizationModule, or the cast in the
            // Module property fails.
            InternalModule = UIModuleFactory.CreateModule<InputChangeLocalizationModule>();
		}

		#endregion

		#region Module
		public InputChangeLocalizationModule Module
		{
			get
			{
                return ((InputChangeLocalizationModule)(InternalModule));
			}
		}

		#endregion

		#region Propriétés

		/// <summary>
		/// Indique si les contrôles de la forme sont par défaut scrollable
		/// </summary>
		/// <remarks>Retourne systématiquement faux, il faut que le créateur de la vue déclare explicitement les contrôles scrollable</remarks>
		public override bool IsScrollableDefault
		{
			get
			{
                // Always false, so any scrolling must be declared on each control in the view.
                return false;
			}
		}
		#endregion

		/// <summary>
		/// Constructeur.
		/// </summary>
		public InputChangeLocalizationForm()
		{
			// Méthode intéractive créée par le concepteur.
			InitializeComponent();

            // Initialisations exécutées dans le constructeur.
            InitializeModule();
            // The navigation control is wired only after InitializeModule, because Module casts
            // InternalModule, which is unset before that call.
            this.xNavigation.NavigationManager = Module.NavigationManager;
        }
	}
}
