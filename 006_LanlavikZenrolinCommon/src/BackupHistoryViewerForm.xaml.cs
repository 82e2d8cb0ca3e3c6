using System.Windows.Controls;
using System.Windows.Input;

using Lanlavik.Progiciel.Backup;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Progiciel.Windows.Backup;

namespace Lanlavik.Zenrolin.Common
{
	/// <summary>
	/// Interaction logic for BackupHistoryViewerForm.xaml
	/// </summary>
	public partial class BackupHistoryViewerForm : UIForm
	{
		/// <summary>
		/// Le module spécifique à cette vue
		/// </summary>
		public BackupHistoryViewerModule Module
		{
			get { return (BackupHistoryViewerModule)base.InternalModule; }
			set { base.InternalModule = value; }
		}

		private void InitializeModule()
		{
			Module = new BackupHistoryViewerModule();
		}

		/// <summary>
		/// Surcharge recommandée de la propriété IsScrollableDefault
		/// </summary>
		public override bool IsScrollableDefault
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public BackupHistoryViewerForm()
		{
			InitializeComponent();

            // Runs after InitializeComponent and before the module exists, so the data provider
            // description is translated before the module can use it.
            BackupManager.BackupDataProviderDescription.TranslateFor(BackupDataProvider.Description);

			// Sets Module through the typed property, which stores it in InternalModule; the
			// getter casts back and fails if another module type is stored there.
			InitializeModule();
		}

		/// <summary>
		/// Déclaration de la commande LoadBackupHistoryCommand
		/// </summary>
		public static readonly ICommand LoadBackupHistoryCommand = new RoutedCommand("LoadBackupHistory", typeof(BackupHistoryViewerForm));

	}
}
