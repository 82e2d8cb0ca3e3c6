using Lanlavik.ComponentModel;

namespace Lanlavik.Porc.Core.Breeding.Inputs.ArtificialWeanings
{
    /// <summary>
    /// Form class for InputDefaultValueArtificialWeaningForm
    /// </summary>
    public partial class InputDefaultValueArtificialWeaningForm
    {
        private void InitializeModule()
        {
            InternalModule = Windows.Data.UIModuleFactory.CreateModule<InputDefaultValueArtificialWeaningModule>();
        }

        /// <summary>
        /// Gets or sets the module.
        /// </summary>
        /// <value>
        /// The module.
        /// </value>
        public InputDefaultValueArtificialWeaningModule Module
        {
            get
            {
                return (Lanlavik.Porc.Core.Breeding.Inputs.ArtificialWeanings.InputDefaultValueArtificialWeaningModule)(InternalModule);
            }
            set { InternalModule = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InputDefaultValueArtificialWeaningForm"/> class.
        /// </summary>
        public InputDefaultValueArtificialWeaningForm()
            : this(null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InputDefaultValueArtificialWeaningForm"/> class based on User Control.
        /// </summary>
        /// <param name="objectProvider">The object provider.</param>
        public InputDefaultValueArtificialWeaningForm(Windows.Data.Internal.IUIModule objectProvider)
        {
            InitializeComponent();
            // Without a provider, for example through the parameterless constructor, the form
            // builds its own module through the factory.
            if (objectProvider == null)
            {
                InitializeModule();
            }
            else
            {
                // With a provider, the module comes from its InstanceFor with a SingleByType
                // description, so every caller asking the same provider gets one shared module
                // instead of a fresh one.
                Module = objectProvider.InstanceFor(InputDefaultValueArtificialWeaningModule.InputDefaultValueArtificialWeaningModuleDescription);

                if (objectProvider is InputArtificialWeaningModule)
                {
                    // When the provider is the artificial weaning input module, this form edits
                    // that module's InputDefaultValue entity, so changes made here land on the
                    // parent's defaults.
                    this.Module.Initialize(((InputArtificialWeaningModule)(object)objectProvider).InputDefaultValue);
                }
            }
        }
    }
}
