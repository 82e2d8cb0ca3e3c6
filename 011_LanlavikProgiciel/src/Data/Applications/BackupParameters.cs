using Lanlavik.Data.Backup;
using Lanlavik.Data;

namespace Lanlavik.Progiciel.Data.Applications
{
	/// <summary>
	/// Paramètres d'une sauvegarde ou d'une restauration de base d'application, tels que les services les passent
	/// aux méthodes de création et d'utilisation des données de sauvegarde.
	/// </summary>
	public class BackupParameters
	{
		/// <summary>Instance SQL Server de la base.</summary>
		public string DataSource { get; set; }

		/// <summary>Nom de la base.</summary>
		public string BaseName { get; set; }

		/// <summary>Client de l'appel.</summary>
		public string ClientId { get; set; }

		/// <summary>Application de l'appel.</summary>
		public ApplicationDescription ApplicationInfo { get; set; }

		/// <summary>Domaine de la base.</summary>
		public int DomainId { get; set; }

		/// <summary>Libellé du jeu de données client.</summary>
		public string DataSetLabel { get; set; }

		/// <summary>Libellé d'origine du jeu de données (restauration), s'il diffère.</summary>
		public string OriginalDataSetLabel { get; set; }

		/// <summary>Nouveau libellé du jeu de données (restauration).</summary>
		public string NewDataSetLabel { get; set; }

		/// <summary>La restauration crée un nouveau domaine.</summary>
		public bool RestoreNewDomain { get; set; }

		/// <summary>Le poste est un poste salarié.</summary>
		public bool IsEmployeeMachine { get; set; }

		/// <summary>Ce que l'utilisateur fait de la sauvegarde.</summary>
		public BackupUserDestination UserDestination { get; set; }
	}
}
