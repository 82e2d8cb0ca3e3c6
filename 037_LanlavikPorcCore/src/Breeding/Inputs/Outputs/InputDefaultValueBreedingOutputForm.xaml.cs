/*
 * Connects the form to an InputDefaultValueBreedingOutputModule, which is stored in the base
 * class's InternalModule and exposed with its real type through Module. With no provider, the form
 * builds its own module from the factory. With a provider, it asks the provider for the module,
 * and if that provider is an InputBreedingOutputModule, it passes in that module's
 * InputDefaultValue, so the form edits the same default-value entity.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Outputs
{
    /// <summary>
    /// Logique d'interaction pour InputDefaultValueBreedingOutputForm.xaml
    /// </summary>
    public partial class InputDefaultValueBreedingOutputForm : UIForm
    {
        #region Properties
        public InputDefaultValueBreedingOutputModule Module
        {
            get
            {
                // The cast throws InvalidCastException if InternalModule holds a module of any
                // other type.
                return (InputDefaultValueBreedingOutputModule)InternalModule;
            }

            set
            {
                InternalModule = value;
            }
        }
        #endregion Properties

        #region Constructors
        public InputDefaultValueBreedingOutputForm()
            : this(null)
        {
        }

        public InputDefaultValueBreedingOutputForm(IUIModule objectProvider)
        {
            this.InitializeComponent();
            if (objectProvider == null)
            {
                InitializeModule();
            }
            else
            {
                Module = objectProvider.InstanceFor<InputDefaultValueBreedingOutputModule>(InputDefaultValueBreedingOutputModule.InputDefaultValueBreedingOutputModuleDescription);
                // Other provider types get a module on which Initialize is never called, so it has
                // no current entity and no notifier subscriptions.
                if (objectProvider is InputBreedingOutputModule)
                {
                    Module.Initialize(((InputBreedingOutputModule)objectProvider).InputDefaultValue);
                }
            }
        }
        #endregion Constructors

        #region Internal methods
        private void InitializeModule()
        {
            InternalModule = UIModuleFactory.CreateModule<InputDefaultValueBreedingOutputModule>();
        }
        #endregion Internal methods
    }
}
