using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Data.SqlClient;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik;
using Lanlavik.IO;

namespace Lanlavik.Progiciel.Data.DatabaseUtils
{
	/// <summary>
	/// Classe utilitaire liée à la manipulation et à la gestion des bases de données
	/// <b>necessite une connexion SA</b> qui doit être effectuée préalablement
	/// </summary>
	public static class DataBaseManager
	{
		#region Update de la base selon description des shemas

		/// <summary>
		/// Met à jour les squelettes des bases de données de l'application en cours.
		/// </summary>
		/// <param name="dataSource">le datasource au format <hôte>\<instance></param>
		/// <param name="logicalDataBaseName">Nom logique de la base de données en cours (Dataset principal)</param>
		/// <returns>Version du squelette de la base (dans la base maître (commune)).</returns>
		public static BusinessResult<Version> UpgradeOrCreateFrameworkSchemas(string dataSource, string logicalDataBaseName)
		{
			Collection<String> schemasList = new Collection<string>();
			schemasList.Add("IW");
			schemasList.Add("IP");

			return Lanlavik.Data.SqlClient.SqlHelper.UpgradeOrCreateSchemas(
                dataSource, logicalDataBaseName, schemasList, "IP.Res.Unlocalized.Service");
		}

		#endregion Update de la base selon description des shemas

		#region Methodes ConnectionString

		/// <summary>
		/// Retourne la chaîne de connexion associée à un nom de base sqlServer à partir d' un nom d'hôte et d'un nom de base
		/// Nom par défaut (valable en 2005).
		/// </summary>
		/// <param name="fullHostName">Le nom de l'hôte complet (instance sqlServer change d'écriture selon la version de sqlServer).</param>
		/// <param name="baseName">Le nom de la base.</param>
		/// <returns>Connection string de la base.</returns>
		public static string GetConnectionString(string fullHostName, string baseName)
		{
			// The overloads without a timeout default it to 15 seconds.
			return GetConnectionString(fullHostName, baseName, 15);
		}

		/// <summary>
		/// Compléter un repository par les actions conventionnelles liées à une base multiuser.
		/// </summary>
		/// <param name="instanceName">Nom de l'instance du serveur dans lequel se trouve la base mutliuser.</param>
		/// <param name="baseName">Nom de la base multiUser modèle à partir de laquelle seront créeé les répository.</param>
		public static void SetMultiUserDataBase(string instanceName, string baseName)
		{
			// The connection is opened before the mode switch and is disposed of when the block
			// exits.
			using (ConnectBase connectBase = new ConnectBase(instanceName, baseName, string.Empty, string.Empty, ConnectionType.SqlAdminConnectionWithTimeout))
			{
				connectBase.Open();
				// Pour pouvoir agir sur la base en gestion multi users il faut au préalable passer celle-ci en gestion multiusers
				new SqlHelper().SetMultiUserDataBase(connectBase, baseName);
			}
		}

		/// <summary>
		/// Retourne la chaîne de connexion associée à un nom de base sqlServer à partir d' un nom d'hôte et d'un nom de base
		/// </summary>
		/// <param name="fullHostName">Le nom de l'hôte complet (instance sqlServer change d'écriture selon la version de sqlServer).</param>
		/// <param name="baseName">Le nom de la base.</param>
		/// <param name="timeout">Le délai maxi en s avant de lancer une exception.</param>
		/// <returns>Connection string de la base.</returns>
		public static string GetConnectionString(string fullHostName, string baseName, int timeout)
		{
			return SqlHelper.GetConnectionStringWithAdminIP(fullHostName, baseName, timeout);
		}

		/// <summary>
		/// Retourne la chaîne de connexion associée à un nom de base sqlServer à partir d' un nom d'hôte et d'un nom de base
		/// </summary>
		/// <param name="hostName">Le nom de l'hôte sans le nom de l'instance sqlServer.</param>
		/// <param name="baseName">Le nom de la base.</param>
		/// <param name="instanceName">Le nom de l'instance sqlServer (ne pas utilsier Instances implicites: mettre MSSQLSERVER).</param>
		/// <returns>Connection string de la base.</returns>
		public static string GetConnectionString(string hostName, string baseName, string instanceName)
		{
			return GetConnectionString(hostName, baseName, instanceName, 15);
		}

		/// <summary>
		/// Retourne la chaîne de connexion associée à un nom de base sqlServer à partir d' un nom d'hôte et d'un nom de base
		/// </summary>
		/// <param name="hostName">Le nom de l'hôte sans le nom de l'instance sqlServer.</param>
		/// <param name="baseName">Le nom de la base.</param>
		/// <param name="instanceName">Le nom de l'instance sqlServer (ne pas utilsier Instances implicites: mettre MSSQLSERVER).</param>
		/// <param name="timeout">Le délai maxi en s avant de lancer une exception.</param>
		/// <returns>Connection string de la base.</returns>
		public static string GetConnectionString(string hostName, string baseName, string instanceName, int timeout)
		{
			// The host name and instance name are joined as host\instance. For example, "SRV" and
			// "MSSQLSERVER" give "SRV\MSSQLSERVER".
			return GetConnectionString(hostName + "\\" + instanceName, baseName, timeout);
		}

		#endregion Methodes ConnectionString

		#region Methode AttachBase

		/// <summary>
		/// Attache une base de données SQLServer existante 
		/// <para>Avec l'AttachDB, log et fisiques dans le même repertoire.</para>
		/// </summary>
		/// <param name="physicalBaseName">Le nom physique de la base de données à attacher.</param>
		/// <param name="baseDir">Le répertoire ou doit reposer la base de données.</param>
		public static void AttachBase(string physicalBaseName, string baseDir)
		{
			AttachBase(physicalBaseName, physicalBaseName, baseDir, null);
		}

		/// <summary>
		/// Attache une base de données SQLServer existante
		/// <para>Avec l'AttachDB, log et fisiques dans le même repertoire.</para>
		/// </summary>
		/// <param name="physicalBaseName">Le nom physique de la base de données à attacher.</param>
		/// <param name="logicalBaseName">Le nom logique de la base de données à attacher.</param>
		/// <param name="baseDir">Le répertoire ou doit reposer la base de données.</param>
		public static void AttachBase(string physicalBaseName, string logicalBaseName, string baseDir)
		{
			AttachBase(physicalBaseName, logicalBaseName, baseDir, null);
		}

		/// <summary>
		/// Attache une base de données SQLServer existante
		/// <para>Avec l'AttachDB, log et fisiques dans le même repertoire.</para>
		/// </summary>
		/// <param name="physicalBaseName">Le nom physique de la base de données à attacher (sans extension).</param>
		/// <param name="logicalBaseName">Le nom logique de la base de données à attacher.</param>
		/// <param name="baseDir">Le répertoire ou doit reposer la base de données.</param>
		/// <param name="dataSource">DataSource du serveur</param>
		public static void AttachBase(string physicalBaseName, string logicalBaseName, string baseDir, string dataSource)
		{
			// The same directory is used for both the data file and the log.
			AttachBase(physicalBaseName, logicalBaseName, baseDir, baseDir, dataSource);
		}

		/// <summary>
		/// Attache une base de données SQLServer existante.
		/// </summary>
		/// <param name="physicalBaseName">Le nom physique de la base de données à attacher (sans extension).</param>
		/// <param name="logicalBaseName">Le nom logique de la base de données à attacher.</param>
		/// <param name="baseDataDir">Le répertoire ou doit reposer le fichier physique de la base de données.</param>
		/// <param name="baseLogDir">Le répertoire ou doit reposer le fichier de log de la base de données.</param>
		/// <param name="dataSource">DataSource du serveur</param>
		public static void AttachBase(string physicalBaseName, string logicalBaseName, string baseDataDir, string baseLogDir, string dataSource)
		{			
			AttachBase(physicalBaseName, logicalBaseName, baseDataDir, baseLogDir, null, false, dataSource);
		}

