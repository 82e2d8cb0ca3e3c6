using System.Diagnostics.CodeAnalysis;
using System.Windows;

using Lanlavik.ComponentModel;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Rights;


namespace Lanlavik.Porc.Core.Breeding.Inputs.Ultrasonographies
{
	/// <summary>
	/// Interaction logic for InputDefaultValueBreedingUltrasonographyForm.xaml.
	/// </summary>
	public partial class InputDefaultValueBreedingUltrasonographyForm
	{
		// Methods.
		#region Constructeur

		/// <summary>
		/// <see cref="InputDefaultValueBreedingUltrasonographyForm"/> constructor.
		/// </summary>
		/// <remarks>This constructor is required by the UIForm designer.</remarks>
		public InputDefaultValueBreedingUltrasonographyForm() : this(null)
		{
		}
		/// <summary>
		/// <see cref="InputDefaultValueBreedingUltrasonographyForm"/> constructor.
		/// </summary>
		/// <param name="objectProvider"></param>
		public InputDefaultValueBreedingUltrasonographyForm(IUIModule objectProvider)
		{
			// InitializeComponent.
			InitializeComponent();

			// A null provider means the designer constructor was used, so the form builds its own
			// module.
			if (objectProvider == null)
			{
				// Initilisation du module.
				InitializeModule();
			}
			else
			{
				// With a provider, the module is obtained from it rather than created, so the
				// default-value form works on the module instance that provider returns.
				Module = objectProvider.InstanceFor<InputDefaultValueBreedingUltrasonographyModule>(
					InputDefaultValueBreedingUltrasonographyModule.InputDefaultValueBreedingUltrasonographyModuleDescription);

				// A l'init de l'entité en entrée, if faut intégrer les valeurs par défaut provenant de la saisie.
				if ( (objectProvider is InputBreedingUltrasonographyModule) == true)
				{
					// Only the ultrasonography input module carries InputDefaultValue; any other
					// provider leaves the module with no default values copied in.
					Module.Initialize(((InputBreedingUltrasonographyModule) objectProvider).InputDefaultValue);
				}
			}
		}

		#endregion Constructeur

		#region Methodes privées

		private void InitializeModule()
		{
			InternalModule = UIModuleFactory.CreateModule<InputDefaultValueBreedingUltrasonographyModule>();
		}

		#endregion

		/// <summary>
		/// Module <see cref="InputDefaultValueBreedingUltrasonographyForm"/> property.
		/// </summary>
		public InputDefaultValueBreedingUltrasonographyModule Module
		{
			get
			{
				return (InputDefaultValueBreedingUltrasonographyModule)InternalModule;
			}
			set
			{
				InternalModule = value;
			}
		}
	}
}
