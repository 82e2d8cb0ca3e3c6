namespace Lanlavik.Porc.Core.Genetic.Lists
{
    using System.Windows;
    using Lanlavik.Progiciel.Windows;
    using Lanlavik.Windows.Data;
    using Lanlavik.Windows.Data.Internal;

    /// <summary>
    /// Interaction logic for InputCrossBreedForm.xaml
    /// </summary>
    public partial class InputCrossBreedForm : UIForm
    {
        /// <summary>
        /// Initializes the module.
        /// </summary>
        private void InitializeModule()
        {
            InternalModule = (IUIModule)UIModuleFactory.CreateModule<InputCrossBreedModule>();
        }

        /// <summary>
        /// Gets the module.
        /// </summary>
        /// <value>The module.</value>
        public InputCrossBreedModule Module
        {
            get
            {
                // The cast holds because InitializeModule always stores an InputCrossBreedModule
                // in InternalModule.
                return (InputCrossBreedModule)InternalModule;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this is scrollable by default.
        /// </summary>
        /// <value><c>true</c> if scrollable; otherwise, <c>false</c>.</value>
        public override bool IsScrollableDefault
        {
            get
            {
                // The data grid fills the last star-sized row and scrolls on its own, so the form
                // itself does not scroll.
                return false;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InputCrossBreedForm"/> class.
        /// </summary>
        public InputCrossBreedForm()
        {
            this.InitializeComponent();
            this.InitializeModule();
            // Runs after InitializeComponent and InitializeModule, because xNavigation exists only
            // once the XAML is loaded and Module is non-null only once InternalModule is set.
            this.xNavigation.NavigationManager = this.Module.NavigationManager;
        }
    }
}