        /// <summary>
        /// Attache une base de données SQLServer existante.
        /// </summary>
        /// <param name="physicalBaseName">Le nom physique de la base de données à attacher (sans extension).</param>
        /// <param name="logicalBaseName">Le nom logique de la base de données à attacher.</param>
        /// <param name="baseDataDir">Le répertoire ou doit reposer le fichier physique de la base de données.</param>
        /// <param name="baseLogDir">Le répertoire ou doit reposer le fichier de log de la base de données.</param>
        /// <param name="ndfFiles">Liste des fichier NDF.</param>
        /// <param name="dataSource">DataSource du serveur</param>
        public static void AttachBase(string physicalBaseName, string logicalBaseName, string baseDataDir, string baseLogDir, IDictionary<string, string> ndfFiles, string dataSource)
        {
            AttachBase(physicalBaseName, logicalBaseName, baseDataDir, baseLogDir, ndfFiles, false, dataSource);
        }

        /// <summary>
        /// Attache une base de données SQLServer existante.
        /// </summary>
        /// <param name="physicalBaseName">Le nom physique de la base de données à attacher (sans extension).</param>
        /// <param name="logicalBaseName">Le nom logique de la base de données à attacher.</param>
        /// <param name="baseDataDir">Le répertoire ou doit reposer le fichier physique de la base de données.</param>
        /// <param name="baseLogDir">Le répertoire ou doit reposer le fichier de log de la base de données ou celui de rebuild le log.</param>
        /// <param name="ndfFiles">Liste des chemins physiques des autres fichiers de la base</param>
        /// <param name="rebuildLog">Recréer le log.</param>
        /// <param name="dataSource">DataSource du serveur</param>
        public static void AttachBase(string physicalBaseName, string logicalBaseName, string baseDataDir, string baseLogDir, IDictionary<string, string> ndfFiles, bool rebuildLog, string dataSource)
        {
            // Each operation clears the shared Errors list on entry. The list is static and
            // unsynchronized, so concurrent calls overwrite each other's errors.
            Errors.Clear();
            try
            {
                SqlHelper sqlHelper = new SqlHelper(dataSource);

                // The log file name is always derived from the physical name plus "_log". For
                // example, "Base" gives "Base_log".
                sqlHelper.AttachBase(logicalBaseName, physicalBaseName, baseDataDir, baseLogDir, physicalBaseName + "_log", ndfFiles, rebuildLog);
            }
            catch (SqlHelperException ex)
            {
                Errors.Add(ex.Source);
                Errors.Add(ex.Message);
                Errors.Add("-----");
            }
            catch (SqlException ex)
            {
                Errors.Add(ex.Source);
                Errors.Add(ex.Message);
                Errors.Add("-----");
            }
        }
        #endregion

        #region Methode CreateMaintenancePlan		

        /// <summary>
		/// Création des taches de maintenance du serveur de gestions des bases SQLserver.
		/// </summary>
		/// <param name="dataSource">DataSource du serveur</param>
		public static void CreateMaintenancePlan(string dataSource)
		{
			Errors.Clear();
			try
			{
				SqlHelper sqlHelper = new SqlHelper(dataSource);
				sqlHelper.CreateMaintenancePlan("");
			}
			catch (SqlHelperException ex)
			{
				Errors.Add(ex.Source);
				Errors.Add(ex.Message);
				Errors.Add("-----");
			}
			catch (SqlException ex)
			{
				Errors.Add(ex.Source);
				Errors.Add(ex.Message);
				Errors.Add("-----");
			}
		}
		#endregion

		#region Methode ControlDataBaseBackups
		/// <summary>
		/// Vérifie la validité des sauvegardes générées par les taches de maintenance.
		/// </summary>
		/// <param name="instanceName">Nom du serveur.</param>
		/// <param name="completeCheckUp">Contrôl approfondi des sauvegardes (recherche dans tous les répertoires du SGBD).</param>
		/// <returns>le résultat des contrôles.</returns>
		public static Collection<DataBaseBackupResult> ControlDataBaseBackups(string instanceName, bool completeCheckUp)
		{
			Errors.Clear();
			Collection<DataBaseBackupResult> result = null;
			try
			{
				result = SqlHelper.ControlDataBaseBackups(instanceName, completeCheckUp);
			}
			catch (SqlHelperException ex)
			{
				Errors.Add(ex.Source);
				Errors.Add(ex.Message);
				Errors.Add("-----");
			}
			catch (SqlException ex)
			{
				Errors.Add(ex.Source);
				Errors.Add(ex.Message);
				Errors.Add("-----");
			}

			return result;
		}
		#endregion

		#region Methode CreateMaintenanceJobs
		/// <summary>
		/// Création des tâches de maintenance du serveur de gestions des bases SQLserver.
		/// </summary>
		/// <param name="dataSource">DataSource du serveur</param>
		/// <param name="folder">repartoire comote de stockage des backups</param>
		public static void CreateMaintenanceJobs(string dataSource, string folder)
		{
			Errors.Clear();
			try
			{
				SqlHelper sqlHelper = new SqlHelper(dataSource);
				// The folder is checked from the server's side through the helper before the jobs
				// are created. When it is missing, a localized error is recorded and no job is
				// created.
				if (sqlHelper.ExistDirectory(folder))
				{
					sqlHelper.CreateMaintenanceJobs(folder);
				}
				else
				{
					Errors.Add(FrameworkResources.Instance.GetString("Errors.FolderNotFound"));
					Errors.Add("-----");
				}
			}
			catch (SqlHelperException ex)
			{
				Errors.Add(ex.Source);
				Errors.Add(ex.Message);
				Errors.Add("-----");
			}
			catch (SqlException ex)
			{
				Errors.Add(ex.Source);
				Errors.Add(ex.Message);
				Errors.Add("-----");
			}
		}
		#endregion

		#region Methode RestoreServiceBroker		

		/// <summary>
		/// Restore le service broker d'une base.
		/// </summary>
		/// <param name="dataSource">DataSource du serveur</param>
		/// <param name="baseName">Le nom de base</param>
		public static void RestoreServiceBroker(string dataSource, string baseName)
		{
			Errors.Clear();
			try
			{
				SqlHelper sqlHelper = new SqlHelper(dataSource);
				sqlHelper.ServiceBrokerCommand(baseName, "RESTORE");
			}
			catch (SqlHelperException ex)
			{
				Errors.Add(ex.Source);
				Errors.Add(ex.Message);
				Errors.Add("-----");
			}
			catch (SqlException ex)
			{
				Errors.Add(ex.Source);
				Errors.Add(ex.Message);
				Errors.Add("-----");
			}
		}
		#endregion

		#region Methode UpdateCommonBase		

		/// <summary>
		/// update de la base commune du serveur 
		/// </summary>
		/// <param name="dataSource">DataSource du serveur</param>
		public static void UpdateCommonBase(string dataSource)
		{
			// Unlike most methods here, Errors is not cleared first, so messages from earlier
			// calls remain in the list.
			try
			{
				SqlHelper sqlHelper = new SqlHelper(dataSource);
				BusinessResult result = sqlHelper.UpgradeCommonBase();
				if (result.HasViolations())
				{
					Errors.Add(result.GetAllViolationMessages());
					Errors.Add("-----");
				}
			}
			catch (SqlHelperException ex)
			{
				Errors.Add(ex.Source);
				Errors.Add(ex.Message);
				Errors.Add("-----");
			}
			catch (SqlException ex)
			{
				Errors.Add(ex.Source);
				Errors.Add(ex.Message);
				Errors.Add("-----");
			}
		}
		#endregion

