using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Transactions;
using Lanlavik.Configuration;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.Data.SqlClient;
using Lanlavik.Diagnostics;
using Lanlavik.Progiciel.Data.DatabaseUtils;
using Lanlavik.Progiciel.Startup;

namespace Lanlavik.Progiciel.Data.Domain
{
	/// <summary>
	/// Classe d'aide à la gestion des domaines.
	/// </summary>
	public static class DomainSqlHelper
	{
		private const string MULTIAPPLICATION_DATABASE_TAG = "Schema";

		private static readonly object _padlock = new object();

		// Participants to the Singleton pattern
		private static IDomainLocationSearchProvider _domainLocationSearchProviderInstance = null;

		/// <summary>
		/// The provider is created once, with double-checked locking. The UseDomainCache setting is
		/// read only on the first access, so changing it later has no effect.
		/// </summary>
		private static IDomainLocationSearchProvider DomainLocationSearchProviderInstance
		{
			get
			{
				if (_domainLocationSearchProviderInstance == null)
				{
					lock (_padlock)
					{
						if (_domainLocationSearchProviderInstance == null)
						{
							// is domain cache functionality available?
							if (SetupParameters.Default.Service.UseDomainCache.Value)
							{
								_domainLocationSearchProviderInstance = new DomainLocationSearchWithProcStoAndCacheProvider();
							}
							else
							{
								_domainLocationSearchProviderInstance = new DomainLocationSearchWithFullProcStoProvider();
							}
						}
					}
				}

				return _domainLocationSearchProviderInstance;
			}
		}

		/// <summary>
		/// Renvoi le statut d'un domaine
		/// </summary>
		/// <param name="applicationInfo"></param>
		/// <param name="dataBaseVersion"></param>
		/// <returns></returns>
		public static DatabaseStatus GetDomainStatus(ApplicationDescription applicationInfo, string dataBaseVersion)
		{
			// A null or empty version is treated as a database older than the application
			// supports, not as an error.
			if (string.IsNullOrEmpty(dataBaseVersion))
			{
				return DatabaseStatus.UnderVersion;
			}

			// System.Version needs at least a major and a minor part, so a bare number such as
			// "12" is turned into "12.0" before parsing. A string that still does not parse throws
			// from the Version constructor.
			if (!dataBaseVersion.Contains('.'))
			{
				dataBaseVersion = string.Format(CultureInfo.InvariantCulture, "{0}.0", dataBaseVersion);
			}

			Version databaseVersion = new Version(dataBaseVersion);

			return GetDomainStatus(applicationInfo, databaseVersion);
		}

		/// <summary>
		/// Renvoi le statut d'un domaine
		/// </summary>
		/// <param name="applicationInfo"></param>
		/// <param name="dataBaseVersion"></param>
		/// <returns></returns>
		public static DatabaseStatus GetDomainStatus(ApplicationDescription applicationInfo, Version dataBaseVersion)
		{
			// The minimum is checked before the maximum, so a version below VersionBaseMin is
			// UnderVersion even if the bounds are inverted. Example: with min 2.0 and max 3.1,
			// version 1.9 gives UnderVersion, 3.1 gives Upgraded, 3.2 gives OverVersion, and 2.5
			// gives Upgradable.
			var versionBaseMinCompare = VersionUtils.Compare(dataBaseVersion, new Version(applicationInfo.VersionBaseMin));
			if (versionBaseMinCompare < 0)
			{
				return DatabaseStatus.UnderVersion;
			}

			var versionBaseMaxCompare = VersionUtils.Compare(dataBaseVersion, new Version(applicationInfo.VersionBaseMax));
			if (versionBaseMaxCompare == 0)
			{
				return DatabaseStatus.Upgraded;
			}
			
			if (versionBaseMaxCompare > 0)
			{
				return DatabaseStatus.OverVersion;
			}
			
			return DatabaseStatus.Upgradable;
		}

		/// <summary>
		/// Renvoi la liste des domaines du progiciel en fonction des bases dataSources.
		/// </summary>
		/// <param name="dataSources"></param>
		/// <param name="applicationName"></param>
		/// <returns></returns>
		public static IEnumerable<DomainLocation> GetApplicationDomains(string[] dataSources, string applicationName)
		{
			return DomainLocationSearchProviderInstance.GetApplicationDomains(dataSources, applicationName);
		}

		/// <summary>
		/// Renvoi la liste des domaines du progiciel en fonction des bases dataSources et leur domainId.
		/// </summary>
		/// <param name="dataSources"></param>
		/// <param name="applicationName"></param>
		/// <param name="domainId"></param>
		/// <returns></returns>
		public static IEnumerable<DomainLocation> GetApplicationDomains(string[] dataSources, string applicationName, int domainId)
		{
			return DomainLocationSearchProviderInstance.GetApplicationDomains(dataSources, applicationName, domainId);
		}

		/// <summary>
		/// Renvoi la liste des domaines du progiciel en fonction des bases dataSources et du
		/// clientId de licence.
		/// </summary>
		/// <param name="dataSources"></param>
		/// <param name="applicationName"></param>
		/// <param name="clientId"></param>
		/// <returns></returns>
		public static IEnumerable<DomainLocation> GetApplicationDomains(string[] dataSources, string applicationName, string clientId)
		{
			return DomainLocationSearchProviderInstance.GetApplicationDomains(dataSources, applicationName, clientId);
		}

