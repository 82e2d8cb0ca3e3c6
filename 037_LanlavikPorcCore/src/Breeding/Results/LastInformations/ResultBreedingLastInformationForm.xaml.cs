namespace Lanlavik.Porc.Core.Breeding.Results.LastInformations
{
    using System.Diagnostics.CodeAnalysis;
    using Lanlavik.Porc.Core.Company.Navigations;
    using Lanlavik.Progiciel.Windows;
    using Lanlavik.Windows.Controls;
    using Lanlavik.Windows.Data;

    /// <summary>
    /// Présentation de la recherche avec navigation 
    /// </summary>
    public partial class ResultBreedingLastInformationForm : UIForm
    {
        /// <summary>
        /// IsScrollable par défaut
        /// </summary>
        public override bool IsScrollableDefault
        {
            // Returning false turns off the form's default scrolling. The grid under the
            // navigation bar then fills the remaining space and handles its own rows.
            get
            {
                return false;
            }
        }
        /// <summary>
        /// Initialisation du module
        /// </summary>
        private void InitializeModule()
        {
            // This must run before anything reads Module, because Module is only a cast of
            // InternalModule.
            this.InternalModule = UIModuleFactory.CreateModule<ResultBreedingLastInformationModule>();
        }

        /// <summary>
        /// Accesseur du module.
        /// </summary>
        public ResultBreedingLastInformationModule Module
        {
            get { return (ResultBreedingLastInformationModule)base.InternalModule; }
            set { base.InternalModule = value; }
        }

        /// <summary>
        /// Constructeur de la Présentation de la recherche avec navigation
        /// </summary>
        public ResultBreedingLastInformationForm()
        {
            // This creates xNavigation, so it must come before the navigation manager is assigned.
            this.InitializeComponent();

            this.InitializeModule();

            // The navigation bar is linked to the module's own manager. That makes its record
            // moves act on the module, so this step must follow InitializeModule.
            xNavigation.NavigationManager = this.Module.NavigationManager;
        }
    }
}