		#region Methode DetachBase

		/// <summary>
		/// Détache une base de données SQLServer existante
		/// </summary>
		/// <param name="baseName">Le nom logique de la base de données à détacher.</param>
		public static void DetachBase(string baseName)
		{
			DetachBase(baseName, null);
		}

		/// <summary>
		/// Détache une base de données SQLServer existante.
		/// </summary>
		/// <param name="baseName">Le nom logique de la base de données à détacher.</param>
		/// <param name="dataSource">DataSource du serveur</param>
		public static void DetachBase(string baseName, string dataSource)
		{
			Errors.Clear();
			try
			{
				SqlHelper sqlHelper = new SqlHelper(dataSource);
				// The file path is read before any state change, because the existence test below
				// depends on it.
				string fileName = sqlHelper.GetDatabaseFile(baseName);
				//en mode suspect on ne peut detacher que si le mdf n existe pas (suite operation backup restore avec erreur)
				if (!sqlHelper.ExistFile(fileName) && (sqlHelper.CheckBaseState(baseName) == (int)DataBaseState.RecoveryPending))
				{
					sqlHelper.DropBase(baseName);
				}
				else
				{
					sqlHelper.DetachDataBase(baseName, true);
				}
			}
			catch (Exception ex)
			{
				Errors.Add(ex.Source);
				Errors.Add(ex.Message);
				Errors.Add("-----");
			}
		}
		#endregion

		#region methodes MetaData

		/// <summary>
		/// Updates the or create extended property.
		/// </summary>
		/// <param name="dataSource">DataSource du serveur</param>
		/// <param name="baseName">Name of the dataBase.</param>
		/// <param name="key">The key.</param>
		/// <param name="value">The value.</param>
		public static void UpdateOrCreateExtendedProperty(string dataSource, string baseName, string key, object value)
		{
			Errors.Clear();
			try
			{
				SqlHelper sqlHelper = new SqlHelper(dataSource);
				//On test l'existance de la clé en tentant de la mettre à jour.
				//si update échoue on la crée sinon on la met à jour
				try
				{
					sqlHelper.UpdateMetaData(baseName, key, value);
				}
				catch (SqlException)
				{
					sqlHelper.AddMetaData(baseName, key, value);
				}
			}
			catch (SqlHelperException ex)
			{
				Errors.Add(ex.Source);
				Errors.Add(ex.Message);
				Errors.Add("-----");
			}
			catch (SqlException ex)
			{
				Errors.Add(ex.Source);
				Errors.Add(ex.Message);
				Errors.Add("-----");
			}
		}

		/// <summary>
		/// Deletes the extended property.
		/// </summary>
		/// <param name="dataSource">DataSource du serveur</param>
		/// <param name="baseName">Name of the dataBase.</param>
		/// <param name="key">The key.</param>
		public static void DeleteExtendedProperty(string dataSource, string baseName, string key)
		{
			Errors.Clear();
			try
			{
				SqlHelper sqlHelper = new SqlHelper(dataSource);
				sqlHelper.DeleteMetaData(baseName, key);
			}
			catch (SqlHelperException ex)
			{
				Errors.Add(ex.Source);
				Errors.Add(ex.Message);
				Errors.Add("-----");
			}
			catch (SqlException ex)
			{
				Errors.Add(ex.Source);
				Errors.Add(ex.Message);
				Errors.Add("-----");
			}
		}
		#endregion

		#region Method DeleteBase

		/// <summary>
		/// Supprime une base de données SQLServer existante.
		/// </summary>
		/// <param name="baseName">Le nom logique de la base de données à supprimer.</param>
		/// <param name="dataSource">DataSource du serveur</param>
		public static void DeleteBase(string baseName, string dataSource)
		{
			Errors.Clear();
			try
			{
				SqlHelper sqlHelper = new SqlHelper(dataSource);
				if (sqlHelper.CheckBaseState(baseName) != (int)DataBaseState.NotFound)
				{
					sqlHelper.DeleteBase(baseName);
				}
			}
			catch (SqlHelperException ex)
			{
				Errors.Add(ex.Source);
				Errors.Add(ex.Message);
				Errors.Add("-----");
			}
			catch (SqlException ex)
			{
				Errors.Add(ex.Source);
				Errors.Add(ex.Message);
				Errors.Add("-----");
			}
		}

		/// <summary>
		/// Supprime une base de données SQLServer existante.
		/// </summary>
		/// <param name="baseName">Le nom logique de la base de données à supprimer.</param>
		public static void DeleteBase(string baseName)
		{
			DeleteBase(baseName, null);
		}
		#endregion

		#region Methode RebuildIndex

		/// <summary>
		/// Rebuilds all indexes of all tables of the specified database.
		/// </summary>
		/// <param name="baseName">Name of the dataBase.</param>
		public static void RebuildIndex(string baseName)
		{
			RebuildIndex(baseName, null);
		}

		/// <summary>
		/// Rebuilds all indexes of all tables of the specified database.
		/// </summary>
		/// <param name="baseName">Name of the dataBase.</param>
		/// <param name="dataSource">DataSource du serveur</param>
		public static void RebuildIndex(string baseName, string dataSource)
		{
			// Errors is not cleared here. This lets FullBackUp collect the failures of every base
			// in one list.
			try
			{
				SqlHelper sqlHelper = new SqlHelper(dataSource);
				sqlHelper.RebuildIndex(baseName);
			}
			catch (Exception exception)
			{
				Errors.Add(exception.Source);
				Errors.Add(exception.Message);
				Errors.Add("-----");
			}
		}
		#endregion

		#region Methode RebuildPartialIndex

		/// <summary>
		/// Rebuilds some tables of the specified database.
		/// </summary>
		/// <param name="baseName">Name of the data base.</param>
		/// <param name="fileTablesPath">Path of the file containing the name of tables (1 per line).</param>
		public static void RebuildPartialIndex(string baseName, string fileTablesPath)
		{
			RebuildPartialIndex(baseName, fileTablesPath, null);
		}

		/// <summary>
		/// Rebuilds some tables of the specified database.
		/// </summary>
		/// <param name="baseName">Name of the data base.</param>
		/// <param name="fileTablesPath">Path of the file containing the name of tables (1 per line).</param>
		/// <param name="dataSource">DataSource du serveur</param>      
		public static void RebuildPartialIndex(string baseName, string fileTablesPath, string dataSource)
		{
			Errors.Clear();
			string tables;

			try
			{
				// When the file cannot be read, the error is recorded and the method returns
				// before any rebuild is attempted.
				using (StreamReader reader = new StreamReader(fileTablesPath))
				{
					tables = reader.ReadToEnd();
				}
			}
			catch (Exception exception)
			{
				Errors.Add(exception.Source);
				Errors.Add(exception.Message);
				Errors.Add("-----");

				return;
			}

			// Table names may be separated by CRLF line breaks or by semicolons. A bare LF is not
			// split, so a file with Unix line endings reads as a single name unless it also uses
			// semicolons.
			tables = tables.Replace("\r\n", ";");

			string[] tablesNames = tables.Split(new char[] { ';' });
			foreach (string item in tablesNames)
			{
				// Empty entries, such as those left by a trailing line break or a doubled
				// separator, are skipped. Each name is trimmed before use, and a failure on one
				// table is recorded while the next table is still processed.
				if (!string.IsNullOrEmpty(item))
				{
					try
					{
						SqlHelper sqlHelper = new SqlHelper(dataSource);
						sqlHelper.RebuildIndex(baseName, item.Trim());
					}
					catch (Exception exception)
					{
						Errors.Add(exception.Source);
						Errors.Add(exception.Message);
						Errors.Add("-----");
					}
				}
			}
		}
		#endregion