		/// <summary>
		/// Renvoi la liste des domaines du pore en fonction des bases dataSources et du
		/// clientId de licence pour un dataSet.
		/// </summary>
		/// <param name="dataSources"></param>
		/// <param name="applicationName"></param>
		/// <param name="dataSetLabel"></param>
		/// <param name="clientId"></param>
		/// <returns></returns>
		public static IEnumerable<DomainLocation> GetApplicationDomains(string[] dataSources, string applicationName, string dataSetLabel, string clientId)
		{
			return DomainLocationSearchProviderInstance.GetApplicationDomains(dataSources, applicationName, dataSetLabel, clientId);
		}

		/// <summary>
		/// Renvoi la description d'un domaine en fonction des bases dataSources et du
		/// jeu de données dataSetLabel.
		/// </summary>
		/// <param name="dataSources"></param>
		/// <param name="applicationName"></param>
		/// <param name="dataSetLabel"></param>
		/// <param name="domainId"></param>
		/// <returns></returns>
		public static DomainLocation GetApplicationDomain(string[] dataSources, string applicationName, string dataSetLabel, int domainId)
		{
			return DomainLocationSearchProviderInstance.GetApplicationDomain(dataSources, applicationName, dataSetLabel, domainId);
		}

		/// <summary>
		/// Récupère le clientId du domaine pour le pore courant
		/// </summary>
		/// <param name="domainLocation"></param>
		/// <param name="applicationName"></param>
		/// <returns></returns>
		public static string GetProviderClientIdForCurrentDomain(DomainLocation domainLocation, string applicationName)
		{
			using (var sqlConnection = new Connect(domainLocation.DataSource, domainLocation.DataBaseName, string.Empty, string.Empty, ConnectionType.OleDb).CurrentConnection)
			{
				sqlConnection.Open();
				using (var sqlCommand = sqlConnection.CreateCommand("SELECT ProviderClientId FROM IP.Licence WHERE ApplicationName = @ApplicationName and DomainId=@DomainId and ClientId=ProviderClientId"))
				{
					sqlCommand.Parameters.Add(SqlParameterHelper.GetParameter("DomainId", domainLocation.Id));
					sqlCommand.Parameters.Add(SqlParameterHelper.GetParameter("ApplicationName", applicationName));
					// ExecuteScalar returns null when no licence row matches, so the result is
					// null in that case.
					return (string)sqlCommand.ExecuteScalar();
				}
			}
		}

		/// <summary>
		/// Récupère le clientId du domaine pour le pore courant
		/// </summary>
		/// <param name="domainId"></param>
		/// <param name="applicationName"></param>
		/// <returns></returns>
		public static string GetProviderClientIdForCurrentDomain(int domainId, string applicationName)
		{
			using (Connect connect = new Connect(ConnectionType.OleDb))
			{
				connect.Open();
				var query = "SELECT ProviderClientId FROM IP.Licence WHERE ApplicationName = @ApplicationName and DomainId=@DomainId and ClientId=ProviderClientId";
				using (var sqlCommand = connect.CreateSqlCommand(query))
				{
					sqlCommand.Parameters.Add(SqlParameterHelper.GetParameter("DomainId", domainId));
					sqlCommand.Parameters.Add(SqlParameterHelper.GetParameter("ApplicationName", applicationName));
					return (string)sqlCommand.ExecuteScalar();
				}
			}
		}

