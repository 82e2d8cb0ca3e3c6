using System;

using static Lanlavik.Data.ConnectBase;
using Lanlavik.Data.Package;
using Lanlavik.Data.SqlClient;
using Lanlavik.Progiciel.Startup;

namespace Lanlavik.Progiciel.Data.Backup
{
	/// <summary>
	/// Arguments permettant de savoir si une base est restaurable.
	/// </summary>
	public class RestoreBackupPredicateArgs
	{
		#region Proprietes

		/// <summary>
		/// Description de backup
		/// </summary>
		public BackupDescription BackupDescription { get; private set; }

		/// <summary>
		/// Serveur SQL ou l'on doit restorer la base.
		/// </summary>
		public SqlServerInstance SqlServerInstance { get; private set; }
		#endregion

		#region Constructeurs

		/// <summary>
		/// Cree une nouvelle instance de <see cref="RestoreBackupPredicateArgs"/>.
		/// </summary>
		/// <param name="backupDescription">Description du backup.</param>
		public RestoreBackupPredicateArgs(BackupDescription backupDescription)
			: this(backupDescription, null)
		{
		}

		/// <summary>
		/// Cree une nouvelle instance de <see cref="RestoreBackupPredicateArgs"/>.
		/// </summary>
		/// <param name="backupDescription">Description du backup.</param>
		/// <param name="sqlServerInstance">Serveur SQL ou l'on doit restorer la base.</param>
		public RestoreBackupPredicateArgs(BackupDescription backupDescription, SqlServerInstance sqlServerInstance)
		{
			// The SQL instance may be null when the one-argument constructor is used.
			this.BackupDescription = backupDescription;
			this.SqlServerInstance = sqlServerInstance;
		}
		#endregion
	}

	/// <summary>
	/// Donnée de l'évènement de restauration.
	/// </summary>
	public class BackupRestoreEventArgs : System.EventArgs
	{
		#region Proprietes

		/// <summary>
		/// Description de backup
		/// </summary>
		public BackupDescription BackupDescription { get; private set; }
		#endregion

		#region Constructeurs

		/// <summary>
		/// Cree une nouvelle instance de <see cref="BackupRestoreEventArgs"/>.
		/// </summary>
		/// <param name="backupDescription">Description du backup.</param>
		public BackupRestoreEventArgs(BackupDescription backupDescription)
		{
			this.BackupDescription = backupDescription;
		}
		#endregion
	}

	/// <summary>
	/// Contexte commun à toutes les opérations à effectuer dans le cadre du backup.
	/// </summary>
	/// <remarks>
	/// Un contexte est un objet, partagé par tous les membres du backup nécessaire au côntrole de la restauration/sauvegarde.
	/// Ce contexte permet de récupérer le contexte d'exécution commun à tous les opérations effectuées durant la sauvegarde ou la restauration.
	/// </remarks>
	public class BackupContext
	{
		#region Proprietes

		/// <summary>
		/// Obtient ou définit les informations de recherche de jeux de sauvegarde.
		/// </summary>
		public Lanlavik.Progiciel.Data.Domain.DomainFilter DomainFilter { get; set; }

		/// <summary>
		/// Permet de savoir si la base de données correspond à la base en cours.
		/// </summary>
		public System.Func<RestoreBackupPredicateArgs, bool> RestoreBackupPredicate { get; internal set; }
		#endregion
	}
}

namespace Lanlavik.Progiciel.Data.Backup
{
	/// <summary>
	/// Provider de la base de données d'un domaine (<see cref="BackupProviderTechnicHelper.IdProviderForDescription"/>) :
	/// sauvegarde la base courante dans le conteneur, la restaure dans la base de la connexion de la restauration.
	/// </summary>
	[Lanlavik.Data.Backup.BackupRegister("FA7C82F3-CF02-4275-B2B7-02BDC4CD0FD4")]
	internal class BackupProviderDataset : ContainerProvider
	{
		/// <summary>
		/// Sauvegarde de la base courante dans le dossier du conteneur.
		/// </summary>
		protected override void CreateElementOfContainer(Container containerGenerated)
		{
			new SqlHelper(BackupProviderTechnicHelper.GetCurrentInstance()).BackupDatabase(BackupProviderTechnicHelper.GetCurrentBaseName(), containerGenerated.Path, true);
		}

		/// <summary>
		/// Restauration de la sauvegarde du conteneur dans la base de la connexion de restauration (la base courante sinon).
		/// </summary>
		protected override void RestoreElementOfContainer(Container containerParent)
		{
			var context = ProviderContext as Lanlavik.Data.Backup.BackupProviderContext;
			Lanlavik.Data.Backup.ContextConnection target = context == null || context.RestoreArgs == null ? null : context.RestoreArgs.ContextConnection;
			string dataSource = target == null || string.IsNullOrEmpty(target.DataSource) ? BackupProviderTechnicHelper.GetCurrentInstance() : target.DataSource;
			string baseName = target == null || string.IsNullOrEmpty(target.BaseName) ? BackupProviderTechnicHelper.GetCurrentBaseName() : target.BaseName;
			string file = System.IO.Directory.GetFiles(containerParent.Path, "*.bak")[0];
			var helper = new SqlHelper(dataSource);
			helper.RestoreBase(file, baseName, baseName, helper.DatabaseDirectoryPath, helper.DatabaseDirectoryLogPath, null, 0, null);
		}
	}

	/// <summary>
	/// Provider de la description racine d'une sauvegarde (ArgsHelper.IdRootProvider) : ses conteneurs fils portent le contenu.
	/// </summary>
	[Lanlavik.Data.Backup.BackupRegister("E423AF7C-FC2D-11d2-B126-00805FC73204")]
	internal class BackupProviderRoot : ContainerProvider
	{
		protected override void CreateElementOfContainer(Container containerGenerated)
		{
		}

		protected override void RestoreElementOfContainer(Container containerParent)
		{
		}
	}
}
