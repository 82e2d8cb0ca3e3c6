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
	/// Formulaire de saisie des remarques.
	/// </summary>
	public partial class InputRemarksCategoryBreederForm
	{
		private void InitializeModule ()
		{
			InternalModule = UIModuleFactory.CreateModule <InputRemarksCategoryBreederModule>();
		}

		#region Properties
		/// <summary>
		/// Obtient ou définit le module.
		/// </summary>
		/// <value>Le module.</value>
		public InputRemarksCategoryBreederModule Module
		{
			get { return (InputRemarksCategoryBreederModule) InternalModule; }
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
		/// Initialisation de la classe <see cref="InputRemarksCategoryBreederForm"/>.
		/// </summary>
		public InputRemarksCategoryBreederForm ()
		{
			// InitializeComponent must run first so xRemarksCategoryUserControl exists; the module
			// is then needed for the repository check.
			InitializeComponent ();
			InitializeModule ();

			// No concept kinds are set here, unlike the remark form; the grid gets lookup columns
			// only when repositories exist.
			if (Module.ExistRepository)
			{
				var lRepositoriesResult = Module.InstanceFor <RepositoryDataProvider>(RepositoryDataProvider.Description).LoadRepositories(RepositoryKind.UNKNOWN, null, null, null);
				// On failure the grid keeps only its XAML columns.
				Module.CheckBusinessResult(lRepositoriesResult);
				if (lRepositoriesResult.IsSuccess)
				{
					// The lookup combo name differs from the remark form's; the enabling property
					// name is the same.
					RepositoryColumn.GenerateRepositoryColumns(xRemarksCategoryUserControl.xRemarksCategoryGrid, lRepositoriesResult.Value, "RepositoryRemarksCategoryLookupCombo", "IsRepositoryColumnEnabled");
				}
			}
		}
	}
}