		#region Methode CheckBaseIntegrity

		/// <summary>
		/// Vérifie l'intégrité de la base de données SQLServer .
		/// </summary>
		/// <param name="baseName">Le nom logique de la base a tester.</param>
		/// <returns>Toujours -1.</returns>
		public static int CheckBaseIntegrity(string baseName)
		{
			return CheckBaseIntegrity(baseName, null);
		}

		/// <summary>
		/// Vérifie l'intégrité de la base de données SQLServer .
		/// </summary>
		/// <param name="baseName">Le nom logique de la base a tester.</param>
		/// <param name="dataSource">DataSource du serveur</param>
		/// <returns>Toujours -1.</returns>
		public static int CheckBaseIntegrity(string baseName, string dataSource)
		{
			Errors.Clear();
			try
			{
				SqlHelper sqlHelper = new SqlHelper(dataSource);
				sqlHelper.CheckIntegrity(baseName);
			}
			catch (Exception exception)
			{
				Errors.Add(exception.Source);
				Errors.Add(exception.Message);
				Errors.Add("-----");
			}

			// The result never carries the check outcome; callers must inspect Errors.
			return -1;
		}
		#endregion

		#region Methode CheckBaseAttachment

		/// <summary>
		/// Vérifie que la base de données SQLServer indiquée est bien référencée par le serveur.
		/// </summary>
		/// <param name="baseName">Le nom logique de la base à vérifier.</param>
		public static void CheckBaseAttachment(string baseName)
		{
			CheckBaseAttachment(baseName, null);
		}

		/// <summary>
		/// Vérifie que la base de données SQLServer indiquée est bien référencée par le serveur.
		/// </summary>
		/// <param name="baseName">Le nom logique de la base à vérifier.</param>
		/// <param name="dataSource">DataSource du serveur</param>
		public static int CheckBaseAttachment(string baseName, string dataSource)
		{
			Errors.Clear();
			// The value -1 is returned when the state could not be read. The overload without
			// dataSource drops this value.
			int result = -1;
			try
			{
				SqlHelper sqlHelper = new SqlHelper(dataSource);
				result = sqlHelper.CheckBaseState(baseName);
			}
			catch (Exception exception)
			{
				Errors.Add(exception.Source);
				Errors.Add(exception.Message);
				Errors.Add("-----");
			}

			return result;
		}
		#endregion

		#region Methode GetTablesFromDatabase

		/// <summary>
		/// Retourne la liste des tables relatives a la base.
		/// </summary>
		/// <param name="baseName">Le nom logique de la base dont on souhaite retourner la liste des tables.</param>
		/// <returns>la liste des tables de la base</returns>
		public static List<string> GetTablesFromDatabase(string baseName)
		{
			return GetTablesFromDatabase(baseName, null);
		}

		/// <summary>
		/// Retourne la liste des tables relatives a la base.
		/// </summary>
		/// <param name="baseName">Le nom logique de la base dont on souhaite retourner la liste des tables.</param>
		/// <param name="dataSource">DataSource du serveur</param>
		/// <returns>la liste des tables de la base</returns>
		public static List<string> GetTablesFromDatabase(string baseName, string dataSource)
		{
			Errors.Clear();
			List<string> result = new List<string>();
			try
			{
				SqlHelper sqlHelper = new SqlHelper(dataSource);
				result = sqlHelper.GetTablesFromDatabase(baseName);
			}
			catch (Exception exception)
			{
				Errors.Add(exception.Source);
				Errors.Add(exception.Message);
				Errors.Add("-----");
			}

			return result;
		}
		#endregion

		#region Methode CheckBaseState

		/// <summary>
		/// Retourne un flag d'état de la base (enum DataBaseState).
		/// </summary>
		/// <param name="baseName">Le nom logique de la base à vérifier.</param>
		/// <returns>un flag d'état de la base (enum DataBaseState)</returns>
		public static int CheckBaseState(string baseName)
		{
			return CheckBaseState(baseName, null);
		}

		/// <summary>
		/// Retourne un flag d'état de la base (enum DataBaseState).
		/// </summary>
		/// <param name="baseName">Le nom logique de la base à vérifier.</param>
		/// <param name="dataSource">DataSource du serveur</param>
		/// <returns>un flag d'état de la base (enum DataBaseState)</returns>
		public static int CheckBaseState(string baseName, string dataSource)
		{
			Errors.Clear();
			// The value 0 is returned if the helper throws before a state has been read.
			int result = 0;
			try
			{
				SqlHelper sqlHelper = new SqlHelper(dataSource);
				result = sqlHelper.CheckBaseState(baseName);

				// A missing base is turned into an exception so that a localized message is
				// recorded in Errors. The NotFound code is still returned.
				if (result == (int)DataBaseState.NotFound)
				{
					throw new Exception(FrameworkResources.Instance.GetString("Errors.DataBaseNotFound"));
				}
			}
			catch (Exception exception)
			{
				Errors.Add(exception.Source);
				Errors.Add(exception.Message);
				Errors.Add("-----");
			}

			return result;
		}
		#endregion

		#region Methode SetOnlineDatabase

		/// <summary>
		/// Passage en mode ONLINE de la base.
		/// </summary>
		/// <param name="baseName">Le nom logique de la base à déverrouiller.</param>
		/// <param name="dataSource">DataSource du serveur</param>
		public static void SetOnlineDatabase(string baseName, string dataSource)
		{
			Errors.Clear();
			try
			{
				SqlHelper sqlHelper = new SqlHelper(dataSource);
				sqlHelper.SetOnlineDatabase(baseName);
			}
			catch (Exception exception)
			{
				Errors.Add(exception.Source);
				Errors.Add(exception.Message);
				Errors.Add("-----");
			}
		}

		/// <summary>
		/// Passage en mode ONLINE de la base.
		/// </summary>
		/// <param name="baseName">Le nom logique de la base à déverrouiller.</param>
		public static void SetOnlineDatabase(string baseName)
		{
			SetOnlineDatabase(baseName, null);
		}
		#endregion

		#region Methode SetOfflineDatabase

		/// <summary>
		/// Passage en mode OFFLINE de la base.
		/// </summary>
		/// <param name="baseName">Le nom logique de la base à verrouiller.</param>
		/// <param name="dataSource">DataSource du serveur</param>
		public static void SetOfflineDatabase(string baseName, string dataSource)
		{
			Errors.Clear();
			try
			{
				SqlHelper sqlHelper = new SqlHelper(dataSource);
				sqlHelper.SetOfflineDatabase(baseName, true);
			}
			catch (Exception exception)
			{
				Errors.Add(exception.Source);
				Errors.Add(exception.Message);
				Errors.Add("-----");
			}
		}

		/// <summary>
		/// Passage en mode OFFLINE de la base.
		/// </summary>
		/// <param name="baseName">Le nom logique de la base à verrouiller.</param>
		public static void SetOfflineDatabase(string baseName)
		{
			SetOfflineDatabase(baseName, null);
		}
		#endregion

		#region Methode FullBackUp

		/// <summary>
		/// Génère un fichier de sauvegarde pour toutes les bases référencées.
		/// </summary>
		public static void FullBackUp()
		{
			FullBackUp(null, false);
		}