		/// <summary>
		/// Crée un domaine dans une base de données
		/// </summary>
		/// <param name="dataSource"></param>
		/// <param name="logicalDataBaseName"></param>
		/// <param name="applicationInfo"></param>
		/// <param name="newDomain"></param>
		/// <param name="domainInitialization"></param>
		/// <param name="dbCreationContext"></param>
		/// <param name="canWriteInExistingDataBase"></param>
		/// <param name="isMultiAppliCompatible"></param>
		/// <param name="br"></param>
		/// <returns></returns>
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "2")]
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "9")]
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		public static DomainLocation CreateDomainInDataBase(
			string dataSource,
			string logicalDataBaseName,
			ApplicationDescription applicationInfo,
			DomainDescription newDomain,
			IDomainInitialization domainInitialization,
			DataBaseCreationContext dbCreationContext,
			bool canWriteInExistingDataBase,
			bool isMultiAppliCompatible,
			out BusinessResult br)
		{
			return CreateDomainInDataBase(dataSource, logicalDataBaseName, applicationInfo, newDomain, string.Empty, domainInitialization, dbCreationContext, canWriteInExistingDataBase, isMultiAppliCompatible, out br);
		}

		/// <summary>
		/// Crée un domaine dans une base de données.
		/// </summary>
		/// <param name="dataSource"></param>
		/// <param name="logicalDataBaseName"></param>
		/// <param name="applicationInfo"></param>
		/// <param name="newDomain"></param>
		/// <param name="dataSetLabel"></param>
		/// <param name="domainInitialization"></param>
		/// <param name="dbCreationContext"></param>
		/// <param name="canWriteInExistingDataBase"></param>
		/// <param name="isMultiAppliCompatible"></param>
		/// <param name="br"></param>
		/// <returns></returns>
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "2")]
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "9")]
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		public static DomainLocation CreateDomainInDataBase(
			string dataSource,
			string logicalDataBaseName,
			ApplicationDescription applicationInfo,
			DomainDescription newDomain,
			string dataSetLabel,
			IDomainInitialization domainInitialization,
			DataBaseCreationContext dbCreationContext,
			bool canWriteInExistingDataBase,
			bool isMultiAppliCompatible,
			out BusinessResult br)
		{
			SqlHelper dbHelper = new SqlHelper(dataSource);

			br = new BusinessResult();

			// When writing into an existing database is not allowed, an existing database stops
			// the creation with a DatabaseExist violation.
			if (!canWriteInExistingDataBase)
			{
				if (dbHelper.ExistBase(logicalDataBaseName))
				{
					br.Violations.Add(BusinessErrorKinds.DatabaseRef.DatabaseExist, BusinessViolationLevel.Error, "Errors.DatabaseExist", logicalDataBaseName);
					return null;
				}
			}

			// Any earlier DatabaseExist violation is removed before the existence check is made
			// again.
			br.Clear(BusinessErrorKinds.DatabaseRef.DatabaseExist);
			bool dbAlreadyExists = dbHelper.ExistBase(logicalDataBaseName);

			if (!dbAlreadyExists)
			{
				// Création de la base des données et de son enregistrement dans la base iw
				BusinessResult createDb = CreateDatabase(dataSource, logicalDataBaseName, isMultiAppliCompatible, domainInitialization, dbCreationContext, applicationInfo, dataSetLabel);

				if (!createDb.IsSuccess)
				{
					br.Merge(createDb);
					return null;
				}
			}
			else
			{
				// Vérification / mise à niveau des schemas
				DataBaseManager.UpgradeOrCreateFrameworkSchemas(dataSource, logicalDataBaseName);
				SetDatabaseMetadata(dataSource, logicalDataBaseName, isMultiAppliCompatible, applicationInfo, dataSetLabel);
			}

			// The domain row is added in both cases. dbAlreadyExists tells the next step whether
			// it may delete the database when it fails.
			BusinessResult<DomainLocation> resultingDomain = CreateDomainOnExistingDatabase(dataSource, dbAlreadyExists, isMultiAppliCompatible, logicalDataBaseName, domainInitialization, dbCreationContext, dataSetLabel, applicationInfo, newDomain);

			if (resultingDomain.IsSuccess)
			{
				return resultingDomain.Value;
			}
			else
			{
				br.Merge(resultingDomain);
				return null;
			}
		}
		
		[SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "dataSetLabel")]
		public static BusinessResult<DomainLocation> CreateDomainOnExistingDatabase(
			string dataSource,
			bool dbAlreadyExists,
			bool isMultiAppliCompatible,
			string logicalDataBaseName,
			IDomainInitialization domainInitialization,
			DataBaseCreationContext dbCreationContext,
			string dataSetLabel,
			ApplicationDescription applicationInfo,
			DomainDescription newDomain)
		{
			SqlHelper dbHelper = new SqlHelper(dataSource);
			BusinessResult<DomainLocation> result = new BusinessResult<DomainLocation>();

			// The arguments are validated only after dbHelper and result are built, but before any
			// database work.
			if (domainInitialization == null)
			{
				throw new ArgumentNullException("domainInitialization");
			}

			if (applicationInfo == null)
			{
				throw new ArgumentNullException("applicationInfo");
			}

			// Création d'un nouveau domaine

			// Déclenchement des requêtes spécifiques d'initialisation de la base si le domaine en créé la base ou si la base est déjà multiappli compatible
			// Dans certains cas (Transporteur, Chantier) les bases sont déjà créées du fait de l'existence d'un domaine FA-H, mais elles n'ont
			// pas de domaine de base. Du coup on doit déclencher les requêtes spécifique à la base du domaine ex BDD_TRANSPORTEUR_10
			DataBaseCreationMode dbCreationType = domainInitialization.ApplicationDataBaseCreationMode;

			bool executeDbScripts = !dbAlreadyExists || // Si la base n'est pas encore là
				dbCreationType != DataBaseCreationMode.FromFiles || // Ou Ce n'est pas une copie de base de réf
				(dbAlreadyExists & isMultiAppliCompatible); // Ou la base est multiappli et déjà là

			if (executeDbScripts)
			{
				// Vérification / mise à niveau des schemas
				DataBaseManager.UpgradeOrCreateFrameworkSchemas(dataSource, logicalDataBaseName);

				IEnumerable<string> resourceNames = domainInitialization.GetDataBaseInitializationSqlRequests(dbCreationContext);

				if (resourceNames != null)
				{
					foreach (string resourceName in resourceNames)
					{
						try
						{
							dbHelper.ExecuteScriptStream(resourceName, logicalDataBaseName);
						}
						catch (SqlException e)
						{
							SqlExceptionHandler.Analyze(e, result);

							// Si la base n'existait pas, la supprimer
							if (!dbAlreadyExists)
							{
								dbHelper.DeleteBase(logicalDataBaseName);
							}

							// The first script that fails stops the loop. Scripts that already ran
							// are not rolled back.
							return result;
						}
					}
				}

				// The FromCode initialization runs after the resource scripts. A violation in it
				// returns at once, and the domain row is not added.
				if (dbCreationType == DataBaseCreationMode.FromCode)
				{
					BusinessResult initializationResult = domainInitialization.GetDataBaseInitializationByCode(dbCreationContext, dataSource, logicalDataBaseName);
					result.Merge(initializationResult);

					if (initializationResult.HasViolations())
					{
						return result;
					}
				}
			}

			// Ajouter dans le 'Vrai' IW la description du domaine
			try
			{
				IEnumerable<DomainDescription> domains = GetDomainsOfBase(dataSource, logicalDataBaseName);

				// The domain row is inserted only if no row with the same Id exists, so running
				// this twice for the same domain does not insert it twice.
				if (EnumerableHelper.IsNullOrEmpty<DomainDescription>(domains) || !domains.Any(item => item.Id == newDomain.Id))
				{
					AddDomainToApplicationDataBase(dataSource, logicalDataBaseName, newDomain);
				}
			}
			catch (SqlException sqlException)
			{
				result.Violations.Add(BusinessErrorKinds.DatabaseRef.SqlExecutionError, BusinessViolationLevel.Error, "Errors.SqlExecutionError");

				// Dépilement des traitements en rollback
				// Si la base n'a pas été créée la suppression sera inhibée
				// Si la base n'existait pas, la supprimer
				if (!dbAlreadyExists)
				{
					dbHelper.DeleteBase(logicalDataBaseName);
				}

				SqlExceptionHandler.Analyze(sqlException, result);

				return result;
			}

			// Cas général
			return result;
		}

		/// <summary>
		/// Création d'une base de données applicative pour le domaine dans le serveur spécifié,
		/// et insertion du domaine dans la table ip.domain de la nouvelle base.
		/// Cette méthode crée la base de données, si nécessaire par copie d'une base de référence.
		/// Si la base de données existe déjà, cette méthode ne crée pas de base mais complète l'initialisation.
		/// </summary>
		/// <param name="dataSource"></param>
		/// <param name="logicalDataBaseName"></param>
		/// <param name="isMultiAppliCompatible"></param>
		/// <param name="domainInitialization"></param>
		/// <param name="dbCreationContext"></param>
		/// <param name="applicationInfo"></param>
		/// <param name="datasetLabel"></param>
		/// <returns></returns>
		public static BusinessResult CreateDatabase(string dataSource, string logicalDataBaseName, bool isMultiAppliCompatible, IDomainInitialization domainInitialization, DataBaseCreationContext dbCreationContext, ApplicationDescription applicationInfo, string datasetLabel)
		{
			if (domainInitialization == null)
			{
				throw new ArgumentNullException("domainInitialization");
			}

			SqlHelper sqlHandler = new SqlHelper(dataSource);
			BusinessResult br = new BusinessResult();

			// application logical dataBase mdf (physical) path name
			string appLogicalDataBaseMdfPath = string.Format(CultureInfo.InvariantCulture, "{0}\\{1}.mdf", sqlHandler.DatabaseDirectoryPath, logicalDataBaseName);

			DataBaseCreationMode creationMode = domainInitialization.ApplicationDataBaseCreationMode;

			switch (creationMode)
			{
				case DataBaseCreationMode.FromFiles:
					// Création de la base par copie de bdd de référence
					DataBaseFiles dbReferenceFiles = domainInitialization.GetApplicationDataBaseReferenceFiles(dbCreationContext);
					// An empty reference data file name skips the copy and leaves br without
					// violations, so the method goes on to upgrade the schemas and write metadata
					// on a database that this branch did not create.
					if (!string.IsNullOrEmpty(dbReferenceFiles.DataFileName))
					{
						CreateApplicationDataBaseByCopy(dataSource, logicalDataBaseName, appLogicalDataBaseMdfPath, dbReferenceFiles, applicationInfo, out br);
					}

					break;

				case DataBaseCreationMode.FromScript:
				case DataBaseCreationMode.FromCode:
					// Création de la base par exécution de scripts
					CreateApplicationDataBaseFromScratch(dataSource, logicalDataBaseName, appLogicalDataBaseMdfPath, applicationInfo, out br);
					break;

				// Any creation mode other than FromFiles, FromScript or FromCode throws instead of
				// returning a result.
				default:
					// Type de base de données non implémentée
					throw new InvalidOperationException(string.Format(CultureInfo.CurrentCulture, "ApplicationDataBaseCreationMode value {0} not implemented", creationMode));
			}

			// A DatabaseExist violation means the database was already there before this call, so
			// it must not be deleted. Any other violation deletes the half-created database, if it
			// exists, before returning.
			if (br.HasViolations() && !br.HasViolations(BusinessErrorKinds.DatabaseRef.DatabaseExist))
			{
				// Detruire la base existante si il y a une une erreur fatale pendant 
				// ajout à la base principale, reset à la base de référence historique.
				if (sqlHandler.ExistBase(logicalDataBaseName))
				{
					sqlHandler.DeleteBase(logicalDataBaseName);
				}

				return br;
			}

			// Vérification / mise à niveau des schemas
			DataBaseManager.UpgradeOrCreateFrameworkSchemas(dataSource, logicalDataBaseName);
			SetDatabaseMetadata(dataSource, logicalDataBaseName, isMultiAppliCompatible, applicationInfo, datasetLabel);

			return br;
		}

		private static void SetDatabaseMetadata(string dataSource, string logicalDataBaseName, bool isMultiAppliCompatible, ApplicationDescription applicationInfo, string datasetLabel)
		{
			SqlHelper sqlHandler = new SqlHelper(dataSource);

			BaseExtendedProperties baseExtendedProperties = sqlHandler.GetExtendedPropertiesOfCurrentDataBase(logicalDataBaseName);
			// A null label is stored as an empty string, so the DataSetLabel property is always
			// written with a value.
			datasetLabel = datasetLabel ?? string.Empty;

			// Ajout de l'applications name ou mise à jour (cas d'une base FA-H crée sur un pore)
			if (isMultiAppliCompatible)
			{
				if (baseExtendedProperties == null || !baseExtendedProperties.ExtendedProperties.ContainsKey("ApplicationName"))
				{
					sqlHandler.AddMetaData(logicalDataBaseName, "ApplicationName", MULTIAPPLICATION_DATABASE_TAG);
				}
				else
				{
					sqlHandler.UpdateMetaData(logicalDataBaseName, "ApplicationName", MULTIAPPLICATION_DATABASE_TAG);

					// Si la base de donnée a pu être utilisé avec un pore pour chaque application qui l'utilise, alors le tag VersionBase n'était pas ajouté.
					// Ce tag est supprimé dès que la base est utilisée avec FA-H pour ne pas polluer l'ouverture avec la méthode ApplicationDomainExplorer.ActionOpenClick => FindBaseApplication
					if (baseExtendedProperties.ExtendedProperties.ContainsKey("VersionBase"))
					{
						// A voir si il peut y avoir une exception
						sqlHandler.DeleteMetaData(logicalDataBaseName, "VersionBase");
					}
				}

				// Ajout du libellé du data set ou mis à jour (cas d'une base FA-H crée sur un pore par un autre pore)
				if ((baseExtendedProperties == null) || !baseExtendedProperties.ExtendedProperties.ContainsKey("DataSetLabel"))
				{
					sqlHandler.AddMetaData(logicalDataBaseName, "DataSetLabel", datasetLabel);
				}
				else
				{
					sqlHandler.UpdateMetaData(logicalDataBaseName, "DataSetLabel", datasetLabel);
				}
			}
			else
			{
				// Ajout de l'application name si Creation de base de crée sur une librairie Pore
				if (baseExtendedProperties == null || !baseExtendedProperties.ExtendedProperties.ContainsKey("ApplicationName"))
				{
					// VersionBase is written together with ApplicationName, so a database that
					// already has an ApplicationName never gets its VersionBase refreshed here.
					if (applicationInfo != null)
					{
						sqlHandler.AddMetaData(logicalDataBaseName, "ApplicationName", applicationInfo.ApplicationName);
						sqlHandler.AddMetaData(logicalDataBaseName, "VersionBase", applicationInfo.VersionBaseMax);
					}
				}

				// Ajout du libellé du data set
				if (baseExtendedProperties == null || !baseExtendedProperties.ExtendedProperties.ContainsKey("DataSetLabel"))
				{
					sqlHandler.AddMetaData(logicalDataBaseName, "DataSetLabel", datasetLabel);
				}
			}
		}

		public static void CreateApplicationDataBaseFromScratch(string dataSource, string logicalBaseName, string physicalBaseFullPath, ApplicationDescription applicationInfo, out BusinessResult br)
		{
			SqlHelper sqlHandler = new SqlHelper(dataSource);

			br = new BusinessResult();

			if (sqlHandler.ExistBase(logicalBaseName))
			{
				br.Violations.Add(BusinessErrorKinds.DatabaseRef.DatabaseExist, BusinessViolationLevel.Error, "Errors.DatabaseExist", logicalBaseName);
				return;
			}

			// Création de la base
			sqlHandler.CreateBase(logicalBaseName, physicalBaseFullPath);
		}

		[SuppressMessage("Microsoft.Performance", "CA1804:RemoveUnusedLocals", MessageId = "sqlHandler")]
		public static void CreateApplicationDataBaseByCopy(string dataSource, string logicalBaseName, string physicalBaseFullPath, DataBaseFiles dbReferenceFiles, ApplicationDescription applicationInfo, out BusinessResult br)
		{
			SqlHelper sqlHandler = new SqlHelper(dataSource);
			br = new BusinessResult();

			string physicalDirectoryDst = sqlHandler.DatabaseDirectoryPath;
			string physicalLogDirectory = sqlHandler.DatabaseDirectoryLogPath;
			string logFilename = logicalBaseName + "_log";
			string physicalLogFilename = logFilename + ".ldf";
			string physicalLogPath = physicalLogDirectory + "\\" + physicalLogFilename;

			// Arrêt soit
			// - Si le file group est absent
			// - Si il existe un file group portant le même nom que la nouvelle base de données
			// - S'il existe au moins une base de données avec le chemin + filename fichier data spécifié
			// - S'il existe au moins une base de données avec le chemin + filename fichier log spécifié
			try
			{
				// Any existing database with this name stops the copy before files are touched, so
				// the files of an existing database are never overwritten.
				if (sqlHandler.ExistBase(logicalBaseName))
				{
					br.Violations.Add(BusinessErrorKinds.DatabaseRef.DatabaseExist, BusinessViolationLevel.Error, ResourceTypes.Errors, "Errors.DatabaseExist", logicalBaseName);
					return;
				}

				string dataSourceFilename = physicalDirectoryDst + "\\" + dbReferenceFiles.DataFileName;
				if (sqlHandler.ExistFile(dataSourceFilename))
				{
					sqlHandler.CopyFiles(dataSourceFilename, physicalBaseFullPath);
				}
				else
				{
					br.Violations.Add(BusinessErrorKinds.DatabaseRef.DatabaseRefDoesNotExist, BusinessViolationLevel.Error, ResourceTypes.Errors, "Errors.DatabaseRefNotFound", dbReferenceFiles.DataFileName);
					return;
				}

				// The log file is optional. When no log file name is given, only the data file is
				// copied, and the attach step must work without a copied log.
				if (br.IsSuccess && !string.IsNullOrEmpty(dbReferenceFiles.LogFileName))
				{
					string logSourceFilename = physicalDirectoryDst + "\\" + dbReferenceFiles.LogFileName;
					if (sqlHandler.ExistFile(logSourceFilename))
					{
						sqlHandler.CopyFiles(logSourceFilename, physicalLogPath);
					}
					else
					{
						br.Violations.Add(BusinessErrorKinds.DatabaseRef.DatabaseRefDoesNotExist, BusinessViolationLevel.Error, ResourceTypes.Errors, "Errors.LogbaseRefNotFound", dbReferenceFiles.LogFileName);
						return;
					}
				}

				// Attachement des fichiers physiques aux bases de données logiques
				sqlHandler.AttachBase(logicalBaseName, logicalBaseName, physicalDirectoryDst, sqlHandler.DatabaseDirectoryLogPath, logFilename);

				// Données copiées (cas des bases références FA-H), on force le renouvellement des connections et de la pool de connections sur ces bases
				// afin de pouvoir satisfaire aux vérifications à suivre.
				// Nota : Les instances ConnexionInfo en cours conservent une reference sur leur SqlConnection, garant 
				// du maintien dans la pool même en cas de close de connection. Les appels de ces instances doivent donc 
				// être terminés.
				new ConnectBase(dataSource, logicalBaseName, string.Empty, string.Empty, ConnectionType.OleDb).ClearPool();

				// Vérification de la collation de la base qui doit être Latin1_General_CI_AS pour être compatible avec les collation utilisées pour les
				// colonnes de tables liées à IW (telles que IP.Client, View_HIERARCHIE, ...) de type sysname.
				// Si la collation est différente, les lectures SQL de ces colonnes deviennent impossibles et la fonction d'organisation d'espace lance une exception.
				// Nota : ce défaut est rencontré en version 2010 (Inbox 2012064288)
				try
				{
					using (ConnectBase sqlConnection = new ConnectBase(dataSource, logicalBaseName, string.Empty, string.Empty, ConnectionType.OleDb))
					{
						sqlConnection.Open();

						// chercher la collation de la base de données
						string dataBaseCollation = string.Empty;
						var collationCommand = sqlConnection.CreateSqlCommand("SELECT TOP 1 collation_name FROM sys.databases WHERE name = @Name");
						collationCommand.Parameters.Add(SqlParameterHelper.GetParameter("Name", logicalBaseName));
						object collationValue = collationCommand.ExecuteScalar();
						if (collationValue != null)
						{
							dataBaseCollation = collationValue.ToString();
						}

						string expectedCollationStr = "Latin1_General_CI_AS";
						// A wrong collation is recorded only as a warning, so br.IsSuccess is not
						// affected and the new database is kept.
						if (String.Compare(expectedCollationStr, dataBaseCollation, StringComparison.OrdinalIgnoreCase) != 0)
						{
							// Ne plus signaler le problème comme une erreur bloquante, mais comme un warning.
							// En effet, le traitement à suivre sera le même que si une erreur bloquante était placée (rollback sur les bases crées, sur le nouveau domaine, ...).
							// Le reçu modifié avec l'inbox 2019070285 corrige cette erreur. Les traitements concernés ont déjà été revus ou le seront :
							// PHARE 18.24.10 cette erreur devient un simple Warning.
							// PHARE 2020 SP0 [EC 2020-147] : la version de référence 18.24.10 n'est pas maintenue en 2020. Le reçu modifie toutes les versions vers SQL_Server_CI_AS.

							Trace.WriteLine(br.Violations.Add(BusinessErrorKinds.DatabaseRef.DatabaseWrongCollation, BusinessViolationLevel.Warning, ResourceTypes.Errors, "Errors.DatabaseCreationWrongCollation", logicalBaseName, dbReferenceFiles.DataFileName, dataBaseCollation, expectedCollationStr).Message);
						}
					}
				}
				catch (SqlException e)
				{
					// Si une exception, malheureusement, on loggue que le test a échoué. Une conséquence plus tard peut arriver si la collation est n'est pas la bonne.
					Trace.Write(e, string.Format(CultureInfo.InvariantCulture, "(CreateApplicationDataBaseByCopy) Impossible de vérifier la collation sur la nouvelle base '{0}'.", logicalBaseName));
				}
			}
			catch (SqlException e)
			{
				Trace.Write(e);
				// Clean-up happens before the exception is analysed. An attached database is
				// dropped, or else the copied files are deleted.
				ClearDataBaseAfterCreationFail(dataSource, logicalBaseName, physicalBaseFullPath, physicalLogPath);
				SqlExceptionHandler.Analyze(e, br);
			}
			catch (FileStreamThroughSqlServerException fe)
			{
				// Interception d'une exception potentielle (172195) liée à FILESTREAM qui autorise le Dépositaire à ignorer la copie de la base
				br.Violations.Add(BusinessErrorKinds.DatabaseRef.DatabaseCreationFault, BusinessViolationLevel.Error, ResourceTypes.Errors, "Errors.DatabaseCreationFault", logicalBaseName, fe.Message);
				Trace.Write(fe);
			}
		}

		private static void ClearDataBaseAfterCreationFail(string dataSource, string logicalBaseName, string physicalBaseFullPath, string physicalLogPath)
		{
			SqlHelper sqlHandler = new SqlHelper(dataSource);

			// On detruit la base de donnée dans le cas d'une attachement, sinon on detruit les fichiers physiques temporaires
			if (sqlHandler.ExistBase(logicalBaseName))
			{
				sqlHandler.DeleteBase(logicalBaseName);
			}
			else
			{
				sqlHandler.DeleteFile(physicalBaseFullPath);
				sqlHandler.DeleteFile(physicalLogPath);
			}
		}

		public static void AddDomainToApplicationDataBase(string dataSource, string baseName, DomainDescription domainInfo)
		{
			using (ConnectBase sqlConnection = new ConnectBase(dataSource, baseName, string.Empty, string.Empty, ConnectionType.OleDb))
			{
				sqlConnection.Open();
				string query = "INSERT INTO [IP].[Domain]([Id],[IsActivated],[Name]) VALUES(@Id,1,@Name)";
				using (var sqlCommand = sqlConnection.CreateSqlCommand(query))
				{
					sqlCommand.Parameters.Add(SqlParameterHelper.GetParameter("Id", domainInfo.Id));
					sqlCommand.Parameters.Add(SqlParameterHelper.GetParameter("Name", domainInfo.Name));
					sqlCommand.ExecuteNonQuery();
				}
			}
		}

		/// <summary>
		/// Récupère la liste des domaines de la base en paramètre (références des domaines).
		/// </summary>
		/// <param name="baseName"></param>
		/// <returns></returns>
		public static Collection<DomainDescription> GetDomainsOfBase(string baseName)
		{
			return GetDomainsOfBase(string.Empty, baseName);
		}

		/// <summary>
		/// Récupère la liste des domaines de la base en paramètre (références des domaines).
		/// </summary>
		/// <param name="dataSource"></param>
		/// <param name="baseName"></param>
		/// <returns></returns>
		public static Collection<DomainDescription> GetDomainsOfBase(string dataSource, string baseName)
		{
			string query = @"Select distinct IP.Domain.Id, IP.Domain.Name from IP.Domain";
			Collection<DomainDescription> foundedDomains = new Collection<DomainDescription>();

			using (Connect sqlConnection = new Connect(dataSource, baseName, string.Empty, string.Empty, ConnectionType.OleDb))
			{
				sqlConnection.Open();
				using (var sqlCommand = sqlConnection.CreateSqlCommand(query))
				{
					// The reader is closed only when its command and connection are disposed.
					var sqlDataReader = sqlCommand.ExecuteReader();

					while (sqlDataReader.Read())
					{
						DomainDescription dd = new DomainDescription();
						// GetInt32 and GetString throw on a NULL Id or Name.
						dd.Id = sqlDataReader.GetInt32(0);
						dd.Name = sqlDataReader.GetString(1);
						foundedDomains.Add(dd);
					}
				}
			}

			return foundedDomains;
		}

		public static Collection<string> GetClientOfDomain(string applicationName, int domainId)
		{
			Collection<string> dataBaseCollection = new Collection<string>();

			using (Connect sqlConnection = new Connect())
			{
				sqlConnection.Open();
				string query = @"Select ClientId from [IP].[Licence] where DomainId = @DomainId and ApplicationName = @ApplicationName";
				using (var sqlCommand = sqlConnection.CreateSqlCommand(query))
				{
					sqlCommand.Parameters.Add(SqlParameterHelper.GetParameter("DomainId", domainId));
					sqlCommand.Parameters.Add(SqlParameterHelper.GetParameter("ApplicationName", applicationName));
					var sqlDataReader = sqlCommand.ExecuteReader();

					while (sqlDataReader.Read())
					{
						dataBaseCollection.Add(sqlDataReader[0].ToString());
					}
				}
			}

			return dataBaseCollection;
		}

		[SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "FAH")]
		public static string GenerateDatabaseName(bool isFAH, string applicationRadical, int domainId, string label, string datasetId = "")
		{
			// The label gets a leading underscore only when it is not empty. Example: ("APP",
			// domainId 10, label "X") gives APP_10_X, and with no label it gives APP_10.
			if (!string.IsNullOrEmpty(label))
			{
				label = string.Format(CultureInfo.InvariantCulture, "_{0}", label);
			}

			if (!isFAH)
			{
				return string.Format(CultureInfo.InvariantCulture, "{0}_{1}{2}", applicationRadical, domainId, label);
			}

			// For FAH the dataset id is used in place of the domain id. With the default empty
			// datasetId, the name ends in an underscore, as in APP_.
			return string.Format(CultureInfo.InvariantCulture, "{0}_{1}{2}", applicationRadical, datasetId, label);
		}

		/// <summary>
		/// Renvoi la liste des occurences d'un domaine en fonction des bases dataSources.
		/// </summary>
		/// <param name="dataSources"></param>
		/// <param name="domainId"></param>
		/// <param name="datasetLabel"></param>
		/// <returns></returns>
		public static IEnumerable<DomainLocation> GetDomainOccurences(string[] dataSources, string datasetLabel, int domainId)
		{
			return DomainLocationSearchProviderInstance.GetDomainOccurences(dataSources, datasetLabel, domainId);
		}

		/// <summary>
		/// Renvoi la liste des bases présentes sur les bases en paramètre.
		/// La boucle sur les bases est basée sur la base Master (nécessaire à l'existence
		/// de la base lors de l'appel à la procédure stockée GetDataBasesList) et sur la base 
		/// IWMaster afin d'éviter le message de black list en cas de connexion négative sur base master.
		/// </summary>
		/// <param name="dataSources"></param>
		/// <returns></returns>
		public static IEnumerable<DomainLocation> GetDatabases(string[] dataSources)
		{
			// A null list of servers returns null, not an empty list.
			if (dataSources == null)
			{
				return null;
			}

			SqlException lastSqlException = null;

			Collection<DomainLocation> databaseLocations = new Collection<DomainLocation>();

			foreach (string dataSource in dataSources)
			{
				// The transaction is suppressed so that listing the databases on each server never
				// joins a transaction the caller may have open.
				using (TransactionScopeHelper.GetNewTransactionScope(TransactionScopeOption.Suppress))
				{
					using (var con = SqlHelper.GetSqlConnectionWithAdminIP(dataSource, "IW-Master"))
					{
						try
						{
							con.Open();
						}
						catch (SqlException exc)
						{
							Trace.Write(exc);
							lastSqlException = exc;
							// A server that cannot be reached is skipped. Only the last connection
							// error is kept for the check after the loop.
							continue;
						}

						using (var cmd = con.CreateCommand("IW.GetDataBasesList"))
						{
							cmd.CommandType = CommandType.StoredProcedure;
							cmd.CommandTimeout = 120;

							using (var sqlDR = cmd.ExecuteReader())
							{
								while (sqlDR.Read())
								{
									DomainLocation dl = new DomainLocation();
									dl.DataSource = dataSource;
									dl.BaseExtendedProperties = new BaseExtendedProperties();
									dl.BaseExtendedProperties.DataBaseName = sqlDR.GetString(0);
									dl.BaseExtendedProperties.ExtendedProperties.Add("ApplicationName", sqlDR.GetString(1));
									dl.BaseExtendedProperties.ExtendedProperties.Add("DataSetLabel", sqlDR.GetString(2));
									dl.BaseExtendedProperties.ExtendedProperties.Add("VersionBase", sqlDR.GetString(3));

									try
									{
										// The fifth column is optional. A value of 1 means
										// StandBy; a missing column, or a value that is not an
										// integer, means Normal.
										if (sqlDR.FieldCount >= 5)
										{
											dl.DataBaseState = sqlDR.GetInt32(4) == 1 ? DataBaseState.StandBy : DataBaseState.Normal;
										}
										else
										{
											dl.DataBaseState = DataBaseState.Normal;
										}
									}
									catch (InvalidCastException)
									{
										dl.DataBaseState = DataBaseState.Normal;
									}

									databaseLocations.Add(dl);
								}
							}

							cmd.Parameters.Clear();
						}
					}
				}
			}

			// Si la liste est vide et une exception a été levée sur la connexion à une base de donnée
			// alors renvoyer l'exception car on sait que c'est un dépilement en échec sur une connexion
			// sql par la boucle ci dessus et donc on ne peut pas renvoyer une liste vide.
			if (databaseLocations.Count == 0 && lastSqlException != null)
			{
				throw lastSqlException;
			}

			return databaseLocations;
		}

		[SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
		public static IEnumerable<SqlServerInstance> GetDataSourcesVersion()
		{
			List<SqlServerInstance> sqlServers = new List<SqlServerInstance>();

			// A server that throws SqlHelperException while its version is read is left out of the
			// result without any trace.
			foreach (string name in SqlHelper.GetDataSources())
			{
				// In cluster environment, some instance listed by SQL Server browser can be unreachable
				// because of wrong replication or service configuration. This unreachable instance can also be shadow
				// because of replication status, and can be listed/return its version. That is why we ignore "unreachable"
				// instance here.
				try
				{
					sqlServers.Add(new SqlServerInstance
					{
						Name = name,
						Version = SqlServerVersionCache.Instance.GetSqlServerVersion(name)
					});
				}
				catch (SqlHelperException)
				{
				}
			}

			return sqlServers;
		}
	}
}
