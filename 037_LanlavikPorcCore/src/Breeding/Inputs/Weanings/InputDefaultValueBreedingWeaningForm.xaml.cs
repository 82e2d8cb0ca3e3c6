/*
 * Chooses where the form's module comes from. Without a provider, the factory creates a fresh
 * module. With a provider, the provider supplies the instance matching the module's description,
 * and the typed Module property casts the shared InternalModule.
 */
using Lanlavik.Porc.Core.Breeding.Inputs.Weanings.InputDefaultValueBreedingWeaning;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Weanings
{
	public partial class InputDefaultValueBreedingWeaningForm : UIForm
	{
		#region Constructors

		private void InitializeModule()
		{
			InternalModule = UIModuleFactory.CreateModule<InputDefaultValueBreedingWeaningModule>();
		}

		public InputDefaultValueBreedingWeaningModule Module
		{
			get
			{
				return (InputDefaultValueBreedingWeaningModule)InternalModule;
			}
			set
			{
				InternalModule = value;
			}
		}

		public InputDefaultValueBreedingWeaningForm()
			: this(null)
		{
		}

		public InputDefaultValueBreedingWeaningForm(Windows.Data.Internal.IUIModule objectProvider)
			: base()
		{
			this.InitializeComponent();

			if (objectProvider == null)
			{
				InitializeModule();
			}
			else
			{
				Module = objectProvider.InstanceFor<InputDefaultValueBreedingWeaningModule>(InputDefaultValueBreedingWeaningModule.InputDefaultValueBreedingWeaningModuleDescription);

				// Only a weaning input module provider seeds the module with its default-value
				// entity. With any other provider, Initialize is never called here, so no entity
				// is set and the third-added notification is not subscribed.
				if (objectProvider is InputBreedingWeaningModule)
				{
					Module.Initialize(((InputBreedingWeaningModule)objectProvider).InputDefaultValue);
				}
			}
		}

		#endregion
	}
}
