using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SqlClient;
using System.IO;
using System.Runtime.Serialization;
using System.Xml;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Progiciel.Data.Backup;

namespace Lanlavik.Zenrolin.Common
{
	/// <summary>
	/// Historique des sauvegardes (table IP.BackupHistory) d'une base d'une instance donnée : une ligne par
	/// sauvegarde, le fichier de sauvegarde gardé en XML (contrat de données).
	/// </summary>
	internal static class BackupHistoryHelper
	{
		private static readonly DataContractSerializer Serializer = new DataContractSerializer(typeof(BackupFileInfo), new[] { typeof(BackupDescription) });

		/// <summary>
		/// Tout l'historique de la base, du plus récent au plus ancien : les lignes qui ont leur fichier (celle d'une
		/// sauvegarde en cours ou échouée n'en a pas).
		/// </summary>
		public static IEnumerable<BackupFileInfo> GetFullHistory(string instanceName, string dataBaseName, BusinessResult br)
		{
			var history = new List<BackupFileInfo>();
			Run(instanceName, dataBaseName, command =>
			{
				command.CommandText = "SELECT FileInfo FROM IP.BackupHistory WHERE FileInfo IS NOT NULL ORDER BY GeneratedDate DESC";
				using (DbDataReader reader = command.ExecuteReader())
				{
					while (reader.Read())
					{
						using (var xml = XmlReader.Create(new StringReader(reader.GetString(0))))
						{
							history.Add((BackupFileInfo)Serializer.ReadObject(xml));
						}
					}
				}
			});
			return history;
		}

		/// <summary>
		/// Supprime de l'historique de la base les entrées de ces ids (celui du processus de la sauvegarde, IdProcess).
		/// </summary>
		public static void DeleteBackupHistory(IEnumerable<Guid> idsToDelete, string instanceName, string dataBaseName, BusinessResult br)
		{
			Run(instanceName, dataBaseName, command =>
			{
				command.CommandText = "DELETE FROM IP.BackupHistory WHERE IdProcess = @Id";
				DbParameter id = command.Parameters.Add("@Id", System.Data.SqlDbType.UniqueIdentifier);
				foreach (Guid idToDelete in idsToDelete)
				{
					id.Value = idToDelete;
					command.ExecuteNonQuery();
				}
			});
		}

		/// <summary>
		/// Une erreur SQL devient une <see cref="SqlCriticalException"/> : la base n'est pas lisible d'ici.
		/// </summary>
		private static void Run(string instanceName, string dataBaseName, Action<DbCommand> action)
		{
			try
			{
				using (DbConnection connection = SqlHelper.GetSqlConnectionWithAdminIP(instanceName, dataBaseName))
				{
					connection.Open();
					using (DbCommand command = connection.CreateCommand())
					{
						action(command);
					}
				}
			}
			catch (SqlException ex)
			{
				throw new SqlCriticalException(ex.Message, ex);
			}
		}
	}
}
