using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Controls;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.Windows.Data;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace Lanlavik.Porc.Core.Breeding.Lists
{
	/// <summary>
	/// Formulaire de saisie des remarques Eleveur.
	/// </summary>
	public partial class InputRemarkBreederForm
	{
		private void InitializeModule ()
		{
			InternalModule = UIModuleFactory.CreateModule <InputRemarkBreederModule>();
		}

		#region Properties
		/// <summary>
		/// Obtient ou définit le module.
		/// </summary>
		/// <value>Le module.</value>
		public InputRemarkBreederModule Module
		{
			get { return (InputRemarkBreederModule) InternalModule; }
			set { InternalModule = value; }
		}

		/// <summary>
		/// Doit on rendre la vue défilable par défaut.
		/// </summary>
		/// <value>Si des ascenseurs doivent apparaître en cas de besoin.</value>
		public override bool IsScrollableDefault
		{
			get { return false; }
		}
		#endregion

		/// <summary>
		/// Initialisation de la classe <see cref="InputRemarkBreederForm"/>.
		/// </summary>
		public InputRemarkBreederForm ()
		{
			// InitializeComponent must run first so xRemarkUserControl exists; InitializeModule
			// must follow so Module is set before the kind properties and repository check read
			// it.
			InitializeComponent ();
			InitializeModule ();

			// Sets this form to breeder-level remarks with no sub-concept; the shared remark
			// module and control take their behaviour from these two values.
			Module.ConceptKind = RemarkConceptKind.Breeder;
			Module.SubConceptKind = RemarkSubConceptKind.None;

			if (Module.ExistRepository)
			{
				// RepositoryKind.UNKNOWN with null filters passed as is; the lookup columns come
				// from whatever list this returns.
				var lRepositoriesResult = Module.InstanceFor <RepositoryDataProvider>(RepositoryDataProvider.Description).LoadRepositories(RepositoryKind.UNKNOWN, null, null, null);
				// Checked before IsSuccess is tested; on failure no repository columns are added
				// and the grid keeps only its XAML columns.
				Module.CheckBusinessResult(lRepositoriesResult);
				if (lRepositoriesResult.IsSuccess)
				{
					// The two strings name the lookup combo and the enabling property the
					// generated columns use for the remark grid.
					RepositoryColumn.GenerateRepositoryColumns(xRemarkUserControl.xRemarkGrid, lRepositoriesResult.Value, "RepositoryRemarkLookupCombo", "IsRepositoryColumnEnabled");
				}
			}
		}
	}
}
