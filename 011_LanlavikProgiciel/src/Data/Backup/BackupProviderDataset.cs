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
