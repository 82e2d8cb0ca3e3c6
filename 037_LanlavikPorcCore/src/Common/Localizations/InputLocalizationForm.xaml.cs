using System.Windows;
using System.Windows.Controls;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Progiciel.Windows;

namespace Lanlavik.Porc.Core.Common.Localizations
{
    /// <summary>
    /// Formulaire de saisie des localisations
    /// </summary>
    public partial class InputLocalizationForm : UIForm
    {
        #region Methods

        private void InitializeModule()
        {
            // The form must create its module before anything reads Module, since the cast below
            // depends on it.
            base.InternalModule = UIModuleFactory.CreateModule<InputLocalizationModule>();
        }

        #endregion Methods

        #region Properties

        /// <summary>
        /// Représentation de la forme en dépendance réelle du module requis.
        /// </summary>
        public InputLocalizationModule Module
        {
            // Throws InvalidCastException if InternalModule holds another module type.
            get { return (InputLocalizationModule)base.InternalModule; }
        }

        /// <summary>
        /// Vrai si le formulaire est scrollable.
        /// </summary>
        public override bool IsScrollableDefault
        {
            // The form lays itself out in its grid rather than scrolling as a whole.
            get { return false; }
        }

        #endregion Properties

        #region IsAddPenButtonChecked Property

        /// <summary>
        /// Dependency property used to indicate if current pen must be added again.
        /// </summary>
        public static readonly DependencyProperty IsAddPenButtonCheckedProperty =
            DependencyProperty.Register("IsAddPenButtonChecked", typeof(bool),
                typeof(InputLocalizationForm),
                new PropertyMetadata(false));

        /// <summary>
        /// Indicates if current pen must be added again.
        /// </summary>
        public bool IsAddPenButtonChecked
        {
            get => (bool)GetValue(IsAddPenButtonCheckedProperty);
            set => SetValue(IsAddPenButtonCheckedProperty, value);
        }

        #endregion IsAddPenButtonChecked Property

        #region Constructors

        public InputLocalizationForm()
        {
            InitializeComponent();

            // Must follow InitializeComponent, whose named controls are wired to the module just
            // below.
            InitializeModule();
            xNavigation.NavigationManager = this.Module.NavigationManager;
            xFilterControl.DataContext = this.Module.FilterModule;
            // Each click toggles the flag on or off.
            xAddPenButton.Click += delegate { IsAddPenButtonChecked = !IsAddPenButtonChecked; };
        }

        #endregion Constructors
    }
}
