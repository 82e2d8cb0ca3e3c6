/*
 * Decides whether the database needs an upgrade and runs that upgrade, and can also move this
 * application's databases from old SQL Server instances to a new one. An upgrade is needed when
 * the version stored in the database is lower than the configured VersionBaseMax. The upgrade sets
 * the database to single-user mode and upgrades the framework schemas and resources. It then
 * upgrades the project schema, localized resources, reference data scripts, report content and
 * report parameters, stamps the new VersionBase, and restores multi-user mode. Each step merges
 * into one BusinessResult and runs only while it is still successful. UpdateDatabaseTask wraps the
 * upgrade in a queued task that records a treatment report.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.AccessControl;
using System.Text;

using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Diagnostics;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Progiciel.Data;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.Progiciel.Data.DatabaseUtils;
using Lanlavik.ServiceModel;
using Lanlavik.Progiciel.Data.SqlClient;

namespace Lanlavik.Porc.Common
{
    /// <summary>
    /// Base de donnée
    /// </summary>
    public class DatabaseService : Lanlavik.ServiceModel.ServiceBase, IDatabaseService
    {
        #region CONSTANTES

        /// <summary>
        /// Schema that receives the project tables and the project's localized resources. It is
        /// used both for schema creation and for the culture export in UpdateProjectResources.
        /// </summary>
        private const string ProjectSchemaName = "PO";

        #endregion
        #region Mise à jour des bases de données

        /// <summary>
        /// Indique si la base de donnée a besoin d'une mise à jour
        /// </summary>
        /// <returns></returns>
        public BusinessResult<bool> IsDatabaseNeedsUpdate()
        {
            // Value starts at false, so a configuration or database error reports "no update
            // needed" alongside its error.
            BusinessResult<bool> br = new BusinessResult<bool>();
            br.Value = false;

            Version currentCodeBaseVersion = null;

            // An unparsable VersionBaseMax adds an error and skips the database query. For
            // example, "2.5.0" parses, while an empty or non-numeric setting fails here.
            if (!Version.TryParse(Lanlavik.ServiceModel.Configuration.ConfigDeployment.ApplicationInformations.VersionBaseMax, out currentCodeBaseVersion))
                br.AddError(BusinessErrorKindsCommon.VersionError, "Common.Messages.VersionBaseMaxError");


            if (br.IsSuccess)
            {
                // Reads the version currently recorded in the database; its errors are merged, and
                // the comparison runs only if the read succeeded.
                var versionSql = DatabaseDal.LoadVersionBaseValue();
                br.Merge(versionSql);
                if (br.IsSuccess)
                {
                    // System.Version compares component by component, and a missing component
                    // counts as lower. So a stored 2.4.9 against 2.5.0 gives true, and a stored
                    // 2.5 against 2.5.0 also gives true. Equal versions, or a stored version above
                    // the maximum, give false.
                    br.Value = versionSql.Value < currentCodeBaseVersion;
                }
            }

            return br;
        }

        /// <summary>
        /// Mise à jour de la base de donnée
        /// </summary>
        /// <returns></returns>
        public BusinessResult UpdateDatabase()
        {
            // Errors from every step accumulate in br, and callers read IsSuccess and the messages
            // rather than catching exceptions.
            BusinessResult br = new BusinessResult();

            // Single-user mode is requested before any connection is opened. If it fails, nothing
            // else runs and the finally block below that restores multi-user mode is never
            // entered.
            br.Merge(DatabaseDal.SetSingleUserDataBase());

            if (br.IsSuccess)
            {
                // The connection is disposed when the using block ends, after the finally block
                // has restored multi-user mode on its database.
                using (Connect defaultConnection = new Connect(ConnectionType.Default))
                {
                    try
                    {
                        // The version check is repeated here, so on an up-to-date database this
                        // method only toggles the user mode and returns success.
                        BusinessResult<bool> isDbNeedsUpdate = IsDatabaseNeedsUpdate();
                        br.Merge(isDbNeedsUpdate);
                        
                        if (br.IsSuccess && isDbNeedsUpdate.Value)
                        {
                            if (br.IsSuccess)
                            {
                                // Framework resources come first so the framework schemas exist
                                // before the project schema and its data scripts run.
                                br.Merge(UpdateFrameworkResources(defaultConnection));
                            }

                            if (br.IsSuccess)
                            {
                                br.Merge(UpdateProjectResources(defaultConnection));
                            }

                            if (br.IsSuccess)
                            {
                                // VersionBase is written only after every step succeeded. A failed
                                // upgrade therefore keeps the old version, and the next
                                // IsDatabaseNeedsUpdate call returns true again, so the whole
                                // upgrade reruns.
                                new Lanlavik.Data.SqlClient.SqlHelper(defaultConnection.CurrentConnection.DataSource).UpdateMetaData(defaultConnection.CurrentDatabase, "VersionBase", Lanlavik.ServiceModel.Configuration.ConfigDeployment.ApplicationInformations.VersionBaseMax);
                            }
                        }
                    }
                    catch (DataBaseMaintenanceException ex)
                    {
                        // Callers receive the exception wrapped inside
                        // DataBaseMaintenanceException instead of the wrapper. The finally block
                        // still runs before it propagates.
                        throw ex.InnerException;
                    }
                    finally
                    {
                        // Runs on success, on business failure and on exception, so the database
                        // leaves single-user mode whenever the connection block was entered. An
                        // error from this call is merged too.
                        br.Merge(DatabaseDal.SetMultiUserDataBase(defaultConnection.CurrentDatabase));
                    }
                }
            }

            return br;
        }

        /// <summary>
        /// Upgrades or creates the framework schemas, exports the IW and IP localized resource
        /// assemblies for each installed culture, then runs the framework post script. Each stage
        /// runs only if the previous stages succeeded.
        /// </summary>
        private static BusinessResult UpdateFrameworkResources(Lanlavik.Progiciel.Data.Connect defaultConnection)
        {
            BusinessResult br = new BusinessResult();

            Lanlavik.Data.SqlClient.SqlHelper sqlHelper = new Lanlavik.Data.SqlClient.SqlHelper(defaultConnection.CurrentConnection.DataSource);

            // Création des tables dans le schéma IW
            if (br.IsSuccess)
            {
                // The schema upgrade goes through the helper's data source and the connection's
                // current database, so it targets the same database as the rest of the update.
                br.Merge(DataBaseManager.UpgradeOrCreateFrameworkSchemas(sqlHelper.DataSource, defaultConnection.CurrentDatabase));
            }

            // Mise à jour des ressources du Framework
            if (br.IsSuccess)
            {
                // Mise à jour des ressources localisées dans toutes les cultures supportées
                foreach (string cultureName in CultureHelper.GetInstalledCultures())
                {
                    // A neutral name such as "fr" becomes a specific culture like fr-FR. That
                    // gives lang "fr" and, through the LCID's region, coun "FR", which are the
                    // keys the export uses.
                    CultureInfo cultureInfo = CultureInfo.CreateSpecificCulture(cultureName);
                    string lang = cultureInfo.TwoLetterISOLanguageName;
                    string coun = new RegionInfo(cultureInfo.LCID).TwoLetterISORegionName;

                    // ResourceDataManager reports problems through its Errors collection rather
                    // than a return value, so that collection is read right after each export.
                    ResourceDataManager.ExportToDataBase("IW.Res.Localized.dll", lang, coun, "IW", true);
                    if (!ResourceDataManager.Errors.IsNullOrEmpty())
                    {
                        foreach(string error in ResourceDataManager.Errors)
                        {
                            br.AddError(BusinessErrorKindsCommon.UpdatingDatabaseError, error);
                        }
                        // This break leaves the culture loop, not just the error loop. The
                        // cultures after the failing one are not exported, and br now blocks the
                        // post script.
                        break;
                    }

                    // IP resources for a culture are exported only after IW resources for the same
                    // culture exported without errors.
                    ResourceDataManager.ExportToDataBase("IP.Res.Localized.dll", lang, coun, "IP", true);
                    if (!ResourceDataManager.Errors.IsNullOrEmpty())
                    {
                        foreach (string error in ResourceDataManager.Errors)
                        {
                            br.AddError(BusinessErrorKindsCommon.UpdatingDatabaseError, error);
                        }
                        break;
                    }
                }
            }
            
            // The post script runs once, after all cultures. Its outcome is not merged into br, so
            // br reflects only the schema and resource steps.
            if (br.IsSuccess)
            {
                    // Mise à jour des ressources invariantes non-localisées
                    sqlHelper.ExecuteScriptResource(defaultConnection.CurrentDatabase, "IW.Data.dll", "Lanlavik.Data.SqlClient.Ressources.IW_DataBase_Post.sql", 1200, Encoding.UTF8);
            }
                
            return br;
        }

        /// <summary>
        /// Upgrades the PO schema and project resources. The steps run in order: schema, localized
        /// resources per culture, unlocalized data scripts, report definitions and content, then
        /// report parameters. Each stage is gated on br.IsSuccess.
        /// </summary>
        private static BusinessResult UpdateProjectResources(Lanlavik.Progiciel.Data.Connect defaultConnection)
        {
            BusinessResult br = new BusinessResult();
            
            // Création des tables dans le schéma du projet
            br.Merge(Lanlavik.Data.SqlClient.SqlHelper.UpgradeOrCreateSchemas(defaultConnection.CurrentConnection.DataSource, defaultConnection.CurrentDatabase,
                 new Collection<string> { ProjectSchemaName }, "PO.Res.Unlocalized.Service"));
            
            // Mise à jour des ressources projet
            if (br.IsSuccess)
            {  
                // Mise à jour des ressources localisées dans toutes les cultures supportées
                foreach (string cultureName in CultureHelper.GetInstalledCultures())
                {
                   // Same culture-to-language/region derivation as in the framework update,
                   // applied to the project resource assembly.
                   CultureInfo cultureInfo = CultureInfo.CreateSpecificCulture(cultureName);
                   string lang = cultureInfo.TwoLetterISOLanguageName;
                   string coun = new RegionInfo(cultureInfo.LCID).TwoLetterISORegionName;

                   // The project's localized strings go into the PO schema created just above.
                   ResourceDataManager.ExportToDataBase("PO.Res.Localized.dll", lang, coun, ProjectSchemaName, true);
                   if (!ResourceDataManager.Errors.IsNullOrEmpty())
                   {
                       foreach (string error in ResourceDataManager.Errors)
                       {
                           br.AddError(BusinessErrorKindsCommon.UpdatingDatabaseError, error);   
                       }
                       // Stops at the first culture whose export reports errors; the remaining
                       // cultures are skipped and the later stages do not run.
                       break;
                   }
                }
            }

		    // One helper on the connection's data source runs every remaining script against the
		    // connection's current database.
		    var sqlHelper = new Lanlavik.Data.SqlClient.SqlHelper(defaultConnection.CurrentConnection.DataSource);
            if (br.IsSuccess)
            {
                // Mise à jour des ressources invariantes non-localisées
               #region Unlocalized

                sqlHelper.ExecuteScriptResource(defaultConnection.CurrentDatabase, "PO.Res.Unlocalized.Service.dll", "Lanlavik.Porc.Sql.Data.AdministrationRoute.sql", 600, Encoding.UTF8);
                // These scripts run one after another in the listed order, all from the same
                // assembly with the same timeout argument. Their results are not merged, so the
                // IsSuccess gates below reflect only the earlier steps and the report calls.
                sqlHelper.ExecuteScriptResource(defaultConnection.CurrentDatabase, "PO.Res.Unlocalized.Service.dll", "Lanlavik.Porc.Sql.Data.TherapeuticClass.sql", 600, Encoding.UTF8);
                sqlHelper.ExecuteScriptResource(defaultConnection.CurrentDatabase, "PO.Res.Unlocalized.Service.dll", "Lanlavik.Porc.Sql.Data.HealthUnit.sql", 600, Encoding.UTF8);
                sqlHelper.ExecuteScriptResource(defaultConnection.CurrentDatabase, "PO.Res.Unlocalized.Service.dll", "Lanlavik.Porc.Sql.Data.UnitFactor.sql", 600, Encoding.UTF8);
                sqlHelper.ExecuteScriptResource(defaultConnection.CurrentDatabase, "PO.Res.Unlocalized.Service.dll", "Lanlavik.Porc.Sql.Data.RepositoryEditor.sql", 600, Encoding.UTF8);
                sqlHelper.ExecuteScriptResource(defaultConnection.CurrentDatabase, "PO.Res.Unlocalized.Service.dll", "Lanlavik.Porc.Sql.Data.RepositoryBreed.sql", 600, Encoding.UTF8);
                sqlHelper.ExecuteScriptResource(defaultConnection.CurrentDatabase, "PO.Res.Unlocalized.Service.dll", "Lanlavik.Porc.Sql.Data.RepositoryCoveringType.sql", 600, Encoding.UTF8);
                sqlHelper.ExecuteScriptResource(defaultConnection.CurrentDatabase, "PO.Res.Unlocalized.Service.dll", "Lanlavik.Porc.Sql.Data.RepositoryCullingCause.sql", 600, Encoding.UTF8);
                sqlHelper.ExecuteScriptResource(defaultConnection.CurrentDatabase, "PO.Res.Unlocalized.Service.dll", "Lanlavik.Porc.Sql.Data.RepositoryPigletMortality.sql", 600, Encoding.UTF8);
                sqlHelper.ExecuteScriptResource(defaultConnection.CurrentDatabase, "PO.Res.Unlocalized.Service.dll", "Lanlavik.Porc.Sql.Data.RepositoryRemark.sql", 600, Encoding.UTF8);
                sqlHelper.ExecuteScriptResource(defaultConnection.CurrentDatabase, "PO.Res.Unlocalized.Service.dll", "Lanlavik.Porc.Sql.Data.RepositoryHealthReason.sql", 600, Encoding.UTF8);
                sqlHelper.ExecuteScriptResource(defaultConnection.CurrentDatabase, "PO.Res.Unlocalized.Service.dll", "Lanlavik.Porc.Sql.Data.RepositoryVeterinaryProduct.sql", 600, Encoding.UTF8);
                sqlHelper.ExecuteScriptResource(defaultConnection.CurrentDatabase, "PO.Res.Unlocalized.Service.dll", "Lanlavik.Porc.Sql.Data.RepositoryExportData.sql", 600, Encoding.UTF8);
                sqlHelper.ExecuteScriptResource(defaultConnection.CurrentDatabase, "PO.Res.Unlocalized.Service.dll", "Lanlavik.Porc.Sql.Data.Partnership.sql", 600, Encoding.UTF8);
                sqlHelper.ExecuteScriptResource(defaultConnection.CurrentDatabase, "PO.Res.Unlocalized.Service.dll", "Lanlavik.Porc.Sql.Data.Specification.sql", 600, Encoding.UTF8);  
                sqlHelper.ExecuteScriptResource(defaultConnection.CurrentDatabase, "PO.Res.Unlocalized.Service.dll", "Lanlavik.Porc.Sql.Data.HealthUnitSpecification.sql", 600, Encoding.UTF8);
                sqlHelper.ExecuteScriptResource(defaultConnection.CurrentDatabase, "PO.Res.Unlocalized.Service.dll", "Lanlavik.Porc.Sql.Data.UnitFactorSpecification.sql", 600, Encoding.UTF8);
                sqlHelper.ExecuteScriptResource(defaultConnection.CurrentDatabase, "PO.Res.Unlocalized.Service.dll", "Lanlavik.Porc.Sql.Data.ResultCriterion.sql", 600, Encoding.UTF8);
                sqlHelper.ExecuteScriptResource(defaultConnection.CurrentDatabase, "PO.Res.Unlocalized.Service.dll", "Lanlavik.Porc.Sql.Data.ResultModel.sql", 600, Encoding.UTF8);
                sqlHelper.ExecuteScriptResource(defaultConnection.CurrentDatabase, "PO.Res.Unlocalized.Service.dll", "Lanlavik.Porc.Sql.Data.DataExchangeFormat.sql", 600, Encoding.UTF8);
                sqlHelper.ExecuteScriptResource(defaultConnection.CurrentDatabase, "PO.Res.Unlocalized.Service.dll", "Lanlavik.Porc.Sql.Data.MobileBreedingEventRule.sql", 600, Encoding.UTF8); 
                sqlHelper.ExecuteScriptResource(defaultConnection.CurrentDatabase, "PO.Res.Unlocalized.Service.dll", "Lanlavik.Porc.Sql.Data.Task.sql", 600, Encoding.UTF8);
                sqlHelper.ExecuteScriptResource(defaultConnection.CurrentDatabase, "PO.Res.Unlocalized.Service.dll", "Lanlavik.Porc.Sql.Data.HealthReasonFamily.sql", 600, Encoding.UTF8);
                sqlHelper.ExecuteScriptResource(defaultConnection.CurrentDatabase, "PO.Res.Unlocalized.Service.dll", "Lanlavik.Porc.Sql.Data.Preference.sql", 600, Encoding.UTF8);
                sqlHelper.ExecuteScriptResource(defaultConnection.CurrentDatabase, "PO.Res.Unlocalized.Service.dll", "Lanlavik.Porc.Sql.Data.PreferenceCategory.sql", 600, Encoding.UTF8);
                sqlHelper.ExecuteScriptResource(defaultConnection.CurrentDatabase, "PO.Res.Unlocalized.Service.dll", "Lanlavik.Porc.Sql.Data.PreferenceDefinition.sql", 600, Encoding.UTF8);
                sqlHelper.ExecuteScriptResource(defaultConnection.CurrentDatabase, "PO.Res.Unlocalized.Service.dll", "Lanlavik.Porc.Sql.Data.PreferenceValue.sql", 600, Encoding.UTF8);
                sqlHelper.ExecuteScriptResource(defaultConnection.CurrentDatabase, "PO.Res.Unlocalized.Service.dll", "Lanlavik.Porc.Sql.Data.View.sql", 600, Encoding.UTF8);
                #endregion
            }
             // Report-related updates run only if the schema and localized resource steps
             // succeeded.
             if (br.IsSuccess)
             {
                // Reports content
                // ----------------

                // Execution du script en mode Update si le rapport original à changé
                Dictionary<string, string> parameters = new Dictionary<string, string>();
                // The same parameter dictionary, carrying @SqlUpdate set to "1", is passed to both
                // report scripts.
                parameters.Add("@SqlUpdate", "1");
                sqlHelper.ExecuteScriptResource(defaultConnection.CurrentDatabase, "PO.Res.Unlocalized.Service.dll", "Lanlavik.Porc.Sql.Data.Reports.sql", parameters, 600, Encoding.UTF8);
                sqlHelper.ExecuteScriptResource(defaultConnection.CurrentDatabase, "PO.Res.Unlocalized.Service.dll", "Lanlavik.Porc.Sql.Data.ReportExclusions.sql", parameters, 600, Encoding.UTF8);

                // Loads a map from report id to resource name; each name is resolved to an
                // embedded resource stream below.
                BusinessResult<Dictionary<Guid, string>> lrcBr = DatabaseDal.LoadReportContent(defaultConnection);
                br.Merge(lrcBr);
                
                if (br.IsSuccess)
                {
                    // Registers the unlocalized service assembly so that GetResourceStream can
                    // resolve the resource names returned by LoadReportContent.
                    Lanlavik.ApplicationResources.Instance.RegisterAssembly("PO.Res.Unlocalized.Service.dll", "Lanlavik.Porc.Ifm");
                    foreach (var keyValuePair in lrcBr.Value)
                {
                        // After the first failed report update, the loop keeps iterating but skips
                        // every remaining report.
                        if (br.IsSuccess)
                        {
                            // Both streams are disposed per report. The resource stream is copied
                            // into memory so that ToArray can hand UpdateReportContent the whole
                            // report as one byte array.
                            using (Stream stream = Lanlavik.ApplicationResources.Instance.GetResourceStream(keyValuePair.Value))
                            {
                                using (MemoryStream destClone = new MemoryStream())
                                {
                                    stream.CopyTo(destClone);
                                    br.Merge(DatabaseDal.UpdateReportContent(defaultConnection, keyValuePair.Key, destClone.ToArray()));
                                }
                            }
                        }
                    }
		    }
		    
		   // Nested inside the report block, so it runs only after the report scripts and every
		   // report content update succeeded.
		   if (br.IsSuccess)
                {
                    //Les edite consommateurs de parametres de rapport
                    //Par defaut on les duplique depuis les rapports associés
                    sqlHelper.ExecuteScriptResource(defaultConnection.CurrentDatabase, "PO.Res.Unlocalized.Service.dll", "Lanlavik.Porc.Sql.Data.ReportFactoryParameters.sql", 600, Encoding.UTF8);
                    // The database-side parameter update follows the factory parameters script and
                    // merges its result into br.
                    br.Merge(DatabaseDal.UpdateReportParameter(defaultConnection));
                }
            }
             
            return br;
        }

        #endregion

        #region Données partagées avec le menu à onglets

        /// <summary>
        /// Met à jour les bases de données et l'instance SQL Server dans les serveurs de domaine (sauf le serveur par défaut du domaine).
        /// </summary>
        /// <param name="applicationInfo">Les informations sur l'application.</param>
        /// <param name="oldInstances">Les noms des anciennes instances.</param>
        /// <param name="newInstance">Le nom de la nouvelle instance.</param>
        public BusinessResult MoveDataBasesToNewInstance(ApplicationDescription applicationInfo, string[] oldInstances, string newInstance)
        {
            // Argument errors and instance discovery problems throw. Every failure while moving a
            // database is instead recorded in br, and processing continues with the next database.
            BusinessResult br = new BusinessResult();
            if (applicationInfo == null)
                throw new ArgumentNullException("applicationInfo");

            if (oldInstances == null)
                throw new ArgumentNullException("oldInstances");

            // With no target given, the single SQL Server instance that SqlHelper reports is used.
            // More than one instance throws the exception below, and an empty array makes
            // instances[0] throw.
            if (string.IsNullOrEmpty(newInstance))
            {
                Lanlavik.Diagnostics.Trace.WriteLine("Recherche de l'instance de destination", Lanlavik.Diagnostics.TraceLevel.Verbose);
                var instances = Lanlavik.Data.SqlClient.SqlHelper.GetDataSources();
                if (instances.Length > 1)
                {
                    throw new Exception("The Key 'SqlServerInstances in file Parameter.Setup.config (Service) must specify only one instance.");
                }
                newInstance = instances[0];
            }

            // Finds the application's domains hosted on any of the old instances; each
            // DomainLocation gives a data source and a database name.
            IEnumerable<DomainLocation> domains = DomainSqlHelper.GetApplicationDomains(oldInstances, applicationInfo.ApplicationName);
            if (!domains.IsNullOrEmpty())
            {
                Lanlavik.Diagnostics.Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "Création du SqlHelper de l'instance de destination {0}", newInstance), Lanlavik.Diagnostics.TraceLevel.Verbose);
                // A single helper on the destination instance is reused for every attach in the
                // loop below.
                Lanlavik.Data.SqlClient.SqlHelper sqlHelper = new Lanlavik.Data.SqlClient.SqlHelper(newInstance);

                foreach (string oldInstance in oldInstances)
                {
                    Lanlavik.Diagnostics.Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "Traitement de l'ancienne instance {0}", oldInstance), Lanlavik.Diagnostics.TraceLevel.Verbose);

                    // Instance names are matched case-insensitively, so "SRV\SQL" matches
                    // "srv\sql". Distinct makes a database shared by several domains move only
                    // once. The query is deferred and is evaluated again by the foreach.
                    IEnumerable<string> databasesToMove =
                        domains.Where(d => string.Equals(d.DataSource, oldInstance, StringComparison.OrdinalIgnoreCase))
                               .Select(e => e.DataBaseName)
                               .Distinct();

                    //On regarde s'il y a des bases à migrer de cette instance
                    if (databasesToMove.IsNullOrEmpty())
                    {
                        Lanlavik.Diagnostics.Trace.WriteLine("Aucune base à migrer", Lanlavik.Diagnostics.TraceLevel.Verbose);
                    }
                    else
                    {
                        Lanlavik.Data.SqlClient.SqlHelper oldSqlHelper = null;
                        try
                        {
                            // If the old instance cannot be reached, the error is recorded and
                            // the databases of this instance are skipped.
                            oldSqlHelper = new Lanlavik.Data.SqlClient.SqlHelper(oldInstance);
                        }
                        catch (Exception e)
                        {
                            // An unreachable old instance adds one error and skips all of its
                            // databases; the other old instances are still processed.
                            br.AddError(BusinessErrorKindsCommon.MovingDatabaseError, e.Message);
                            Lanlavik.Diagnostics.Trace.WriteLine(e.Message, Lanlavik.Diagnostics.TraceLevel.Error);
                        }

                        if (oldSqlHelper != null)
                        {
                            Lanlavik.Diagnostics.Trace.WriteLine("SqlHelper créé", Lanlavik.Diagnostics.TraceLevel.Verbose);
                            foreach (string databaseToMove in databasesToMove)
                            {
                                try
                                {
                                    Lanlavik.Diagnostics.Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "Migration de la base {0} de l'instance {1} vers l'instance {2}", databaseToMove, oldInstance, newInstance), Lanlavik.Diagnostics.TraceLevel.Verbose);
                                    // The MDF path decides three things: the fallback backup
                                    // directory, the default log file location, and the
                                    // directories the new instance attaches from. The files are
                                    // therefore not copied, and the new instance must reach them
                                    // at the same paths.
                                    string mdfFilePath = oldSqlHelper.GetDatabaseFile(databaseToMove);
                                    Lanlavik.Diagnostics.Trace.WriteLine("Fichier MDF trouvé : " + mdfFilePath, Lanlavik.Diagnostics.TraceLevel.Verbose);

                                    string databaseDirectoryBackupPath = null;
                                    try
                                    {
                                        // If the instance's backup directory cannot be read or
                                        // created, the backup goes next to the MDF file instead.
                                        databaseDirectoryBackupPath =
                                            oldSqlHelper.DatabaseDirectoryBackupPath;
                                        oldSqlHelper.CreateDirectory(databaseDirectoryBackupPath);
                                    }
                                    catch (SqlHelperException)
                                    {
                                        databaseDirectoryBackupPath = Path.GetDirectoryName(mdfFilePath);
                                    }

                                    Lanlavik.Diagnostics.Trace.WriteLine("Répertoire de la sauvegarde : " + databaseDirectoryBackupPath, Lanlavik.Diagnostics.TraceLevel.Verbose);

                                    // The backup is taken before the detach, so a copy of the
                                    // database exists before it leaves the old instance.
                                    string[] backupFilePath = oldSqlHelper.BackupDatabase(
                                        databaseToMove,
                                        databaseDirectoryBackupPath,
                                        true);

                                    // With no backup file, the database is neither detached nor
                                    // attached; it stays on the old instance and an error is
                                    // recorded.
                                    if (backupFilePath.IsNullOrEmpty())
                                    {
                                        br.AddError(BusinessErrorKindsCommon.MovingDatabaseError, "Common.Messages.BackupFileNotCreated",
                                                    new object[] { mdfFilePath });

                                        Lanlavik.Diagnostics.Trace.WriteLine(
                                            string.Format(CultureInfo.InvariantCulture, "La sauvegarde de la base {0} n'a pas été créée.",
                                                          mdfFilePath), Lanlavik.Diagnostics.TraceLevel.Error);

                                        continue;
                                    }

                                    // Only the first returned backup file is logged.
                                    Lanlavik.Diagnostics.Trace.WriteLine("Sauvegarde effectuée : " + backupFilePath[0], Lanlavik.Diagnostics.TraceLevel.Verbose);

                                    //On a sauvegardé la base, maintenant on la détache pour pouvoir la déplacer
                                    oldSqlHelper.DetachDataBase(databaseToMove, true);

                                    Lanlavik.Diagnostics.Trace.WriteLine("Base de donnée détachée de l'ancienne instance", Lanlavik.Diagnostics.TraceLevel.Verbose);

                                    // The file list is read from the MDF file itself after the
                                    // detach. This gives the log file and any additional .ndf data
                                    // files to pass to the attach.
                                    IEnumerable<SqlDatabaseFile> logAndData = oldSqlHelper.GetFilesFromDatabaseFile(mdfFilePath);
                                    SqlDatabaseFile log = logAndData.FirstOrDefault(dbFile =>
                                                                string.Equals(Path.GetExtension(dbFile.PhysicalName), ".ldf", StringComparison.OrdinalIgnoreCase));
                                    Dictionary<string, string> additionalDataFiles = logAndData.Where(dbFile =>
                                                                string.Equals(Path.GetExtension(dbFile.PhysicalName), ".ndf", StringComparison.OrdinalIgnoreCase))
                                                                 .ToDictionary(dbFile => dbFile.LogicalName, dbFile => dbFile.PhysicalName);
                                    // Without an .ldf entry, a default name is derived from the
                                    // MDF. For example, D:\Data\Farm.mdf gives
                                    // D:\Data\Farm_log.ldf, and regenerateLogFile tells the attach
                                    // to rebuild the log.
                                    string PhysicalLogFilePath = (log != null) ? log.PhysicalName : Path.Combine(Path.GetDirectoryName(mdfFilePath), Path.GetFileNameWithoutExtension(mdfFilePath) + "_log.ldf");

                                    Lanlavik.Diagnostics.Trace.WriteLine("Fichier LDF trouvé : " + PhysicalLogFilePath, Lanlavik.Diagnostics.TraceLevel.Verbose);

                                    bool regenerateLogFile = (log == null);

                                    // The new instance attaches the files from their current
                                    // directories under the same database name, together with the
                                    // .ndf files keyed by logical name.
                                    sqlHelper.AttachBase(databaseToMove, Path.GetFileNameWithoutExtension(mdfFilePath), Path.GetDirectoryName(mdfFilePath),
                                                         Path.GetDirectoryName(PhysicalLogFilePath),
                                                         Path.GetFileNameWithoutExtension(PhysicalLogFilePath), additionalDataFiles, regenerateLogFile);

                                    Lanlavik.Diagnostics.Trace.WriteLine("Base de donnée attachée auprès de la nouvelle instance", Lanlavik.Diagnostics.TraceLevel.Verbose);
                                }
                                catch (Exception e)
                                {
                                    // Any failure for one database is recorded and the loop moves
                                    // on. An exception thrown after DetachDataBase leaves that
                                    // database detached from the old instance, with the backup
                                    // made above.
                                    br.AddError(BusinessErrorKindsCommon.MovingDatabaseError, e.Message);
                                    Lanlavik.Diagnostics.Trace.WriteLine(e.Message, Lanlavik.Diagnostics.TraceLevel.Error);
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // No matching domain means nothing is moved and br stays successful.
                Lanlavik.Diagnostics.Trace.WriteLine(
                    string.Format(CultureInfo.InvariantCulture, "Aucun domaine trouvé dans la liste des anciennes instances Sql Server ({0})", string.Join(";", oldInstances)),
                    Lanlavik.Diagnostics.TraceLevel.Verbose);
            }

            // Success means no database on any old instance produced an error; the messages of all
            // failures are in br.
            return br;
        }

        /// <summary>
        /// Tâche planifiée de mise à jour de la base : son rapport de traitement (dont l'id est le paramètre de la tâche)
        /// et son statut dans la file d'attente portent le résultat de <see cref="UpdateDatabase"/>.
        /// </summary>
        public void UpdateDatabaseTask(Guid taskId, Guid taskQueueId)
        {
            // Every trace line of this task carries the queue id, so start, end and error messages
            // can be matched.
            Lanlavik.Diagnostics.Trace.WriteLine(String.Format(CultureInfo.InvariantCulture, "Démarrage de la mise à jour de la base de données - {0}", taskQueueId), Lanlavik.Diagnostics.TraceLevel.Information);

            BusinessResult resultValue = new BusinessResult();

            try
            {
                // Création du rapport
                Lanlavik.Progiciel.Data.Treatment.TreatmentReport treatmentReport = new Lanlavik.Progiciel.Data.Treatment.TreatmentReport();
                // A fresh report id is generated each time the task runs and is stored as the task
                // parameter below, before any status change.
                treatmentReport.Id = Guid.NewGuid();
                treatmentReport.DomainId = ServiceContext.Current.DomainId;
                treatmentReport.TreatmentType = new Lanlavik.Progiciel.Data.Treatment.TreatmentType();
                // The project treatment type enum's numeric value is stored as a short id.
                treatmentReport.TreatmentType.Id = (short)Lanlavik.Porc.Core.Common.TreatmentReports.POTreatmentType.UpdateDatabase.GetNumericValue();
                treatmentReport.StartDate = DateTime.Now;

                // sauvegarde de l'id du rapport
                resultValue.Merge(Lanlavik.Porc.Common.Tasks.POTaskDal.SaveTaskParameter(ServiceContext.Current.DomainId, taskId, taskQueueId, treatmentReport.Id.ToString()));

                // If saving the task parameter fails, the queue status is not changed and no
                // report is saved.
                if (resultValue.IsSuccess)
                {
                    // passage de la moulinette en statut démarré
                    resultValue.Merge(Lanlavik.Progiciel.Task.TaskManagerHelper.UpdateQueueTaskStatus(taskQueueId, Lanlavik.Data.Task.QueueTaskStatus.Running));

                    // If the Running status cannot be set, the upgrade is skipped, but the report
                    // is still saved without an end date or state.
                    if (resultValue.IsSuccess)
                    {
                        // The upgrade runs in no session of the task: it sets the database single-user and opens
                        // its own connections, so each step here commits on its own and the outcome is kept on failure.
                        resultValue.Merge(UpdateDatabase());

                        // The comment includes every violation message collected during the
                        // upgrade, so a failed run records why it failed.
                        string comment = String.Format(CultureInfo.InvariantCulture,
                            resultValue.IsSuccess ? "Mise à jour de la base de données terminée avec succès : \r\n {0}" : "Mise à jour de la base de données terminée en erreur : \r\n {0}",
                            resultValue.GetAllViolationMessages());
                        // The report stores its comment as a char array.
                        treatmentReport.Comment = comment.ToCharArray();
                        treatmentReport.EndDate = DateTime.Now;
                        treatmentReport.TreatmentState = resultValue.IsSuccess ? Lanlavik.Progiciel.Data.Treatment.TreatmentState.Succeeded : Lanlavik.Progiciel.Data.Treatment.TreatmentState.Failed;
                        // The final queue status becomes Succeeded on success and Completed on
                        // failure. Unlike the Running update, its result is not merged into
                        // resultValue.
                        Lanlavik.Diagnostics.Trace.WriteLine(comment, Lanlavik.Diagnostics.TraceLevel.Information);

                        // passage de la moulinette en statut terminé
                        Lanlavik.Progiciel.Task.TaskManagerHelper.UpdateQueueTaskStatus(taskQueueId, resultValue.IsSuccess ? Lanlavik.Data.Task.QueueTaskStatus.Succeeded : Lanlavik.Data.Task.QueueTaskStatus.Completed);
                    }

                    // Sauvegarde du rapport de traitement
                    Lanlavik.Progiciel.Treatment.TreatmentReportParameters treatmentReportParameters = new Lanlavik.Progiciel.Treatment.TreatmentReportParameters();
                    // The report is saved after the queue status, and errors from the save are
                    // merged into resultValue. No caller receives that value, so they only affect
                    // what was traced above.
                    treatmentReportParameters.TreatmentReports = new List<Lanlavik.Progiciel.Data.Treatment.TreatmentReport> { treatmentReport };
                    // The StreamResponse is disposed right after its BusinessResult has been
                    // merged.
                    using (Lanlavik.ServiceModel.Streaming.StreamResponse response = new Lanlavik.Progiciel.Treatment.TreatmentReportService().Save(treatmentReportParameters))
                    {
                        resultValue.Merge(response.Br);
                    }
                }
                Lanlavik.Diagnostics.Trace.WriteLine(String.Format(CultureInfo.InvariantCulture, "Fin de la mise à jour de la base de données - {0}", taskQueueId), Lanlavik.Diagnostics.TraceLevel.Information);
            }
            catch (Exception ex)
            {
                // On an exception, the task is marked Completed and the exception is rethrown
                // unchanged. The treatment report created above is not saved on this path.
                Lanlavik.Diagnostics.Trace.WriteLine(String.Format(CultureInfo.InvariantCulture, "Erreur de la moulinette {0} ({1})", taskQueueId, ex.Message), Lanlavik.Diagnostics.TraceLevel.Error);
                Lanlavik.Progiciel.Task.TaskManagerHelper.UpdateQueueTaskStatus(taskQueueId, Lanlavik.Data.Task.QueueTaskStatus.Completed);
                throw;
            }
        }

        #endregion
    }
}