		/// <summary>
		/// Génère un fichier de sauvegarde pour toutes les bases référencées.
		/// </summary>
		/// <param name="simpleBackupFileName">Si <c>true</c>, le fichier de backup aura une nomenclature simple sans préfixe et date de backup.</param>
		public static void FullBackUp(bool simpleBackupFileName)
		{
			FullBackUp(null, simpleBackupFileName);
		}

		/// <summary>
		/// Génère un fichier de sauvegarde pour toutes les bases référencées.
		/// </summary>
		/// <param name="dataSource">DataSource du serveur</param>
		/// <param name="simpleBackupFileName">Si <c>true</c>, le fichier de backup aura une nomenclature simple sans préfixe et date de backup.</param>
		public static void FullBackUp(string dataSource, bool simpleBackupFileName)
		{
			Errors.Clear();
			try
			{
				SqlHelper sqlHelper = new SqlHelper(dataSource);
				Dictionary<string, string> bases = sqlHelper.GetBases();

				foreach (KeyValuePair<string, string> item in bases)
				{
					// The base named IW-Master is compared ordinally and case-sensitively and is
					// always left out of the full backup. Each other base has its indexes rebuilt
					// before it is backed up.
					if (!string.Equals(item.Key, "IW-Master", StringComparison.Ordinal))
					{
						// Both calls below catch their own errors and append to Errors without
						// clearing it. A failure on one base therefore does not stop the loop, and
						// every failure stays in the list.
						RebuildIndex(item.Key, dataSource);
						GenerateBackUp(item.Key, item.Value, simpleBackupFileName, dataSource);
					}
				}
			}
			catch (Exception exception)
			{
				Errors.Add(exception.Source);
				Errors.Add(exception.Message);
				Errors.Add("-----");
			}
		}
		#endregion

		#region Shrink

		/// <summary>
		/// Recupère l'espace en fin de fichier
		/// </summary>
		/// <param name="dataSource">DataSource cible</param>
		/// <param name="dataBaseName">Le nom logique de la base à traiter.</param>
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public static void ShrinkDataBase(string dataSource, string dataBaseName)
		{
			Errors.Clear();

			try
			{
				// A null or empty dataSource is rejected here, and the rejection ends up in Errors
				// like any other failure. The other methods pass null through to the helper.
				Requires.NotNullOrEmpty(dataSource, "dataSource");

				SqlHelper sqlHelper = new SqlHelper(dataSource);
				BusinessResult result = sqlHelper.ShrinkDataBase(dataBaseName);

				if (result.HasViolations())
				{
					// No "-----" separator is added after the violation messages, unlike the other
					// methods.
					Errors.Add(result.GetAllViolationMessages());
				}
			}
			catch (Exception exception)
			{
				Errors.Add(exception.Source);
				Errors.Add(exception.Message);
				Errors.Add("-----");
			}
		}
		#endregion Shrink

		#region Methode GenerateBackUp

		/// <summary>
		/// Réalise une sauvegarde de la base de données ciblée.
		/// Le nom de la base est recherché par l'EP baseName, l'appel est effectué via la dataSource utilisée par le framework
		/// </summary>
		/// <param name="baseName">Nom de la base à sauvegarder: nom de repository.</param>
		/// <returns>Le nom du fichier généré</returns>
		public static string GenerateBackUp(string baseName)
		{
			return GenerateBackUp(baseName, false, null);
		}

		/// <summary>
		/// Réalise une sauvegarde de la base de données ciblée.
		/// Le nom de la base est recherché par l'EP baseName, l'appel est effectué via la dataSource utilisée par le framework
		/// </summary>
		/// <param name="baseName">Nom de la base à sauvegarder: nom de repository.</param>
		/// <param name="simpleBackupFileName">Si <c>true</c>, le fichier de backup aura une nomenclature simple sans préfixe et date de backup.</param>
		/// <returns>Le nom du fichier généré</returns>
		public static string GenerateBackUp(string baseName, bool simpleBackupFileName)
		{
			return GenerateBackUp(baseName, simpleBackupFileName, null);
		}

		/// <summary>
		/// Réalise une sauvegarde de la base de données ciblée.
		/// Le nom de la base est recherché par l'EP baseName, l'appel est effectué via la dataSource indiquée en paramètre
		/// </summary>
		/// <param name="baseName">Nom de la base à sauvegarder: nom de repository.</param>
		/// <param name="simpleBackupFileName">Si <c>true</c>, le fichier de backup aura une nomenclature simple sans préfixe et date de backup.</param>
		/// <param name="dataSource">DataSource cible</param>
		/// <returns>Le nom du fichier généré</returns>
		public static string GenerateBackUp(string baseName, bool simpleBackupFileName, string dataSource)
		{
			Errors.Clear();
			string backupFile = string.Empty;
			try
			{
				SqlHelper sqlHelper = new SqlHelper(dataSource);
				Dictionary<string, string> bases = sqlHelper.GetBases();

				// The base name lookup is an exact dictionary key match. When the base is absent,
				// an empty string is returned with no error recorded.
				if (bases != null && bases.ContainsKey(baseName))
				{
					backupFile = GenerateBackUp(baseName, bases[baseName], simpleBackupFileName, dataSource);
				}
			}
			catch (SqlHelperException ex)
			{
				Errors.Add(ex.Source);
				Errors.Add(ex.Message);
				Errors.Add("-----");
			}
			catch (SqlException ex)
			{
				Errors.Add(ex.Source);
				Errors.Add(ex.Message);
				Errors.Add("-----");
			}

			return backupFile;
		}

        /// <summary>
        /// Réalise une sauvegarde de la base de données ciblée.
        /// </summary>
        /// <param name="baseName">Nom logique de la base à sauvegarder: nom de repository.</param>
        /// <param name="basePath">chemin physique de la base à sauvegarder.</param>
        /// <param name="simpleBackupFileName">Si <c>true</c>, le fichier de backup aura une nomenclature simple sans préfixe et date de backup.</param>
        /// <param name="dataSource">DataSource du serveur</param>
        /// <returns>Le chemin physique du fichier généré</returns>
		private static string GenerateBackUp(string baseName, string basePath, bool simpleBackupFileName, string dataSource)
		{
			SqlHelper sqlHelper;
			string backupFile = string.Empty;
			try
			{
				sqlHelper = new SqlHelper(dataSource);
				// The base list is read again here even when the caller has just checked it, so a
				// base detached in between is skipped quietly. In that case the method returns an
				// empty string.
				if (sqlHelper.GetBases().ContainsKey(baseName))
				{
					// On enregistre un par serveur
					string backupDir = Path.GetDirectoryName(basePath);
					// The data file's directory is climbed one level and a sibling Backup folder
					// is used. For example, D:\Data\Base.mdf gives D:\Data\..\Backup\, which
					// resolves to D:\Backup\. The folder is created when it is missing.
					backupDir = Path.Combine(backupDir, "..\\Backup\\");
					if (!Directory.Exists(backupDir))
					{
						Directory.CreateDirectory(backupDir);
					}

					// Only the first path returned by the backup is used after this point, so it
					// must contain at least one entry. An empty array throws
					// IndexOutOfRangeException, and that exception is not among the types caught
					// below.
					string[] backupFiles = sqlHelper.BackupDatabase(baseName, backupDir, simpleBackupFileName);

					// Backup name
					backupFile = Path.GetFileName(backupFiles[0]);
					// The target is the backup file's own name placed directly in backupDir. The
					// file returned by the helper may sit in a subfolder of backupDir, which the
					// move then brings up to the top level.
					backupFile = Path.Combine(backupDir, backupFile);

					// Ne pas detecter si fichier similaire dans le repertoire, juste l'utile.
					if (!string.Equals(Path.GetFullPath(backupFiles[0]), Path.GetFullPath(backupFile), StringComparison.OrdinalIgnoreCase))
					{
						if (File.Exists(backupFile))
						{
							File.Delete(backupFile);
						}

						File.Move(backupFiles[0], backupFile);
					}

					// Forcer la purge des fichiers backup en trop.
					foreach (string folder in Directory.GetDirectories(backupDir))
					{
						// The subfolders are removed only after the move. Done earlier, the purge
						// would delete the freshly produced backup file along with them.
						DirectoryHelper.Delete(folder, true);
					}
				}
			}
			catch (SqlHelperException ex)
			{
				Errors.Add(ex.Source);
				Errors.Add(ex.Message);
				Errors.Add("-----");
			}
			catch (SqlException ex)
			{
				Errors.Add(ex.Source);
				Errors.Add(ex.Message);
				Errors.Add("-----");
			}

			return backupFile;
		}

