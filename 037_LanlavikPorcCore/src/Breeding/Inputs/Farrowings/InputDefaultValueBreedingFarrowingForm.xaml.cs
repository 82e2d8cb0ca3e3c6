/*
 * The form loads its module in one of two ways. Opened alone, it creates a new module through the
 * factory. Opened from another module, it takes the instance that provider holds under the
 * module's Description. When that provider is the farrowing input module, the form also seeds the
 * new module with that provider's default-value entity.
 */
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Breeding.Inputs.Farrowings.InputDefaultValueBreedingFarrowing;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows;
using InputDefaultValueBreedingFarrowingView = Lanlavik.Porc.Core.Breeding.Inputs.Farrowings.InputDefaultValueBreedingFarrowing.DefaultValueBreedingFarrowingView;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Farrowings
{
    public partial class InputDefaultValueBreedingFarrowingForm : UIForm
    {
        private void InitializeModule()
        {
            InternalModule = UIModuleFactory.CreateModule<InputDefaultValueBreedingFarrowingModule>();
        }

        public InputDefaultValueBreedingFarrowingModule Module
        {
            // The explicit cast throws if InternalModule holds some other module type, so anything
            // assigned through the base must be this module type.
            get { return (InputDefaultValueBreedingFarrowingModule)InternalModule; }
            set { InternalModule = value; }
        }

        public InputDefaultValueBreedingFarrowingForm() : this(null) { }

        /// <summary>
        /// Instantiates a new InputDefaultValueBreedingFarrowingForm
        /// </summary>
        public InputDefaultValueBreedingFarrowingForm(IUIModule objectProvider)
        {
            // InitializeComponent runs before the module is set, so the visual tree exists before
            // any module is attached.
            InitializeComponent();

            if (objectProvider == null)
            {
                InitializeModule();
            }
            else
            {
                Module = objectProvider.InstanceFor<InputDefaultValueBreedingFarrowingModule>(InputDefaultValueBreedingFarrowingModule.Description);

                // Other provider types get the shared instance without Initialize being called, so
                // they get no current entity and no third-added subscription.
                if (objectProvider is InputBreedingFarrowingModule)
                {
                    Module.Initialize(((InputBreedingFarrowingModule)objectProvider).InputDefaultValue);   
                }         
            }
        }
    }
}
