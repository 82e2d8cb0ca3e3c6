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
	/// Formulaire de saisies simples des motifs de réforme (appelée également form de paramétrage).
	/// </summary>
	public partial class InputCullingCauseForm
	{
		#region Private methods

		/// <summary>
		/// Initialisation du module associé.
		/// </summary>
		private void InitializeModule()
		{
			InternalModule = UIModuleFactory.CreateModule<InputCullingCauseModule>();
		}
			
		#endregion
		
		#region Public properties
		
		/// <summary>
		/// Initialisation du module associé (type module = InputCullingCauseModule).
		/// </summary>
		public InputCullingCauseModule Module
		{
			get
			{
				// The cast assumes InternalModule holds an InputCullingCauseModule, which both
				// constructor paths ensure.
				return (InputCullingCauseModule) this.InternalModule;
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
		public InputCullingCauseForm() : this(null)
		{
			
		}
		
		/// <summary>
		/// Constructeur public.
		/// </summary>
		/// <param name="objectProvider">Notre objet qui sera lié au formulaire.</param>
		public InputCullingCauseForm(IUIModule objectProvider)
		{
			InitializeComponent();
			
			// Without a caller, the form gets a fresh module. From a lookup, it reuses the
			// caller's instance so that an added culling cause feeds the lookup's selection
			// property.
			if (objectProvider == null)
			{
				InitializeModule();
			}
			else // Lancer à partir d'un module.
			{
				this.Module = objectProvider.InstanceFor<InputCullingCauseModule>(InputCullingCauseModule.InputCullingCauseModuleDescription);
				this.Module.AddPropertyCaller = (objectProvider as Lanlavik.Windows.Lookups.Internal.ILookupModule).CurrentManager.SelectionProperty;
			}

			// Générer les Colonnes de la grille des Repositories
			var resultRepository = this.Module.InstanceFor<RepositoryDataProvider>(RepositoryDataProvider.Description).LoadRepositories(RepositoryKind.CullingCause, null, null, null);
			// This runs after the module exists, because the repository provider is obtained
			// through it. On failure, only the XAML columns remain.
			this.Module.CheckBusinessResult(resultRepository);
			if (resultRepository.IsSuccess)
			{
				// One column is added per culling-cause repository, after the fixed columns.
				RepositoryColumn.GenerateRepositoryColumns(xDataGridCullingCauses, resultRepository.Value, "RepositoryCullingCauseLookup", "IsRepositoryColumnEnabled");
			}
		}

		#endregion
	}
}
