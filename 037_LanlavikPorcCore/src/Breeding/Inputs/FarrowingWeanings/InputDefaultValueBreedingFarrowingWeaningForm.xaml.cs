using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Common.Localizations.InputLocalization;
using Lanlavik.Windows.Controls;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Progiciel.Windows;

namespace Lanlavik.Porc.Core.Breeding.Inputs.FarrowingWeanings
{
    /// <summary>
    /// Interaction logic for InputDefaultValueBreedingFarrowingWeaningForm.xaml
    /// </summary>
    public partial class InputDefaultValueBreedingFarrowingWeaningForm : UIForm
    {
        #region Initialisations

        /// <summary>
        /// Méthode initialisant le module solution de la saisie depuis la description du module.
        /// </summary>
        private void InitializeModule()
        {
            InternalModule = UIModuleFactory.CreateModule<InputDefaultValueBreedingFarrowingWeaningModule>();
        }

        /// <summary>
        /// Module de la saisie
        /// </summary>
        public new InputDefaultValueBreedingFarrowingWeaningModule Module
        {
            // The cast assumes InternalModule always holds this module type; the form only ever
            // assigns one through this setter or InitializeModule.
            get { return (InputDefaultValueBreedingFarrowingWeaningModule)InternalModule; }
            set { InternalModule = value; }
        }        

        /// <summary>
        /// Initialiser une nouvelle instance de la classe <see cref="InputDefaultValueBreedingFarrowingWeaningForm"/>. 
        /// Ce constructeur est appelé par le concepteur de Visual Studio.
        /// </summary>
        public InputDefaultValueBreedingFarrowingWeaningForm()
            : this(null)
        {
        }

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="InputDefaultValueBreedingFarrowingWeaningForm"/>
        /// à partir du module de la saisie précédente.
        /// </summary>
        /// <param name="objectProvider">Module de la saisie précédente (null si la saisie en cours est la saisie d'entrée)</param>
        public InputDefaultValueBreedingFarrowingWeaningForm(IUIModule objectProvider)
        {
            InitializeComponent();
            if (objectProvider == null)
            {
                // With no previous module, this form is the entry screen and builds its own module
                // instead of sharing one.
                InitializeModule();
            }
            else
            {
                // The module is obtained from the previous module's scope, so both screens work on
                // the same instance rather than a fresh copy.
                Module = objectProvider.InstanceFor(InputDefaultValueBreedingFarrowingWeaningModule.Description);

                // Default values are only preloaded when coming from the farrowing and weaning
                // input; any other previous module leaves the module without an entity.
                var previousModuleIsSolutionModule = objectProvider is InputBreedingFarrowingWeaningModule;
                if (previousModuleIsSolutionModule)
                {
                    Module.Initialize(((InputBreedingFarrowingWeaningModule)objectProvider).InputDefaultValue);
                }
            }
        }

        #endregion

    }
}
