using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using IU = Lanlavik.Windows.Controls;

using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Rights;
using Microsoft.Windows.Controls;

using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Breeding.Filters;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Localizations;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Company;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Ultrasonographies
{
	/// <summary>
	/// Interaction logic for InputBreedingUltrasonographyForm.xaml.
	/// </summary>
	public partial class InputBreedingUltrasonographyForm
	{
		// Methods.
		#region Methodes sur le formulaire

		/// <summary>
		/// Module <see cref="InputBreedingUltrasonographyForm"/> property.
		/// </summary>
		public InputBreedingUltrasonographyModule Module
		{
			get
			{
				return (InputBreedingUltrasonographyModule)InternalModule;
			}
			set
			{
				InternalModule = value;
			}
		}

		/// <summary>
		/// Redefines <see cref="IUIForm.IsScrollableDefault"/> property.
		/// </summary>
		public override bool IsScrollableDefault
		{
			get
			{
				return false;
			}
		}

		#endregion Methodes sur le formulaire

		#region Constructeur

		/// <summary>
		/// <see cref="InputBreedingUltrasonographyForm"/> constructor.
		/// </summary>
		public InputBreedingUltrasonographyForm()
		{
			// InitializeComponent.
			InitializeComponent();

			// Initilisation du module.
			InitializeModule();

			// Le closing avec des données dans un datepicker est géré via PreparingCellForEdit car
			// il n'est plus possible d'intercepter preview key qui bind la valeur en mémoire dans mode
			// quick attribute.
			xBreedingUltrasonography.PreparingCellForEdit += XBreedingUltrasonography_PreparingCellForEdit;

			// The navigation control and the period filter share the module's own navigation
			// manager and filter module, so InitializeModule must have run before these lines.
			xNavigation.NavigationManager = Module.NavigationManager;
			xFilterPeriodControl.DataContext = Module.FilterModule;

			// Chargement des RemarkValues à afficher.
			BusinessResult<List<PreviewedRemarkValue>> result = Module.InstanceFor<RemarkValuesPreviewedDataProvider>(RemarkValuesPreviewedDataProvider.Description).LoadRemarkValuesPreviewed(RemarkConceptKind.Breeding, RemarkSubConceptKind.Ultrasonography);

			// Remark columns are only generated when the remark load succeeds; on failure the grid
			// keeps just its fixed columns.
			if (Module.CheckBusinessResult(result))
			{
				// Both generated column sets bind to the "RemarkValues" list of each row, so that
				// name must match the row property.
				RemarkColumnHelper.GeneratePreviewedRemarksInputColumns(
					xBreedingUltrasonography,			// Grille.
					result.Value,						// REmarqes Values.
					"RemarkValues",						// Propriété du BreedingUltrasonography qui porte en valeur la liste des RemarkValue.
					null,								// Le lookup ne sera pas traduit.
					RemarkRole.Reference);				// Le lookup référence la remarque, il est donc en mode edit.
			
				// Création de la colonne 'Autres remarques'
				RemarkColumnHelper.GenerateOtherRemarksInputColumn(
					xBreedingUltrasonography,					// Grille.
					"RemarkValues",						// Propriété du BreedingUltrasonography qui porte en valeur la liste des RemarkValue.
					"Core.Common.Messages.OtherRemarks",		// Libellé de la colonnes 'autres remarques'.
					Visibility.Collapsed,				// La visibilité de la colonne initialement à Collapsed.
					RemarkRole.Reference);				// La colonne sera en mode edit.
			}
		}
		/// <summary>
		/// Date closing is handled here because the preview key event can no longer be caught once
		/// the date picker binds its value in quick attribute mode.
		/// </summary>
		void XBreedingUltrasonography_PreparingCellForEdit(object sender, Microsoft.Windows.Controls.DataGridPreparingCellForEditEventArgs e)
		{
			// The column is matched by its XAML name, so renaming xColUltrasonographyDate in the
			// markup silently disables this binding.
			if (((IExtendedDataGridColumn)e.Column).Name == "xColUltrasonographyDate")
			{
				POCommands.InitializeDataGridDatePickerColumnExpectedDateBinding(e.EditingElement, "UltrasonographyDateInit");
			}
		}

		#endregion Constructeur


		#region Methodes privées

		private void InitializeModule()
		{
			InternalModule = UIModuleFactory.CreateModule<InputBreedingUltrasonographyModule>();
		}

		#endregion Methodes privées
	}
}
