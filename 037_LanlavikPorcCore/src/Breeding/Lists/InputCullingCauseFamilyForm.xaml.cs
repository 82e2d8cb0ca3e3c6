namespace Lanlavik.Porc.Core.Breeding.Lists
{
	using System.Diagnostics.CodeAnalysis;
	
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Data.Internal;

	using Lanlavik.Windows.Controls; using Lanlavik.Windows;

	/// <summary>
	/// Formulaire de saisies simples des familles de motifs de réforme (appelée également form de paramétrage).
	/// </summary>
	public partial class InputCullingCauseFamilyForm
	{
		#region Private methods

		/// <summary>
		/// Initialisation du module associé.
		/// </summary>
		private void InitializeModule()
		{
			InternalModule = UIModuleFactory.CreateModule<InputCullingCauseFamilyModule>();
		}
			
		#endregion
		
		#region Public properties
		
		/// <summary>
		/// Initialisation du module associé (type module = InputCullingCauseFamilyModule).
		/// </summary>
		public InputCullingCauseFamilyModule Module
		{
			get
			{
				// The cast relies on InitializeModule having stored an
				// InputCullingCauseFamilyModule.
				return (InputCullingCauseFamilyModule) this.InternalModule;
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
		public InputCullingCauseFamilyForm()
		{
			// The grid is declared with no columns, and no repository columns are added here, so
			// it relies entirely on the module.
			InitializeComponent();
			// This form is always opened on its own, so it always creates its own module and has
			// no caller selection to report to.
			InitializeModule();
		}

		#endregion
	}
}
