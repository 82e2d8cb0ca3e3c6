/*
 * Code-behind for a XAML form: it builds its controls, creates an InputPreferenceInputModule
 * through UIModuleFactory and passes that module's navigation manager to the xNavigation control.
 */
using System.Windows.Controls;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Progiciel.Windows;
using System.Windows;

namespace Lanlavik.Porc.Core.Breeding.Preferences
{
    public partial class InputPreferenceInputForm : UIForm
    {
        private void InitializeModule()
        {
            InternalModule = UIModuleFactory.CreateModule<InputPreferenceInputModule>();
        }

        #region Properties

        /// <summary>Module</summary>
        public InputPreferenceInputModule Module
        {
            // The cast throws InvalidCastException if InternalModule holds another module type.
            get { return (InputPreferenceInputModule)InternalModule; }
            set { InternalModule = value; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public InputPreferenceInputForm() : base()
        {
            InitializeComponent();

            // init module
            InitializeModule();
            // Must run after InitializeComponent, which creates xNavigation, and after
            // InitializeModule, so that Module reads the newly created module.
            xNavigation.NavigationManager = Module.NavigationManager;
        }
        #endregion
    }
}