		/// <summary>
		/// Réalise une sauvegarde de la base de données ciblée.
		/// </summary>
		/// <param name="baseName">Nom de la base à sauvegarder: nom de repository.</param>
		/// <param name="backupDirectory">Le répertoire ou écrire le backup</param>
		/// <param name="dataSource">DataSource du serveur</param>
		/// <param name="simpleBackupFileName">Si <c>true</c>, le fichier de backup aura une nomenclature simple sans préfixe et date de backup.</param> 
		/// <returns>Le nom du fichier généré</returns>		
		public static string BackupBase(string baseName, string backupDirectory, string dataSource, bool simpleBackupFileName)
		{
			Errors.Clear();
			try
			{
				SqlHelper sqlHelper = new SqlHelper(dataSource);

				if (!Directory.Exists(backupDirectory))
				{
					Directory.CreateDirectory(backupDirectory);
				}

				// The indexes are rebuilt before the backup, matching the order used in
				// FullBackUp. A failure here throws and prevents the backup.
				sqlHelper.RebuildIndex(baseName);

				// Only the file name from the helper's first result is kept and joined with
				// backupDirectory, and the file is not moved. The returned path is correct only
				// when the helper writes its file directly into that directory.
				string backupFile = Path.GetFileName(sqlHelper.BackupDatabase(baseName, backupDirectory, simpleBackupFileName)[0]);
				backupFile = Path.Combine(backupDirectory, backupFile);
				return backupFile;
			}
			catch (SqlHelperException ex)
			{
				Errors.Add(ex.Source);
				Errors.Add(ex.Message);
				Errors.Add("-----");
			}
			catch (SqlException ex)
			{
				Errors.Add(ex.Source);
				Errors.Add(ex.Message);
				Errors.Add("-----");
			}

			// The value null is returned after any caught failure. An error of another type
			// propagates to the caller instead.
			return null;
		}
		#endregion

		#region Methode RestoreBackUp

		/// <summary>
		/// Restore un backup.
		/// </summary>
		/// <param name="fileName">Le fichier depuis lequel on restore la base.</param>
		/// <param name="logicalBaseName">Le nom logique de la base.</param>
		public static void RestoreBackUp(string fileName, string logicalBaseName)
		{
			RestoreBackUp(fileName, logicalBaseName, string.Empty, null);
		}

		/// <summary>
		/// Restore un backup.
		/// </summary>
		/// <param name="fileName">Le fichier depuis lequel on restore la base.</param>
		/// <param name="logicalBaseName">Le nom logique de la base.</param>
		/// <param name="physicalBaseName">Le nom physique (le nom avec lequel sera attachée la base)</param>
		public static void RestoreBackUp(string fileName, string logicalBaseName, string physicalBaseName)
		{
			RestoreBackUp(fileName, logicalBaseName, physicalBaseName, null);
		}

		/// <summary>
		/// Restore un backup.
		/// </summary>
		/// <param name="fileName">Le fichier depuis lequel on restore la base.</param>
		/// <param name="logicalBaseName">Le nom logique de la base.</param>
		/// <param name="physicalBaseName">Le nom physique (le nom avec lequel sera attachée la base)</param>
		/// <param name="dataSource">DataSource du serveur</param>
		public static void RestoreBackUp(string fileName, string logicalBaseName,
			string physicalBaseName, string dataSource)
		{
			RestoreBackUp(fileName, logicalBaseName, physicalBaseName, string.Empty, string.Empty, null, dataSource);
		}

		/// <summary>
		/// Restores the back up.
		/// </summary>
		/// <param name="fileName">Name of the file.</param>
		/// <param name="logicalBaseName">Name of the logical base.</param>
		/// <param name="physicalBaseName">Name of the physical base.</param>
		/// <param name="basePath">The base path.</param>
		/// <param name="logPath">The log path.</param>
		/// <param name="ndfFiles">The NDF files.</param>
		/// <param name="dataSource">DataSource du serveur</param>
		public static void RestoreBackUp(string fileName, string logicalBaseName,
			string physicalBaseName, string basePath, string logPath, IDictionary<string, string> ndfFiles, string dataSource)
		{
			Errors.Clear();
			try
			{
				SqlHelper sqlHelper = new SqlHelper(dataSource);

				string folder = string.Empty;
				string actualBasePath = basePath;

				Dictionary<string, string> bases = sqlHelper.GetBases();

				// The server's default database directory is used only when no base path was
				// given. That default is then overridden below if the base already exists.
				if (string.IsNullOrEmpty(actualBasePath))
				{
					actualBasePath = sqlHelper.DatabaseDirectoryPath;
				}

				// When the logical name is already attached, the restore goes into the directory
				// of the existing data file, and any basePath argument is ignored.
				if (bases != null && bases.ContainsKey(logicalBaseName))
				{
					folder = bases[logicalBaseName];
					actualBasePath = Path.GetDirectoryName(PathUtils.GetPhysicalPath(folder));
				}
				// The folder value is computed but is not passed to the restore call.
				if (string.IsNullOrEmpty(folder))
				{
					// En local
					folder = Path.GetDirectoryName(fileName);
					folder = PathUtils.GetPhysicalPath(folder);
				}

				//check if the path exists
				if (!string.IsNullOrEmpty(actualBasePath) && !sqlHelper.ExistDirectory(actualBasePath))
				{
					//if the folder doesn't exists
					//we must create it
					sqlHelper.CreateDirectory(actualBasePath);
				}

				// The value 1200 is handed to the restore as a fixed argument; its unit is defined
				// by the helper.
				sqlHelper.RestoreBase(fileName, logicalBaseName, physicalBaseName, actualBasePath, logPath, ndfFiles, 1200, null);
			}
			catch (SqlHelperException ex)
			{
				Errors.Add(ex.Source);
				Errors.Add(ex.Message);
				Errors.Add("-----");
			}
			catch (SqlException ex)
			{
				Errors.Add(ex.Source);
				Errors.Add(ex.Message);
				Errors.Add("-----");
			}
		}

