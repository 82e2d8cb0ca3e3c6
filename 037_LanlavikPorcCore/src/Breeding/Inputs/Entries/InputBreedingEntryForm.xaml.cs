using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;

using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Utils;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Lookups.Internal;

using Lanlavik.Porc.Core.Company.Navigations;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Entries
{
	/// <summary>
	/// Interaction logic for InputBreedingEntryForm.xaml
	/// </summary>
	public partial class InputBreedingEntryForm : Lanlavik.Progiciel.Windows.UIForm
	{
		#region "Properties"

		private void InitializeModule()
		{
			InternalModule = UIModuleFactory.CreateModule<InputBreedingEntryModule>();
		}

		/// <summary>
		/// Module associé
		/// </summary>
		public InputBreedingEntryModule Module
		{
			// Yields null when InternalModule is of any other type.
			get { return InternalModule as InputBreedingEntryModule; }
			set { InternalModule = value; }
		}

		/// <summary>
		/// Gets whether this instance may be scrolle by default.
		/// </summary>
		/// <value>if set to <c>true</c> this instance may be scrolle by default.</value>
		public override bool IsScrollableDefault
		{
			get
			{
				return false;
			}
		}

		#endregion

		#region "Constructors"

		/// <summary>
		/// Initializes a new instance of the <see cref="InputBreedingEntryForm"/> class.
		/// </summary>
		public InputBreedingEntryForm()
			: this(null, null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="InputBreedingEntryForm"/> class.
		/// </summary>
		/// <param name="singleAddModeDefaultValue">Default value for single add mode.</param>
		public InputBreedingEntryForm(IUIModule objectProvider, object singleAddModeDefaultValue)
		{

			// Must run first, because the named controls used below stay null until the XAML is
			// loaded.
			InitializeComponent();

			if (objectProvider == null)
			{
				// Module
				InitializeModule();
			}
			else
			{
				// The provider must implement both IObjectProvider and ILookupModule, since it is
				// cast to each in turn. The caller's selection property and source are handed on
				// to the module so that an added entry can be returned to the lookup that opened
				// this form.
				Module = ((IObjectProvider)objectProvider).InstanceFor(InputBreedingEntryModule.InputBreedingEntryModuleDescription);
				Module.AddPropertyCaller = (objectProvider as ILookupModule).CurrentManager.SelectionProperty;
				Module.AddSourceCaller = (objectProvider as ILookupModule).CurrentManager.SelectionPropertySource;
			}

			// Paramétrage du module
			EntrySingleAddModeDefaultValue defValue = singleAddModeDefaultValue as EntrySingleAddModeDefaultValue;
			// Initialize must run before the navigation manager and filter module are read below.
			Module.Initialize(defValue);

			// Navigation
			xNavigation.NavigationManager = Module.NavigationManager;

			// Filtre
			this.xFilterControl.DataContext = Module.FilterModule;

			// Récupération des commentaires visibles et utilisés
			BusinessResult<List<PreviewedRemarkValue>> res = Module.InstanceFor(Lanlavik.Porc.Core.Common.Remarks.RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(RemarkConceptKind.Animal, RemarkSubConceptKind.General);

			// Remark columns are added only when loading succeeds. Otherwise the grid keeps just
			// its declared columns.
			if (Module.CheckBusinessResult(res))
			{
				// Génération des colonnes commentaires visibles
				RemarkColumnHelper.GeneratePreviewedRemarksInputColumns(xEntryGrid, res.Value, "RemarkValues");
				// The other-remarks column is generated after the previewed ones and starts
				// collapsed. Both bind to the same "RemarkValues" path.
				RemarkColumnHelper.GenerateOtherRemarksInputColumn(xEntryGrid, "RemarkValues", "Core.Common.Messages.OtherRemarks", Visibility.Collapsed);
			}
		}

		#endregion
	}

}
