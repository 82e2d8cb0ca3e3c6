/*
 * Builds the form that edits default localization values for a change of localization, around
 * either a module of its own or one supplied by the caller. When the caller is the input
 * change-localization module, the form's module gets that module's InputDefaultValue entity as its
 * current entity.
 */
namespace Lanlavik.Porc.Core.Breeding.ChangeLocalizations
{
	using System.CodeDom.Compiler;
	using System.Diagnostics.CodeAnalysis;
	using Lanlavik.ComponentModel;
	using Lanlavik.Porc.Core.Company.Navigations;
	using Lanlavik.Progiciel.Windows;
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Data.Internal;

	partial class InputDefaultValueChangeLocalizationForm : UIForm
	{
		#region Module

		void InitializeModule()
		{
			InternalModule = UIModuleFactory.CreateModule<InputDefaultValueChangeLocalizationModule>();
		}

		public new InputDefaultValueChangeLocalizationModule Module
		{
			get { return ((InputDefaultValueChangeLocalizationModule)InternalModule); }
			set { InternalModule = value; }
		}

		#endregion Module

		public InputDefaultValueChangeLocalizationForm()
			: this(null)
		{
		}

		public InputDefaultValueChangeLocalizationForm(IUIModule objectProvider)
		{
			this.InitializeComponent();
			// A null provider, which is what the parameterless constructor passes, makes the form
			// create its own module through the factory.
			if (objectProvider == null)
			{
				this.InitializeModule();
			}
			else
			{
				this.Module = objectProvider.InstanceFor<InputDefaultValueChangeLocalizationModule>(InputDefaultValueChangeLocalizationModule.InputDefaultValueChangeLocalizationModuleDescription);
				if (objectProvider is InputChangeLocalizationModule)
				{
					this.Module.Initialize(((InputChangeLocalizationModule)objectProvider).InputDefaultValue);
				}
			}
		}
	}
}