		/// <summary>
		/// Restore backup on suspect base.
		/// </summary>
		/// <param name="fileName">The backup file.</param>
		/// <param name="logicalBaseName">Name of the logical base.</param>
		/// <param name="physicalBaseName">Name of the physical base.</param>
		/// <param name="basePath">The base path.</param>
		/// <param name="logPath">The log path.</param>
		/// <param name="ndfFiles">The NDF files.</param>
		/// <param name="dataSource">DataSource du serveur</param>
		internal static void RestoreBackUpOnSuspectBase(string fileName, string logicalBaseName,
			string physicalBaseName, string basePath, string logPath, IDictionary<string, string> ndfFiles, string dataSource)
		{
			Errors.Clear();
			try
			{
				SqlHelper sqlHelper = new SqlHelper(dataSource);
				int stateBase = sqlHelper.CheckBaseState(logicalBaseName);

				if (stateBase == (int)DataBaseState.Suspect
					|| stateBase == (int)DataBaseState.EmergencyMode)
				{
					// Only a Suspect base is switched to emergency mode first. A base already in
					// emergency mode goes straight to the restore. A failed switch is recorded,
					// but the restore is still attempted.
					if (stateBase == (int)DataBaseState.Suspect)
					{
						//passer en emergence mode pour detacher
						string violation = string.Empty;
						if (!sqlHelper.SetEmergencyState(logicalBaseName, ref violation))
						{
							Errors.Add(violation);
						}
					}

					// The nested restore clears Errors again. Any violation added just above is
					// therefore lost before the restore runs.
					RestoreBackUp(fileName, logicalBaseName, physicalBaseName, basePath, logPath, ndfFiles, dataSource);
				}
				else
				{
					Errors.Add("La base n'est pas en état suspect.");
					Errors.Add("-----");
				}
			}
			catch (SqlHelperException ex)
			{
				Errors.Add(ex.Source);
				Errors.Add(ex.Message);
				Errors.Add("-----");
			}
			catch (SqlException ex)
			{
				Errors.Add(ex.Source);
				Errors.Add(ex.Message);
				Errors.Add("-----");
			}
		}
		#endregion

		#region Methode GetBases

		/// <summary>
		/// Retourne la liste des bases attachées au serveur de données.
		/// Cette version tient comptes des bases de données non actives.
		/// </summary>
		/// <param name="hostName">Nom du serveur</param>
		/// <param name="dataSource">DataSource du serveur</param>
		/// <returns>La liste des bases attachées au serveur de données</returns>
		[SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "hostName")]
		public static List<string> GetBases(string hostName, string dataSource)
		{
			// The hostName parameter is ignored; only dataSource selects the server.
			return GetBases(dataSource);
		}

