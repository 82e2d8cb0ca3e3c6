/*
 * Reads, writes and deletes per-domain backup settings and their links to backup locations in the
 * backup database, and reports every failure into the caller's BusinessResult instead of throwing.
 * Loading runs one joined query over IP.BackupSettings, IP.BackupSettingsLocation and
 * IP.BackupLocation, then folds the rows into one BackupSettings per settings id, with each row
 * adding one location. Saving first saves each location through BackupLocationAccessor, then
 * counts the domain's settings rows and passes its open connection to UpdateBackupSettings or
 * InsertBackupSettings, which write the settings row and rebuild the link rows. Write steps check
 * br.IsSuccess before running, and a transaction scope is completed only while br is still
 * successful.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Transactions;
using Lanlavik.Backup;
using Lanlavik.Data;
using Lanlavik.Data.Backup;
using Lanlavik.Data.Internal;
using Lanlavik.Data.SqlClient;
using Lanlavik.Diagnostics;
using Lanlavik.Progiciel.Data;
using Lanlavik.Progiciel.Data.Backup;
using Lanlavik.Progiciel.Data.Domain;

namespace Lanlavik.Progiciel.Backup
{
    /// <summary>
    /// Classe de gestion des paramètre des domaines en base
    /// </summary>
    internal static class BackupSettingsAccessor
    {

        #region Méthodes publiques

        /// <summary>
        /// Chargement des paramètres du domaine spécifié
        /// </summary>
        /// <param name="filter">Filtre sur le domaine indiqué</param>
        /// <param name="br">Résultat d'execution de la methode en cours</param>
        /// <returns>Parametres de sauvegarde du domaine</returns>
        public static BackupSettings LoadBackupSettings(DomainFilter filter, BusinessResult br)
        {
            // The filter's domain id narrows the query only when it is positive. With a null
            // filter or an IdDomain of zero or less, every domain's settings are loaded and the
            // first value of the dictionary's collection is returned.
            IEnumerable<BackupSettings> backupSettingsList = InternalLoadBackupSettings(filter, br);
            if (backupSettingsList.Count() > 0)
            {
                // Count() and ElementAt(0) both run over the dictionary's value collection. With a
                // positive domain id and a one-row-per-domain table, the collection holds at most
                // one entry.
                return backupSettingsList.ElementAt(0);
            }
            // Null means no row matched, or loading failed before any setting was built. Callers
            // need to check br as well as the null result.
            return null;
        }

        /// <summary>
        /// Chargement de la liste des paramètres de chaque domaine défini
        /// </summary>
        /// <param name="br">Résultat d'execution de la methode en cours</param>
        /// <returns>Liste de parametres de sauvagarde des domaines</returns>
        public static IEnumerable<BackupSettings> LoadBackupSettings(BusinessResult br)
        {
            // A null filter leaves both SQL fragments empty, so the query returns the settings of
            // every domain. If a failure occurs, the settings gathered before it are still
            // returned, possibly none.
            return InternalLoadBackupSettings(null, br);
        }


        /// <summary>
        /// Charge la liste des paramètres de chaque domaines défini ou celui spécifié
        /// </summary>
        /// <param name="domainFilter">Filtre sur le domaine indiqué</param>
        /// <param name="br">Résultat d'execution de la methode en cours</param>        
        /// <returns>Une collection contenant soit la liste des paramètres de sauvegarde des domaines soit les paramètres du domaine indiqué</returns>
        private static IEnumerable<BackupSettings> InternalLoadBackupSettings(DomainFilter domainFilter, BusinessResult br)
        {
            // The dictionary is keyed by settings id. The join produces one row per linked
            // location, so the rows of one setting must merge into a single BackupSettings object.
            // Its Values collection is the method's result.
            Dictionary<Guid, BackupSettings> backupSettings = new Dictionary<Guid, BackupSettings>();

            try
            {
                // The connection is opened on the backup connection type and is disposed when the
                // using block ends, including after an exception caught below.
                using (Connect connection = new Connect(ConnectionType.BackupConnections))
                {
                    connection.Open();
                    using (ExtendedSqlCommand command = new ExtendedSqlCommand(connection, br))
                    {
                        // This fragment becomes the trailing WHERE clause (placeholder 18 of the
                        // SELECT). The other fragment is put in front of both JOIN conditions
                        // (placeholder 19). Both stay empty without a domain filter, which leaves
                        // the query text unfiltered.
                        string sqlDomainIdColumn = String.Empty;
                        string sqlDomainIdCondition = String.Empty;

                        // A domain id of 0 or less counts as no filter. For example, a filter with
                        // IdDomain 0 loads every domain's settings.
                        if (domainFilter != null && domainFilter.IdDomain > 0)
                        {
                            // This builds "WHERE Setting.<domain column> = @<domain param>" and
                            // places it at the end of the statement.
                            sqlDomainIdColumn =
                                String.Format(CultureInfo.InvariantCulture,
                                              "WHERE Setting.{0} = @{1}",
                                              BackupSettingsNamesHelper.DomainIdColumnName,
                                              BackupSettingsNamesHelper.DomainIdParam);

                            // One parameter value serves the three places where the text refers to
                            // it: the WHERE clause and both ON conditions.
                            command.SetParam(BackupSettingsNamesHelper.DomainIdParam, domainFilter.IdDomain);

                            // The trailing "and" lets this fragment sit directly before each
                            // join's key comparison. Each ON then reads "Setting.<domain> = @param
                            // and <key> = <key>".
                            sqlDomainIdCondition =
                                String.Format(CultureInfo.InvariantCulture,
                                              "Setting.{0} = @{1} and",
                                              BackupSettingsNamesHelper.DomainIdColumnName,
                                              BackupSettingsNamesHelper.DomainIdParam);
                        }

                        // Placeholder 0 selects the settings Id aliased as the settings-id column
                        // name, so rows can later be grouped by that name. Placeholder 6 selects
                        // the link's location id aliased as the location Id column name, so
                        // BackupLocationAccessor can read the location from this same row. Because
                        // both joins are INNER, a settings row with no location link produces no
                        // row and is not loaded.
                        command.CommandText =
                            String.Format(CultureInfo.InvariantCulture,
                                          "SELECT Setting.{0} as {1}, Setting.{2}, Setting.{3}, Setting.{4}, Setting.{5}, SettingLocation.{6} as {7}, SettingLocation.{8},  Location.{9}, Location.{10}, Location.{11}, Location.{12}, Location.{13} FROM IP.BackupSettings as Setting INNER JOIN IP.BackupSettingsLocation as SettingLocation ON {19} Setting.{14} = SettingLocation.{15} INNER JOIN IP.BackupLocation as Location ON {19} SettingLocation.{16} = Location.{17} {18}",
                                          BackupSettingsNamesHelper.IdColumnName,
                                          BackupSettingsNamesHelper.SettingsIdColumnName,
                                          BackupSettingsNamesHelper.DomainIdColumnName,
                                          BackupSettingsNamesHelper.EndDomainTurnOverColumnName,
                                          BackupSettingsNamesHelper.AuthorisationsColumnName,
                                          BackupSettingsNamesHelper.IsEndDomainActiveColumnName,
                                          BackupSettingsNamesHelper.LocationIdColumnName,
                                          BackupLocationNamesHelper.IdColumnName,
                                          BackupSettingsNamesHelper.SettingLocationTypeColumnName,
                                          BackupLocationNamesHelper.LocationTypeColumnName,
                                          BackupLocationNamesHelper.WebLocationTypeColumnName,
                                          BackupLocationNamesHelper.PathColumnName,
                                          BackupLocationNamesHelper.ComputerNameColumnName,
                                          BackupLocationNamesHelper.LabelColumnName,
                                          BackupSettingsNamesHelper.IdColumnName,
                                          BackupSettingsNamesHelper.SettingsIdColumnName,
                                          BackupSettingsNamesHelper.LocationIdColumnName,
                                          BackupLocationNamesHelper.IdColumnName,
                                          sqlDomainIdColumn,
                                          sqlDomainIdCondition);

                        // Each row carries the settings columns, the link's location type and the
                        // location's own columns.
                        using (var reader = command.ExecuteReader())
                        {
                            // Checking br first stops reading as soon as a row conversion records
                            // a violation. The settings built before that point are still
                            // returned.
                            while (br.IsSuccess && reader.Read())
                            {
                                BackupSettings backupSetting = null;
                                // The column read here is the aliased settings Id. It repeats on
                                // every row of the same setting, once per linked location.
                                Guid settingIdentifier = reader.GetGuidValue(BackupSettingsNamesHelper.SettingsIdColumnName);

                                // The first row of a setting creates the object from the settings
                                // columns. Later rows only contribute their location.
                                if (backupSettings.ContainsKey(settingIdentifier))
                                {
                                    backupSetting = backupSettings[settingIdentifier];
                                }
                                else
                                {
                                    // This returns null only when reading a column failed and a
                                    // violation was recorded in br.
                                    backupSetting = SqlReaderToBackupSettings(domainFilter, reader, br);
                                    if (backupSetting == null)
                                    {
                                        // Leaving the loop here drops the failed setting and ends
                                        // loading. The settings gathered so far are kept.
                                        break;
                                    }
                                    backupSettings.Add(settingIdentifier, backupSetting);
                                }

                                //Adding location for this settings
                                KeyValuePair<BackupSettingsLocationType, BackupLocation> backupLocation =
                                    SqlReaderToBackupLocations(reader, br);

                                // The location type is the key, so a setting holds at most one
                                // location per type. Dictionary.Add throws ArgumentException if
                                // two rows of one setting share a type. When the conversion
                                // failed, the default pair is added and br is already
                                // unsuccessful, so the loop ends at its next check.
                                backupSetting.Locations.Add(backupLocation.Key, backupLocation.Value);
                            }
                        }
                    }
                }
            }
            catch (SqlHelperException ex)
            {
                // SqlHelperException carries the database error as its inner exception, which is
                // passed to the analyzer as a SqlException. A critical load violation is then
                // added with the exception message.
                SqlExceptionHandler.Analyze(ex.InnerException as SqlException, br);
                br.Violations.Add(BusinessErrorKinds.BackupServices.AccessorSettingsLoadError,
                                  BusinessViolationLevel.Critical,
                                  ResourceTypes.BusinessMessages,
                                  @"Backup.ServerErrors.SettingsRequestError",
                                  ex.Message);
            }
            catch (SqlException exception)
            {
                // The analyzer classifies the exception into SqlBusinessViolations. Here only
                // those of Unknown kind add a further critical entry; other kinds add nothing in
                // this block.
                SqlExceptionHandler handler = SqlExceptionHandler.Analyze(exception, br);
                foreach (SqlBusinessViolation businessViolation in handler.SqlBusinessViolations)
                {
                    switch (businessViolation.Kind)
                    {
                        case SqlExceptionKind.Unknown:
                            br.Violations.Add(BusinessErrorKinds.BackupServices.AccessorSettingsSaveError,
                                              BusinessViolationLevel.Critical,
                                              ResourceTypes.BusinessMessages,
                                              @"Backup.ServerErrors.SettingsRequestError");
                            break;
                    }
                }
            }

            // The values are returned even when br records failures, so the result may be partial.
            return backupSettings.Values;
        }



        /// <summary>
        /// Met à jour les paramètres de sauvegarde des fins de domaine en base de données
        /// </summary>
        /// <param name="settings">Paramètres de backup à mettre à jour</param>
        /// <param name="connection">Connexion à la base de données</param>
        /// <param name="br">Résultat d'execution de la methode en cours</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private static void UpdateBackupSettings(BackupSettings settings, ConnectBase connection, BusinessResult br)
        {
            // A connection supplied by the caller is reused and never disposed here. When null is
            // passed, this method opens its own connection, and the finally block disposes of it.
            ConnectBase locConnection = connection;
            try
            {
                // The scope is created before the connection is opened here, so a connection
                // opened by this method is opened inside the scope.
                using (TransactionScope transaction = TransactionScopeHelper.GetNewTransactionScope())
                {
                    // SaveBackupSettings always passes its open connection, so this branch serves
                    // only callers that pass null.
                    if (locConnection == null)
                    {
                        locConnection = new Connect(ConnectionType.BackupConnections);
                        locConnection.Open();
                    }

                    //Mise à jour des paramètres
                    using (ExtendedSqlCommand command = new ExtendedSqlCommand(locConnection, br))
                    {
                        // Only the active flag and the authorisations are rewritten, and the row
                        // is matched by domain id alone. The turnover value is written only by
                        // InsertBackupSettings.
                        command.CommandText =
                            String.Format(CultureInfo.InvariantCulture,
                                          "UPDATE IP.BackupSettings SET {0} = @{1}, {2} = @{3} WHERE {4} = @{5}",
                                          BackupSettingsNamesHelper.IsEndDomainActiveColumnName,
                                          BackupSettingsNamesHelper.IsEndDomainBackupActiveParam,

                                          BackupSettingsNamesHelper.AuthorisationsColumnName,
                                          BackupSettingsNamesHelper.AuthorisationsParam,

                                          BackupSettingsNamesHelper.DomainIdColumnName,
                                          BackupSettingsNamesHelper.DomainIdParam);

                        // settings.Domain must not be null at this point, since its IdDomain is
                        // read for the WHERE parameter.
                        command.SetParam(BackupSettingsNamesHelper.DomainIdParam, settings.Domain.IdDomain);
                        command.SetParam(BackupSettingsNamesHelper.IsEndDomainBackupActiveParam, settings.IsEndDomainBackupActive);
                        command.SetParam(BackupSettingsNamesHelper.AuthorisationsParam, settings.AuthorizedActions);

                        try
                        {
                            // A database error is turned into violations in br rather than thrown.
                            // The br.IsSuccess checks below then skip the remaining steps.
                            command.ExecuteNonQuery();
                        }
                        catch (SqlException exception)
                        {
                            SqlExceptionHandler handler = SqlExceptionHandler.Analyze(exception, br);
                            foreach (SqlBusinessViolation businessViolation in handler.SqlBusinessViolations)
                            {
                                switch (businessViolation.Kind)
                                {
                                    case SqlExceptionKind.Unknown:
                                        br.Violations.Add(BusinessErrorKinds.BackupServices.AccessorSettingsSaveError,
                                                          BusinessViolationLevel.Critical,
                                                          ResourceTypes.BusinessMessages,
                                                          @"Backup.ServerErrors.SettingsSaveError");
                                        break;
                                }
                            }
                        }
                    }

                    // The link rows are replaced only after the settings row was updated without
                    // error.
                    if (br.IsSuccess)
                    {
                        //Effacement des locations
                        using (ExtendedSqlCommand command = new ExtendedSqlCommand(locConnection, br))
                        {
                            // This deletes every link row of this setting in this domain. The
                            // inserts below then recreate exactly the set in settings.Locations,
                            // so a location removed from the dictionary disappears from the
                            // database.
                            command.CommandText =
                                String.Format(CultureInfo.InvariantCulture,
                                              "DELETE FROM IP.BackupSettingsLocation WHERE {0} = @{1} and {2} = @{3}",
                                              BackupSettingsNamesHelper.DomainIdColumnName,
                                              BackupSettingsNamesHelper.DomainIdParam,
                                              BackupSettingsNamesHelper.SettingsIdColumnName,
                                              BackupSettingsNamesHelper.SettingsIdParam);

                            // Both keys are matched, so link rows with the same settings id but
                            // another domain id are kept.
                            command.SetParam(BackupSettingsNamesHelper.DomainIdParam, settings.Domain.IdDomain);
                            command.SetParam(BackupSettingsNamesHelper.SettingsIdParam, settings.Id);
                            try
                            {
                                command.ExecuteNonQuery();
                            }
                            catch (SqlException exception)
                            {
                                SqlExceptionHandler handler = SqlExceptionHandler.Analyze(exception, br);
                                foreach (SqlBusinessViolation businessViolation in handler.SqlBusinessViolations)
                                {
                                    switch (businessViolation.Kind)
                                    {
                                        case SqlExceptionKind.Unknown:
                                            br.Violations.Add(BusinessErrorKinds.BackupServices.AccessorSettingsDeleteError,
                                                              BusinessViolationLevel.Critical,
                                                              ResourceTypes.BusinessMessages,
                                                              @"Backup.ServerErrors.SettingsDeleteError");
                                            break;
                                    }
                                }
                            }
                        }
                    }

                    // With null Locations the link rows have already been deleted and none are
                    // reinserted. For example, a setting with two locations produces one DELETE
                    // followed by two INSERTs.
                    if (br.IsSuccess && settings.Locations != null)
                    {
                        // br is not checked between iterations, so each location gets its own
                        // insert command even after an earlier insert recorded a violation. The
                        // scope then stays incomplete.
                        foreach (KeyValuePair<BackupSettingsLocationType, BackupLocation> location in settings.Locations)
                        {
                            using (ExtendedSqlCommand command = new ExtendedSqlCommand(locConnection, br))
                            {
                                // Each link row stores the settings id, the location id, the
                                // location type and the domain id.
                                command.CommandText =
                                    String.Format(CultureInfo.InvariantCulture,
                                                  "INSERT INTO IP.BackupSettingsLocation ({0}, {1}, {2}, {3}) VALUES (@{4}, @{5}, @{6}, @{7})",
                                                  BackupSettingsNamesHelper.SettingsIdColumnName,
                                                  BackupSettingsNamesHelper.LocationIdColumnName,
                                                  BackupSettingsNamesHelper.SettingLocationTypeColumnName,
                                                  BackupSettingsNamesHelper.DomainIdColumnName,
                                                 BackupSettingsNamesHelper.SettingsIdParam,
                                                  BackupSettingsNamesHelper.LocationIdParam,
                                                  BackupSettingsNamesHelper.SettingLocationTypeParam,
                                                  BackupSettingsNamesHelper.DomainIdParam);

                                // The settings id must match the Id of the settings row so that
                                // the load query can join the link back to it.
                                command.SetParam(BackupSettingsNamesHelper.SettingsIdParam, settings.Id);
                                // The location id comes from the BackupLocation object.
                                // SaveBackupSettings saves the locations before calling this
                                // method.
                                command.SetParam(BackupSettingsNamesHelper.LocationIdParam, location.Value.Id);
                                // The dictionary key, a BackupSettingsLocationType, is stored as
                                // the link's location type. On load it is read back as an int and
                                // cast to the enum.
                                command.SetParam(BackupSettingsNamesHelper.SettingLocationTypeParam, location.Key);
                                command.SetParam(BackupSettingsNamesHelper.DomainIdParam, settings.Domain.IdDomain);

                                try
                                {
                                    command.ExecuteNonQuery();
                                }
                                catch (SqlException exception)
                                {
                                    SqlExceptionHandler handler = SqlExceptionHandler.Analyze(exception, br);
                                    foreach (
                                        SqlBusinessViolation businessViolation in handler.SqlBusinessViolations)
                                    {
                                        switch (businessViolation.Kind)
                                        {
                                            case SqlExceptionKind.Unknown:
                                                br.Violations.Add(
                                                    BusinessErrorKinds.BackupServices.AccessorSettingsSaveError,
                                                    BusinessViolationLevel.Critical,
                                                    ResourceTypes.BusinessMessages,
                                                    @"Backup.ServerErrors.SettingsSaveError");
                                                break;

                                            // A dependency violation on this insert is reported
                                            // with its own message key, separate from other save
                                            // errors.
                                            case SqlExceptionKind.DependencyViolation:
                                                br.Violations.Add(
                                                    BusinessErrorKinds.BackupServices.AccessorSettingsSaveError,
                                                    BusinessViolationLevel.Critical,
                                                    ResourceTypes.BusinessMessages,
                                                    @"Backup.ServerErrors.SettingsSaveForeignKeyError");
                                                break;
                                            // A duplicate key on a link row is reported with the
                                            // primary-key message.
                                            case SqlExceptionKind.DuplicateKey:
                                                br.Violations.Add(
                                                    BusinessErrorKinds.BackupServices.AccessorSettingsSaveError,
                                                    BusinessViolationLevel.Critical,
                                                    ResourceTypes.BusinessMessages,
                                                    @"Backup.ServerErrors.SettingsSavePrimaryKeyError");
                                                break;
                                        }
                                    }
                                }
                            }
                        }

                    }

                    // The scope is completed only if the update, the delete and every insert
                    // succeeded. Otherwise disposing the scope rolls back its work.
                    if (br.IsSuccess)
                    {
                        transaction.Complete();
                    }
                }
            }
            catch (SqlHelperException ex)
            {
                // This handles the helper's wrapped error: the inner exception is analyzed and an
                // update-cancelled violation is added with the message.
                SqlExceptionHandler.Analyze(ex.InnerException as SqlException, br);
                br.Violations.Add(BusinessErrorKinds.BackupServices.AccessorSettingsUpdateCanceledError,
                                  BusinessViolationLevel.Critical,
                                  ResourceTypes.BusinessMessages,
                                  @"Backup.ServerErrors.SettingsRequestError",
                                  ex.Message);
            }
            catch (SqlException exception)
            {
                // Only violations of Unknown kind add an update-cancelled entry here.
                SqlExceptionHandler handler = SqlExceptionHandler.Analyze(exception, br);
                foreach (SqlBusinessViolation businessViolation in handler.SqlBusinessViolations)
                {
                    switch (businessViolation.Kind)
                    {
                        case SqlExceptionKind.Unknown:
                            br.Violations.Add(BusinessErrorKinds.BackupServices.AccessorSettingsUpdateCanceledError,
                                              BusinessViolationLevel.Critical,
                                              ResourceTypes.BusinessMessages,
                                              @"Backup.ServerErrors.SettingsRequestError");
                            break;
                    }
                }
            }
            finally
            {
                //Only dispose the connection if it is opened in this scope
                if (connection == null && locConnection != null)
                {
                    // Only the connection created in this method is disposed. A caller-supplied
                    // one is left open for the caller.
                    locConnection.Dispose();
                }
            }
        }

        /// <summary>
        /// Insère les paramètres de sauvegarde des fins de domaine en base de données
        /// </summary>
        /// <param name="settings">Paramètres de backup à insérer</param>
        /// <param name="connection">Connexion à la base de données</param>
        /// <param name="br">Résultat d'execution de la methode en cours</param>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        private static void InsertBackupSettings(BackupSettings settings, ConnectBase connection, BusinessResult br)
        {
            // This follows the same connection ownership as UpdateBackupSettings: a supplied
            // connection is reused, and a null one is replaced by a connection opened and disposed
            // here.
            ConnectBase locConnection = connection;
            try
            {
                // The scope is opened before any connection created here, so that connection opens
                // inside it.
                using (TransactionScope transaction = TransactionScopeHelper.GetNewTransactionScope())
                {
                    if (locConnection == null)
                    {
                        locConnection = new Connect(ConnectionType.BackupConnections);
                        locConnection.Open();
                    }

                    //Insertion des paramètres
                    using (ExtendedSqlCommand command = new ExtendedSqlCommand(locConnection, br))
                    {
                        // The insert writes all five settings columns. The Id comes from
                        // settings.Id, so the caller supplies the key and the database does not
                        // generate it.
                        command.CommandText =
                            String.Format(CultureInfo.InvariantCulture,
                                          "INSERT INTO IP.BackupSettings ({0}, {1}, {2}, {3}, {4}) VALUES (@{5}, @{6}, @{7}, @{8}, @{9})",
                                          BackupSettingsNamesHelper.IdColumnName,
                                          BackupSettingsNamesHelper.DomainIdColumnName,
                                          BackupSettingsNamesHelper.EndDomainTurnOverColumnName,
                                          BackupSettingsNamesHelper.AuthorisationsColumnName,
                                          BackupSettingsNamesHelper.IsEndDomainActiveColumnName,

                                          BackupSettingsNamesHelper.IdParam,
                                          BackupSettingsNamesHelper.DomainIdParam,
                                          BackupSettingsNamesHelper.EndDomainTurnOverParam,
                                          BackupSettingsNamesHelper.AuthorisationsParam,
                                          BackupSettingsNamesHelper.IsEndDomainBackupActiveParam);

                        // settings.Domain must not be null, because its IdDomain is written into
                        // the row.
                        command.SetParam(BackupSettingsNamesHelper.IdParam, settings.Id);
                        command.SetParam(BackupSettingsNamesHelper.DomainIdParam, settings.Domain.IdDomain);
                        command.SetParam(BackupSettingsNamesHelper.EndDomainTurnOverParam, settings.EndDomainTurnOver);
                        command.SetParam(BackupSettingsNamesHelper.AuthorisationsParam, settings.AuthorizedActions);
                        command.SetParam(BackupSettingsNamesHelper.IsEndDomainBackupActiveParam, settings.IsEndDomainBackupActive);
                        try
                        {
                            // Errors become violations in br. The location inserts run only when
                            // this insert succeeded.
                            command.ExecuteNonQuery();
                        }
                        catch (SqlException exception)
                        {
                            SqlExceptionHandler handler = SqlExceptionHandler.Analyze(exception, br);
                            foreach (SqlBusinessViolation businessViolation in handler.SqlBusinessViolations)
                            {
                                switch (businessViolation.Kind)
                                {
                                    case SqlExceptionKind.UniquenessConstraint:
                                        // A uniqueness violation is reported only when the named
                                        // constraint matches exactly. Any other uniqueness
                                        // constraint adds nothing here.
                                        if (businessViolation.ConstraintName == "CF_BackupSettings_DomainId")
                                        {
                                            br.Violations.Add(BusinessErrorKinds.BackupServices.AccessorSettingsCreateError,
                                                                  BusinessViolationLevel.Critical,
                                                                  ResourceTypes.BusinessMessages,
                                                               @"Backup.ServerErrors.SettingsSaveIdDomainUniquenessError");
                                        }
                                        break;

                                    // A duplicate primary key, such as a settings.Id already
                                    // present, is reported with its own message key.
                                    case SqlExceptionKind.DuplicateKey:
                                        br.Violations.Add(BusinessErrorKinds.BackupServices.AccessorSettingsCreateError,
                                                                  BusinessViolationLevel.Critical,
                                                                  ResourceTypes.BusinessMessages,
                                                               @"Backup.ServerErrors.SettingsSavePrimaryKeyError");
                                        break;
                                    // Unclassified errors fall back to the generic save message.
                                    case SqlExceptionKind.Unknown:
                                        br.Violations.Add(BusinessErrorKinds.BackupServices.AccessorSettingsCreateError,
                                                                  BusinessViolationLevel.Critical,
                                                                  ResourceTypes.BusinessMessages,
                                                               @"Backup.ServerErrors.SettingsSaveError");
                                        break;
                                }
                            }
                        }
                    }

                    //Insertion des locations
                    if (br.IsSuccess && settings.Locations != null)
                    {
                        // Each entry of the dictionary becomes one link row, with the key stored
                        // as its type. br is not rechecked between iterations.
                        foreach (KeyValuePair<BackupSettingsLocationType, BackupLocation> location in settings.Locations)
                        {
                            using (ExtendedSqlCommand command = new ExtendedSqlCommand(locConnection, br))
                            {
                                // This statement matches the link insert in UpdateBackupSettings,
                                // so both paths store links the same way.
                                command.CommandText =
                                    String.Format(CultureInfo.InvariantCulture,
                                                  "INSERT INTO IP.BackupSettingsLocation ({0}, {1}, {2}, {3}) VALUES (@{4}, @{5}, @{6}, @{7})",
                                                  BackupSettingsNamesHelper.SettingsIdColumnName,
                                                  BackupSettingsNamesHelper.LocationIdColumnName,
                                                  BackupSettingsNamesHelper.SettingLocationTypeColumnName,
                                                  BackupSettingsNamesHelper.DomainIdColumnName,
                                                  BackupSettingsNamesHelper.SettingsIdParam,
                                                  BackupSettingsNamesHelper.LocationIdParam,
                                                  BackupSettingsNamesHelper.SettingLocationTypeParam,
                                                  BackupSettingsNamesHelper.DomainIdParam);

                                // The link row refers to the settings row inserted just above in
                                // the same scope.
                                command.SetParam(BackupSettingsNamesHelper.SettingsIdParam, settings.Id);
                                command.SetParam(BackupSettingsNamesHelper.LocationIdParam, location.Value.Id);
                                command.SetParam(BackupSettingsNamesHelper.SettingLocationTypeParam, location.Key);
                                command.SetParam(BackupSettingsNamesHelper.DomainIdParam, settings.Domain.IdDomain);

                                try
                                {
                                    command.ExecuteNonQuery();
                                }
                                catch (SqlException exception)
                                {
                                    SqlExceptionHandler handler = SqlExceptionHandler.Analyze(exception, br);
                                    foreach (SqlBusinessViolation businessViolation in handler.SqlBusinessViolations)
                                    {
                                        switch (businessViolation.Kind)
                                        {
                                            case SqlExceptionKind.Unknown:
                                                br.Violations.Add(
                                                    BusinessErrorKinds.BackupServices.AccessorSettingsCreateError,
                                                    BusinessViolationLevel.Critical,
                                                    ResourceTypes.BusinessMessages,
                                                    @"Backup.ServerErrors.SettingsSaveError");
                                                break;

                                            // A dependency violation on a link insert is reported
                                            // with the foreign-key message.
                                            case SqlExceptionKind.DependencyViolation:
                                                br.Violations.Add(
                                                    BusinessErrorKinds.BackupServices.AccessorSettingsCreateError,
                                                    BusinessViolationLevel.Critical,
                                                    ResourceTypes.BusinessMessages,
                                                    @"Backup.ServerErrors.SettingsSaveForeignKeyError");
                                                break;
                                            // A duplicate link is reported with the primary-key
                                            // message.
                                            case SqlExceptionKind.DuplicateKey:
                                                br.Violations.Add(
                                                    BusinessErrorKinds.BackupServices.AccessorSettingsCreateError,
                                                    BusinessViolationLevel.Critical,
                                                    ResourceTypes.BusinessMessages,
                                                    @"Backup.ServerErrors.SettingsSavePrimaryKeyError");
                                                break;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // The scope completes only when the settings row and all link rows were
                    // inserted without a violation.
                    if (br.IsSuccess)
                    {
                        transaction.Complete();
                    }
                }
            }
            catch (SqlHelperException ex)
            {
                // The wrapped helper error is analyzed from its inner exception and reported as a
                // create violation with the exception message.
                SqlExceptionHandler.Analyze(ex.InnerException as SqlException, br);
                br.Violations.Add(BusinessErrorKinds.BackupServices.AccessorSettingsCreateError,
                                  BusinessViolationLevel.Critical,
                                  ResourceTypes.BusinessMessages,
                                  @"Backup.ServerErrors.SettingsRequestError",
                                  ex.Message);
            }
            catch (SqlException exception)
            {
                // Only violations of Unknown kind add a create entry here.
                SqlExceptionHandler handler = SqlExceptionHandler.Analyze(exception, br);
                foreach (SqlBusinessViolation businessViolation in handler.SqlBusinessViolations)
                {
                    switch (businessViolation.Kind)
                    {
                        case SqlExceptionKind.Unknown:
                            br.Violations.Add(BusinessErrorKinds.BackupServices.AccessorSettingsCreateError,
                                              BusinessViolationLevel.Critical,
                                              ResourceTypes.BusinessMessages,
                                              @"Backup.ServerErrors.SettingsRequestError");
                            break;
                    }
                }
            }
            finally
            {
                //Only dispose the connection if it is opened in this scope
                if (connection == null)
                {
                    // The connection is disposed whenever none was passed in, meaning the one
                    // opened by this method.
                    locConnection.Dispose();
                }
            }
        }

        /// <summary>
        /// Enregistre les paramètres de backup en base
        /// </summary>
        /// <param name="settings">Parametres de sauvagarde à  enregistrer</param>
        /// <param name="br">Résultat d'execution de la methode en cours</param>
        public static void SaveBackupSettings(BackupSettings settings, BusinessResult br)
        {
            // The count stays 0 unless the query succeeds and returns a row, and 0 selects the
            // insert path.
            int nbSettings = 0;
            //Gestion de la clé étrangère à null
            int domainId = -1;
            if (settings.Domain != null)
            {
                domainId = settings.Domain.IdDomain;
            }

            //Enregistrement des locations
            if (settings.Locations != null)
            {
                // Locations are saved before the settings so that the link rows inserted later
                // refer to stored locations. This loop reads settings.Domain.IdDomain, so a domain
                // is required whenever locations are present.
                foreach (BackupLocation backupLocation in settings.Locations.Values)
                {
                    BackupLocationAccessor.SaveBackupLocation(backupLocation, settings.Domain.IdDomain, br);
                }
            }

            // A violation recorded while saving any location stops the settings from being written
            // at all.
            if (br.IsSuccess)
            {
                try
                {
                    // One scope and one connection cover the count and the chosen write. The open
                    // connection is passed down, so the update and insert methods reuse it and do
                    // not dispose of it.
                    using (TransactionScope transaction = TransactionScopeHelper.GetNewTransactionScope())
                    using (Connect connection = new Connect(ConnectionType.BackupConnections))
                    {
                        connection.Open();
                        //On vérifie s'il faut Update ou Create
                        using (ExtendedSqlCommand command = new ExtendedSqlCommand(connection, br))
                        {
                            // Counting rows by domain id decides between update and insert. For
                            // example, a domain that already has one settings row gives a count of
                            // 1 and takes the update path.
                            command.CommandText =
                                String.Format(CultureInfo.InvariantCulture,
                                              "SELECT COUNT(*) AS SettingsNumber FROM IP.BackupSettings WHERE {0} = @{1}",
                                              BackupSettingsNamesHelper.DomainIdColumnName,
                                              BackupSettingsNamesHelper.DomainIdParam);

                            command.SetParam(BackupSettingsNamesHelper.DomainIdParam, domainId);
                            try
                            {
                                using (var results = command.ExecuteReader())
                                {
                                    // A value is read only when a row came back and br is still
                                    // successful. Otherwise nbSettings stays 0.
                                    if (results.Read() && br.IsSuccess)
                                    {
                                        // "SettingsNumber" is the alias given to COUNT(*) in the
                                        // query text above.
                                        nbSettings = results.GetValue<int>("SettingsNumber");
                                    }
                                }
                            }
                            catch (SqlException exception)
                            {
                                SqlExceptionHandler handler = SqlExceptionHandler.Analyze(exception, br);
                                foreach (SqlBusinessViolation businessViolation in handler.SqlBusinessViolations)
                                {
                                    switch (businessViolation.Kind)
                                    {
                                        case SqlExceptionKind.Unknown:
                                            br.Violations.Add(BusinessErrorKinds.BackupServices.AccessorSettingsLoadError,
                                                              BusinessViolationLevel.Critical,
                                                              ResourceTypes.BusinessMessages,
                                                              @"Backup.ServerErrors.SettingsSaveError");
                                            break;
                                    }
                                }
                            }
                        }

                        // Any positive count takes the update path. Because that update matches by
                        // domain id, the domain's existing row is rewritten whatever its settings
                        // id is.
                        if (nbSettings > 0)
                        {
                            UpdateBackupSettings(settings, connection, br);
                        }
                        else
                        {
                            InsertBackupSettings(settings, connection, br);
                        }

                        // The outer scope completes only if the chosen write left br successful.
                        if (br.IsSuccess)
                        {
                            transaction.Complete();
                        }
                    }
                }
                catch (SqlHelperException ex)
                {
                    // The wrapped helper error is analyzed from its inner exception and recorded
                    // as a critical save violation with the message.
                    SqlExceptionHandler.Analyze(ex.InnerException as SqlException, br);
                    br.Violations.Add(BusinessErrorKinds.BackupServices.AccessorSettingsSaveError,
                                      BusinessViolationLevel.Critical,
                                      ResourceTypes.BusinessMessages,
                                      @"Backup.ServerErrors.SettingsRequestError",
                                      ex.Message);
                }
                catch (SqlException exception)
                {
                    // Only violations of Unknown kind add a save entry here.
                    SqlExceptionHandler handler = SqlExceptionHandler.Analyze(exception, br);
                    foreach (SqlBusinessViolation businessViolation in handler.SqlBusinessViolations)
                    {
                        switch (businessViolation.Kind)
                        {
                            case SqlExceptionKind.Unknown:
                                br.Violations.Add(BusinessErrorKinds.BackupServices.AccessorSettingsSaveError,
                                                  BusinessViolationLevel.Critical,
                                                  ResourceTypes.BusinessMessages,
                                                  @"Backup.ServerErrors.SettingsRequestError");
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Supprime les paramètres du domaine spécifié
        /// </summary>
        /// <param name="settingsId">Paramètres dont il faut supprimer les données</param>
        /// <param name="br">Résultat d'execution de la methode en cours</param>
        public static void DeleteBackupSettings(Guid settingsId, BusinessResult br)
        {
            // The deletion is keyed by settings id only, whatever domain the settings belong to.
            try
            {
                using (TransactionScope transaction = TransactionScopeHelper.GetNewTransactionScope())
                {
                    using (Connect connection = new Connect(ConnectionType.BackupConnections))
                    {
                        // The connection is opened inside the transaction scope.
                        connection.Open();
                        //Effacement des locations
                        using (ExtendedSqlCommand command = new ExtendedSqlCommand(connection, br))
                        {
                            // Link rows are deleted first, so none of them still refers to the
                            // settings row when that row is removed.
                            command.CommandText =
                                String.Format(CultureInfo.InvariantCulture,
                                              "DELETE FROM IP.BackupSettingsLocation WHERE {0} = @{1}",
                                              BackupSettingsNamesHelper.SettingsIdColumnName,
                                              BackupSettingsNamesHelper.SettingsIdParam);

                            // Every link of this setting is removed, across all location types.
                            command.SetParam(BackupSettingsNamesHelper.SettingsIdParam, settingsId);
                            try
                            {
                                command.ExecuteNonQuery();
                            }
                            catch (SqlException exception)
                            {
                                SqlExceptionHandler handler = SqlExceptionHandler.Analyze(exception, br);
                                foreach (SqlBusinessViolation businessViolation in handler.SqlBusinessViolations)
                                {
                                    switch (businessViolation.Kind)
                                    {
                                        case SqlExceptionKind.Unknown:
                                            br.Violations.Add(
                                                BusinessErrorKinds.BackupServices.AccessorSettingsDeleteError,
                                                BusinessViolationLevel.Critical,
                                                ResourceTypes.BusinessMessages,
                                                @"Backup.ServerErrors.SettingsDeleteError");
                                            break;
                                    }
                                }
                            }
                        }

                        // The settings row is deleted only when the link rows were removed without
                        // error.
                        if (br.IsSuccess)
                        {
                            //Effacement des paramètres
                            using (ExtendedSqlCommand command = new ExtendedSqlCommand(connection, br))
                            {
                                command.CommandText =
                                    String.Format(CultureInfo.InvariantCulture,
                                                  "DELETE FROM IP.BackupSettings WHERE {0} = @{1}",
                                                  BackupSettingsNamesHelper.IdColumnName,
                                                  BackupSettingsNamesHelper.IdParam);

                                // This parameter is built through SqlParameterHelper and then
                                // attached, unlike the name/value SetParam calls used elsewhere.
                                command.SetParam(SqlParameterHelper.GetParameter(BackupSettingsNamesHelper.IdParam, settingsId));
                                try
                                {
                                    command.ExecuteNonQuery();
                                }
                                catch (SqlException exception)
                                {
                                    SqlExceptionHandler handler = SqlExceptionHandler.Analyze(exception, br);
                                    foreach (SqlBusinessViolation businessViolation in handler.SqlBusinessViolations)
                                    {
                                        switch (businessViolation.Kind)
                                        {
                                            // A dependency violation on the settings row gets its
                                            // own foreign-key message, separate from generic
                                            // delete errors.
                                            case SqlExceptionKind.DependencyViolation:
                                                br.Violations.Add(BusinessErrorKinds.BackupServices.AccessorSettingsDeleteError,
                                                                  BusinessViolationLevel.Critical,
                                                                  ResourceTypes.BusinessMessages,
                                                                  @"Backup.ServerErrors.SettingsDeleteForeignKeyError");
                                                break;

                                            case SqlExceptionKind.Unknown:
                                                br.Violations.Add(
                                                    BusinessErrorKinds.BackupServices.AccessorSettingsDeleteError,
                                                    BusinessViolationLevel.Critical,
                                                    ResourceTypes.BusinessMessages,
                                                    @"Backup.ServerErrors.SettingsDeleteError");
                                                break;
                                        }
                                    }
                                }

                                // Both deletes commit together only when both succeeded. Otherwise
                                // the scope ends without completing and rolls back.
                                if (br.IsSuccess)
                                {
                                    transaction.Complete();
                                }
                            }
                        }
                    }
                }
            }
            catch (SqlHelperException ex)
            {
                // The helper's wrapped error is analyzed from its inner exception and recorded as
                // a critical delete violation with the message.
                SqlExceptionHandler.Analyze(ex.InnerException as SqlException, br);
                br.Violations.Add(BusinessErrorKinds.BackupServices.AccessorSettingsDeleteError,
                                  BusinessViolationLevel.Critical,
                                  ResourceTypes.BusinessMessages,
                                  @"Backup.ServerErrors.SettingsRequestError",
                                  ex.Message);
            }
            catch (SqlException exception)
            {
                // Only violations of Unknown kind add a delete entry here.
                SqlExceptionHandler handler = SqlExceptionHandler.Analyze(exception, br);
                foreach (SqlBusinessViolation businessViolation in handler.SqlBusinessViolations)
                {
                    switch (businessViolation.Kind)
                    {
                        case SqlExceptionKind.Unknown:
                            br.Violations.Add(BusinessErrorKinds.BackupServices.AccessorSettingsDeleteError,
                                              BusinessViolationLevel.Critical,
                                              ResourceTypes.BusinessMessages,
                                              @"Backup.ServerErrors.SettingsRequestError");
                            break;
                    }
                }
            }

        }

        #endregion

        #region Méthodes privées

        /// <summary>
        /// Transforme le résultat d'un lecteur SQL en paramètres des fins de domaine
        /// </summary>
        /// <param name="reader">Resultat de la requête SQL</param>
        /// <param name="br">Résultat d'execution de la methode en cours</param>
        /// <returns>Paramètres des fins de domaines</returns>
        [SuppressMessage("Microsoft.Performance", "CA1804:RemoveUnusedLocals", MessageId="seh")]
        private static BackupSettings SqlReaderToBackupSettings(DomainFilter domainFilter, System.Data.Common.DbDataReader reader, BusinessResult br)
        {
            // The result stays null if any read below throws one of the caught exceptions.
            // InternalLoadBackupSettings treats null as the signal to stop loading.
            BackupSettings backupSettings = null;
            DomainFilter localDomainFilter = null;
            int triggerType = 0;
            int endDomainTurnOver = 0;

            try
            {
                // The authorisations column is passed 0 as its fallback, and the int read here is
                // later cast to BackupTriggerType.
                triggerType = reader.GetValue<int>(BackupSettingsNamesHelper.AuthorisationsColumnName, 0);
                // Without a caller filter, a new DomainFilter is built from the row's domain id,
                // with RadicalApplication.None and null for its other arguments. With a filter,
                // the same instance is shared by the setting.
                if (domainFilter == null)
                {
                    localDomainFilter =
                        new DomainFilter(
                            RadicalApplication.None, null, null,
                            reader.GetValue<int>(
                                BackupSettingsNamesHelper.DomainIdColumnName),
                            null);
                }
                else
                {
                    localDomainFilter = domainFilter;
                }
                // The turnover value uses 0 as its fallback.
                endDomainTurnOver = reader.GetValue<int>(BackupSettingsNamesHelper.EndDomainTurnOverColumnName, 0);

                // The settings id comes from the aliased column. The location dictionary starts
                // empty, and the loading loop fills it one row at a time.
                backupSettings = new BackupSettings(
                    reader.GetGuidValue(BackupSettingsNamesHelper.SettingsIdColumnName),
                    localDomainFilter,
                    (BackupTriggerType)triggerType,
                    new Dictionary<BackupSettingsLocationType, BackupLocation>());

                backupSettings.EndDomainTurnOver = endDomainTurnOver;
                // The active flag uses true as its fallback.
                backupSettings.IsEndDomainBackupActive = reader.GetValue(BackupSettingsNamesHelper.IsEndDomainActiveColumnName, true);
            }
            catch (SqlHelperException ex)
            {
                // A read failure is analyzed from the inner exception and recorded as a critical
                // load violation. Null is then returned.
                SqlExceptionHandler.Analyze(ex.InnerException as SqlException, br);
                br.Violations.Add(
                    BusinessErrorKinds.BackupServices.AccessorSettingsLoadError,
                    BusinessViolationLevel.Critical,
                    ResourceTypes.BusinessMessages,
                    @"Backup.ServerErrors.SomeValuesCouldNotBeRead",
                    ex.Message);
            }
            catch (System.Data.SqlClient.SqlException exception)
            {
                // A direct SqlException gets the same treatment: it is analyzed, a "could not be
                // read" violation is recorded, and null is returned.
                SqlExceptionHandler.Analyze(exception, br);
                br.Violations.Add(
                          BusinessErrorKinds.BackupServices.AccessorSettingsLoadError,
                          BusinessViolationLevel.Critical,
                          ResourceTypes.BusinessMessages,
                          @"Backup.ServerErrors.SomeValuesCouldNotBeRead",
                          exception.Message);
            }

            return backupSettings;
        }

        /// <summary>
        /// Transforme le résultat d'un lecteur SQL en location
        /// </summary>
        /// <param name="reader">Resultat de la requête SQL</param>
        /// <param name="br">Résultat d'execution de la methode en cours</param>
        /// <returns>Location des documents</returns>
        [SuppressMessage("Microsoft.Performance", "CA1804:RemoveUnusedLocals", MessageId = "seh")]
        private static KeyValuePair<BackupSettingsLocationType, BackupLocation> SqlReaderToBackupLocations(System.Data.Common.DbDataReader reader, BusinessResult br)
        {
            // The default pair, holding the default enum key and a null location, is what gets
            // returned when reading fails.
            KeyValuePair<BackupSettingsLocationType, BackupLocation> resultat = new KeyValuePair<BackupSettingsLocationType, BackupLocation>();

            try
            {
                // The location type comes from the link row, with 0 as its fallback, and is cast
                // to BackupSettingsLocationType.
                BackupSettingsLocationType settingsType = (BackupSettingsLocationType)reader.GetValue<int>(BackupSettingsNamesHelper.SettingLocationTypeColumnName, 0);
                // The location is built by BackupLocationAccessor from the same row. This relies
                // on the SELECT aliasing the link's location id to the location Id column name.
                resultat = new KeyValuePair<BackupSettingsLocationType, BackupLocation>(settingsType, BackupLocationAccessor.SqlReaderToBackupLocation(reader, br));
            }
            catch (SqlHelperException ex)
            {
                // A failed read is analyzed and recorded as a critical load violation. The caller
                // then adds the default pair and stops at its next br check.
                SqlExceptionHandler.Analyze(ex.InnerException as SqlException, br);
                br.Violations.Add(
                    BusinessErrorKinds.BackupServices.AccessorSettingsLoadError,
                    BusinessViolationLevel.Critical,
                    ResourceTypes.BusinessMessages,
                    @"Backup.ServerErrors.SomeValuesCouldNotBeRead",
                    ex.Message);
            }
            catch (System.Data.SqlClient.SqlException exception)
            {
                // A direct SqlException is handled the same way as the wrapped error above.
                SqlExceptionHandler.Analyze(exception, br);
                br.Violations.Add(
                          BusinessErrorKinds.BackupServices.AccessorSettingsLoadError,
                          BusinessViolationLevel.Critical,
                          ResourceTypes.BusinessMessages,
                          @"Backup.ServerErrors.SomeValuesCouldNotBeRead",
                          exception.Message);
            }
            // The caller adds this pair to the setting's Locations whether or not the read
            // succeeded.
            return resultat;
        }

        #endregion
    }
}
