/*
 * Sets up a form's backing module either by creating a new one or by taking it from a supplied
 * provider. With no provider, a fresh module is created. Otherwise the provider's instance for the
 * module's description is used. If that provider is a covering input module, its default value is
 * then passed to the new module.
 */
using System.Windows;
using System.Windows.Controls;
using Lanlavik.ComponentModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Progiciel.Windows;
using System.Windows.Media.Animation;
using Lanlavik.Windows.Controls;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Coverings
{
    #region InputDefaultValueBreedingCoveringForm

    public partial class InputDefaultValueBreedingCoveringForm : UIForm
    {
        void InitializeModule()
        {
            InternalModule = UIModuleFactory.CreateModule<InputDefaultValueBreedingCoveringModule>();
        }

        public InputDefaultValueBreedingCoveringModule Module
        {
            // The explicit cast throws if InternalModule holds a non-null object of another type.
            get { return (InputDefaultValueBreedingCoveringModule)InternalModule; }
            set { InternalModule = value; }
        }

        public InputDefaultValueBreedingCoveringForm() : this(null) { }

        public InputDefaultValueBreedingCoveringForm(Lanlavik.Windows.Data.Internal.IUIModule objectProvider)
        {
            InitializeComponent();

            if (objectProvider == null)
            {
                InitializeModule();
                // Returning here skips the provider lookup, which would fail on a null provider.
                return;
            }

            Module = ((IObjectProvider)objectProvider).InstanceFor(InputDefaultValueBreedingCoveringModule.InputDefaultValueBreedingCoveringModuleDescription);

            // Other provider types leave the module as the provider supplied it, without
            // initialization.
            if (objectProvider is InputBreedingCoveringModule)
            {
                this.Module.Initialize(((InputBreedingCoveringModule)objectProvider).InputDefaultValue);
            }
        }
    }

    #endregion InputDefaultValueBreedingCoveringForm
}
