namespace Lanlavik.Porc.Core.Breeding.Lists
{
	using System.Diagnostics.CodeAnalysis;
	
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Data.Internal;
	
	using Lanlavik.Porc.Core.Common;
	using Lanlavik.Porc.Core.Common.Controls;
	using Lanlavik.Porc.Core.Common.Repositories;
	using Lanlavik.Porc.Core.Company.Navigations;

	using Lanlavik.Windows.Controls; using Lanlavik.Windows;

	/// <summary>
	/// Formulaire de saisies simples des races (appelée également form de paramétrage).
	/// </summary>
	public partial class InputBreedForm
	{
		#region Private methods

		/// <summary>
		/// Initialisation du module associé.
		/// </summary>
		private void InitializeModule()
		{
			InternalModule = UIModuleFactory.CreateModule<InputBreedModule>();
		}
			
		#endregion
		
		#region Public properties
		
		/// <summary>
		/// Initialisation du module associé (type module = InputBreedModule).
		/// </summary>
		public InputBreedModule Module
		{
			get
			{
				// The cast assumes InternalModule holds an InputBreedModule, which both
				// constructor paths ensure.
				return (InputBreedModule) this.InternalModule;
			}
			set
			{
				this.InternalModule = value;
			}	
		}

		#endregion
		
		#region Overridden methods
		
		/// <summary>
		/// Détermine si le form est scrollable.
		/// 
		/// <remarks>Par défaut un form s'affiche en entier dans l'UI (pas de scroll bar)</remarks>
		/// </summary>
		public override bool IsScrollableDefault
		{
			get 
			{
				return false;
			}
		}
		
		#endregion
		
		#region Public constructors

		/// <summary>
		/// Constructeur public par défaut.
		/// </summary>
		public InputBreedForm() : this (null)
		{
		}

		/// <summary>
		/// Constructeur public.
		/// </summary>
		/// <param name="objectProvider">Notre objet qui sera lié au formulaire.</param>
		public InputBreedForm(IUIModule objectProvider)
		{
			InitializeComponent();
			
			// Opened on its own, the form builds a fresh module. Opened from a lookup, it reuses
			// that lookup's InputBreedModule instance, and new rows are reported back through the
			// lookup's selection property.
			if (objectProvider == null)
			{
				InitializeModule();
			}
			else // Lancer à partir d'un module.
			{
				this.Module = objectProvider.InstanceFor<InputBreedModule>(InputBreedModule.InputBreedModuleDescription);
				this.Module.AddPropertyCaller = (objectProvider as Lanlavik.Windows.Lookups.Internal.ILookupModule).CurrentManager.SelectionProperty;				
			}

			// Générer les Colonnes de la grille des Repositories
			var resultRepository = this.Module.InstanceFor<RepositoryDataProvider>(RepositoryDataProvider.Description).LoadRepositories(RepositoryKind.Breed, null, null, null);
			// This must run after the module is set, because the repository provider is reached
			// through it. The extra columns are appended after the XAML columns, one per breed
			// repository.
			this.Module.CheckBusinessResult(resultRepository);
			if (resultRepository.IsSuccess)
			{
				// When the load fails, the grid keeps only its code, name and visible columns.
				RepositoryColumn.GenerateRepositoryColumns(xDataGridBreed, resultRepository.Value, "RepositoryBreedLookupCombo", "IsRepositoryColumnEnabled");
			}
		}

		#endregion
	}
}
