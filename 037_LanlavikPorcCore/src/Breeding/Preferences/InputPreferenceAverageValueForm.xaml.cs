using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Batches;
using Lanlavik.Porc.Core.Company;
using Lanlavik.ServiceModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;

namespace Lanlavik.Porc.Core.Breeding.Preferences
{
    /// <summary>
    /// Interaction logic for InputPreferenceAverageValueForm.xaml
    /// </summary>
    public partial class InputPreferenceAverageValueForm
    {
        #region Module injection

        #region Instance Creation

        /// <summary>
        /// Creates the module through the factory and stores it in InternalModule, which the typed
        /// Module property casts back.
        /// </summary>
        private void InitializeModule()
        {
            InternalModule = UIModuleFactory.CreateModule<InputPreferenceAverageValueModule>();
        }

        #endregion
        #region Read/Write properties

        #region Module

        /// <summary>
        ///   Gets or 
        ///   sets module associated to the current instance.
        /// </summary>
        /// <value>Module associated to the current instance.</value>
        public InputPreferenceAverageValueModule Module
        {
            // The cast assumes InternalModule holds an InputPreferenceAverageValueModule, as
            // InitializeModule sets it.
            get
            {
                return (InputPreferenceAverageValueModule)InternalModule;
            }
            set
            {
                InternalModule = value;
            }
        }

        #endregion 

        #endregion
       #endregion     
        /// <summary>
        /// Constructor
        /// </summary>
        public InputPreferenceAverageValueForm()
        {
            // Loads the XAML content.
            this.InitializeComponent();

            // Intanciate module UI 
            InitializeModule();

            // Must run after InitializeModule, or Module is not yet set when its NavigationManager
            // is read.
            xNavigation.NavigationManager = Module.NavigationManager;
        }

    }

}