		/// <summary>
		/// Retourne la liste des bases attachées au serveur de données.
		/// </summary>
		/// <param name="dataSource">DataSource du serveur</param>
		/// <returns>La liste des bases attachées au serveur de données</returns>
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		[SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
		public static List<string> GetBases(string dataSource)
		{
			Errors.Clear();
			List<string> result = new List<string>();
			try
			{
				SqlHelper sqlHelper = new SqlHelper(dataSource);

				Dictionary<string, string> bases = sqlHelper.GetBases();

				// Only the logical names are returned; the physical paths are discarded. A failure
				// yields an empty list, not null.
				foreach (KeyValuePair<string, string> item in bases)
				{
					result.Add(item.Key);
				}
			}
			catch (Exception exception)
			{
				Errors.Add(exception.Source);
				Errors.Add(exception.Message);
				Errors.Add("-----");
			}

			return result;
		}

		#endregion

		#region CheckAttachmentResult

		/// <summary>
		/// Retourne le resultat de la comparaison d'une structure de version pour la base
		/// </summary>
		/// <param name="baseVersion">The base version.</param>
		/// <param name="dataSource">DataSource du serveur</param>
		/// <returns>
		/// AttachmentVersionCompatibilityResult
		/// </returns>
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public static AttachmentVersionCompatibilityResult? CheckAttachmentResult(int baseVersion, string dataSource)
		{
			Errors.Clear();
			try
			{
				SqlHelper sqlHelper = new SqlHelper(dataSource);
				// The value null is returned whenever the helper throws, and the error is then
				// found in Errors.
				return sqlHelper.CheckAttachmentResultForVersion(baseVersion);
			}
			catch (Exception exception)
			{
				Errors.Add(exception.Source);
				Errors.Add(exception.Message);
				Errors.Add("-----");
			}

			return null;
		}
		#endregion

		#region Sql Server Version

		/// <summary>
		/// Retourne la version sql du mdf demandé.
		/// </summary>
		/// <param name="mdfFile">Le nom du mdf<remarks>renseigner le chemin physique du fichier</remarks></param>
		/// <param name="dataSource">DataSource du serveur</param>
		/// <returns>La version sql du fichier, -1 en cas d'erreur</returns>
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public static int GetDatabaseFileSqlVersion(string mdfFile, string dataSource)
		{
			Errors.Clear();
			// The value -1 is returned both when an exception is thrown and when the helper
			// reports violations.
			int result = -1;

			try
			{
				SqlHelper sqlHelper = new SqlHelper(dataSource);
				BusinessResult<int> itemResult = sqlHelper.GetDatabaseFileSqlVersion(mdfFile);

				if (itemResult.IsSuccess)
				{
					result = itemResult.Value;
				}
				else
				{
					Errors.Add(itemResult.GetAllViolationMessages());
					Errors.Add("-----");
				}
			}
			catch (Exception exception)
			{
				Errors.Add(exception.Source);
				Errors.Add(exception.Message);
				Errors.Add("-----");
			}

			return result;
		}
		#endregion Sql Server Version

		#region Methodes SA Connexion

		/// <summary>
		/// Teste la connexion avec les droits SA
		/// </summary>
		/// <param name="hostName">Server Name</param>
		/// <param name="instanceName">Instance Name</param>
		/// <param name="connectionString">Chaine mdp user SA</param>
		/// <returns>Le résultat du test de connexion</returns>
		[SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Login")]
		[SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "2#")]
		public static ConnexionSqlServerTestResult TestSqlServerSALogin(string hostName, string instanceName, ref string connectionString)
		{
			Errors.Clear();
			string msg = string.Empty;

			// No handler is installed here, so exceptions from the helper reach the caller. Only
			// the message filled in by the test is copied into Errors.
			SqlHelper sqlHelper = new SqlHelper(hostName, instanceName);
			ConnexionSqlServerTestResult isServerFree = sqlHelper.TestSqlServerSALogin(ref connectionString, ref msg);
			if (!string.IsNullOrEmpty(msg))
			{
				Errors.Add(msg);
				Errors.Add("-----");
			}

			return isServerFree;
		}

		#endregion Methodes SA Connexion

		#region Methodes Admin Connexion

		/// <summary>
		/// Teste la connexion avec les droits ADMIN
		/// </summary>
		/// <param name="hostName">Server Name</param>
		/// <param name="instanceName">Instance Name</param>
		/// <param name="connectionString">Chaine mdp user Admin</param>
		/// <returns>Le résultat du test de connexion</returns>
		[SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Login")]
		[SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "2#")]
		public static ConnexionSqlServerTestResult TestSqlServerAdminLogin(string hostName, string instanceName, ref string connectionString)
		{
			Errors.Clear();
			string msg = string.Empty;

			SqlHelper sqlHelper = new SqlHelper(hostName, instanceName);
			ConnexionSqlServerTestResult result = sqlHelper.TestSqlServerAdminLogin(ref connectionString, ref msg);
			if (!string.IsNullOrEmpty(msg))
			{
				Errors.Add(msg);
				Errors.Add("-----");
			}

			return result;
		}

		/// <summary>
		/// Active le login SqlServer Admin pour Win2003
		/// Attention aux acces admin shared directories de windows server
		/// \\Server\c$\
		/// </summary>
		/// <param name="hostName">Server Name</param>
		/// <param name="instanceName">Instance Name</param>
		/// <param name="connectionString">Chaine mdp user Admin</param>
		/// <returns>Le résultat du test de connexion</returns>
		[SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Login")]
		[SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "2#")]
		public static ConnexionSqlServerTestResult TestSqlServerIntegratedSecurityLogin(string hostName, string instanceName, ref string connectionString)
		{
			Errors.Clear();
			string msg = string.Empty;

			SqlHelper sqlHelper = new SqlHelper(hostName, instanceName);
			ConnexionSqlServerTestResult result = sqlHelper.TestSqlServerIntegratedSecurityLogin(ref connectionString, ref msg);
			if (!string.IsNullOrEmpty(msg))
			{
				Errors.Add(msg);
				Errors.Add("-----");
			}

			return result;
		}

		/// <summary>
		/// Modifie le mot de passe Admin.
		/// </summary>
		/// <param name="hostName">Server Name</param>
		/// <param name="instanceName">Instance Name</param>
		/// <returns>Le nouveau mot de passe des comptes Framework utilisé</returns>
		public static string ResetSqlServerAdminPassword(string hostName, string instanceName)
		{
			Errors.Clear();

			try
			{
				SqlHelper sqlHelper = new SqlHelper(hostName, instanceName);
				return sqlHelper.ResetSqlServerAdminPassword();
			}
			catch (SqlHelperException exception)
			{
				// InnerException is read without a check. A SqlHelperException raised with no
				// inner exception therefore throws NullReferenceException from inside this
				// handler.
				Errors.Add(exception.InnerException.Source);
				Errors.Add(exception.Message);
				Errors.Add("-----");
				// On failure the exception message is returned in place of a password, so callers
				// cannot tell the two apart from the return value alone.
				return exception.Message;
			}
		}

		/// <summary>
		/// Modifie le mot de passe SA.
		/// </summary>
		/// <param name="hostName">Server Name</param>
		/// <param name="instanceName">Instance Name</param>
		/// <returns>Le nouveau mot de passe des comptes Framework utilisé</returns>
		public static string ResetSqlServerSAPassword(string hostName, string instanceName)
		{
			Errors.Clear();

			try
			{
				SqlHelper sqlHelper = new SqlHelper(hostName, instanceName);
				return sqlHelper.ResetSqlServerSAPassword();
			}
			catch (SqlHelperException exception)
			{
				Errors.Add(exception.InnerException.Source);
				Errors.Add(exception.Message);
				Errors.Add("-----");
				return exception.Message;
			}
		}
		#endregion Methodes Admin Connexion

		#region Reparation

		/// <summary>
		/// Repare une base de donnée.
		/// </summary>
		/// <param name="dataSource">DataSource cible</param>
		/// <param name="baseName">Nom de la base à réparée</param>
		/// <returns>True si succes</returns>
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		public static bool RepairDataBase(string dataSource, string baseName)
		{
			Errors.Clear();
			try
			{
				SqlHelper sqlHelper = new SqlHelper(dataSource);
				return sqlHelper.RepairDatabase(baseName);
			}
			catch (Exception ex)
			{
				// Source is not recorded here, and the separator has six dashes, unlike the
				// others.
				Errors.Add(ex.Message);
				Errors.Add("------");
			}

			return false;
		}
		#endregion Reparation

		#region Version Base

		/// <summary>
		/// Récupère la version en base d'une base
		/// </summary>
		/// <param name="radicalApp">enumeration sur applications</param>
		/// <returns>Version la base </returns>
		[SuppressMessage("Microsoft.Globalization", "CA1309:UseOrdinalStringComparison", MessageId = "System.String.Equals(System.String,System.StringComparison)")]
		public static System.Version GetVersionOfDataBaseMultiApp(RadicalApplication radicalApp)
		{
			System.Version returnValue = null;

			using (ConnectBase connectBase = ConnectBase.Create())
			{
				SqlHelper sqlHelper = new SqlHelper(connectBase.CurrentConnection.DataSource);

				BaseExtendedProperties baseExProp = null;
				foreach (BaseExtendedProperties ep in sqlHelper.SelectDataBasesFromExPropKeyValuesProcSto(null, 0).Select(element => element))
				{
					// Only the entry for the database of the current connection is considered. The
					// first one found that matches is used.
					if (ep != null
						&& ep.DataBaseName.Equals(connectBase.CurrentDatabase, StringComparison.InvariantCultureIgnoreCase)
						&& ep.ExtendedProperties.ContainsKey("ApplicationName"))
					{
						string apName = ep.ExtendedProperties["ApplicationName"];
						// The last two characters of the stored application name are matched,
						// case-insensitively, against the first two characters of the enum
						// member's name. For example, a stored name ending in "Ab" matches a
						// member named "Abc". The first matching entry wins.
						if (!string.IsNullOrEmpty(apName) && apName.Length >= 2 && radicalApp.ToString().Length >= 2
						&& apName.Substring(apName.Length - 2).Equals(radicalApp.ToString().Substring(0, 2), StringComparison.InvariantCultureIgnoreCase))
						{
							baseExProp = ep;
							break;
						}
					}
				}

				//une instance de base de donnée
				if (baseExProp != null && baseExProp.ExtendedProperties.ContainsKey("VersionBase"))
				{
					string strVersion = baseExProp.ExtendedProperties["VersionBase"];
					if (!string.IsNullOrEmpty(strVersion))
					{
						returnValue = new System.Version(strVersion);
					}
				}
			}

			return returnValue;
		}

		/// <summary>
		/// Récupère la version en base d'une base
		/// </summary>
		/// <param name="applicationName">Nom Application</param>
		/// <returns>Version la base </returns>
		[SuppressMessage("Microsoft.Globalization", "CA1309:UseOrdinalStringComparison", MessageId = "System.String.Equals(System.String,System.StringComparison)")]
		public static System.Version GetVersionOfDataBaseMultiApp(string applicationName)
		{
			System.Version returnValue = null;

			using (ConnectBase connectBase = ConnectBase.Create())
			{
				SqlHelper sqlHelper = new SqlHelper(connectBase.CurrentConnection.DataSource);

				BaseExtendedProperties baseExProp = null;
				foreach (BaseExtendedProperties ep in sqlHelper.SelectDataBasesFromExPropKeyValuesProcSto(null, 0).Select(element => element))
				{
					if (ep != null
						&& ep.DataBaseName.Equals(connectBase.CurrentDatabase, StringComparison.InvariantCultureIgnoreCase)
						&& ep.ExtendedProperties.ContainsKey("ApplicationName"))
					{
						string apName = ep.ExtendedProperties["ApplicationName"];
						// The application name is compared whole and case-insensitively, unlike
						// the two-character match in the overload above.
						if (!string.IsNullOrEmpty(apName) && apName.Equals(applicationName, StringComparison.InvariantCultureIgnoreCase))
						{
							baseExProp = ep;
							break;
						}
					}
				}

				//une instance de base de donnée
				if (baseExProp != null && baseExProp.ExtendedProperties.ContainsKey("VersionBase"))
				{
					string strVersion = baseExProp.ExtendedProperties["VersionBase"];
					if (!string.IsNullOrEmpty(strVersion))
					{
						returnValue = new System.Version(strVersion);
					}
				}
			}

			return returnValue;
		}
		#endregion

		#region attendre la fin des connexions
		/// <summary>
		/// Vérification des connexions actives sur la base demandée.
		/// </summary>
		/// <param name="baseName">Le nom de la base à checker.</param>
		/// <param name="datasource">DataSource du serveur</param>
		/// <returns>Indique la persence d'autre connectés sur la base cible</returns>
		public static bool CheckActiveConnections(string baseName, string datasource)
		{
			int nbConnections = new SqlHelper(datasource).GetNumberOfConnections(baseName);
			// The result is true when any connection is open on the base, including a negative
			// count.
			return nbConnections != 0;
		}
		#endregion

		#region Variables
		/// <summary>
		/// Contient la liste des erreurs enregistrées lors de l'exécution des méthodes.
		/// </summary>
		public static List<string> Errors = new List<string>();
		#endregion
	}
}
