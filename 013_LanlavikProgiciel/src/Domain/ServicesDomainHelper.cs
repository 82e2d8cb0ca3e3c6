using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.Data.SqlClient;
using Lanlavik.Diagnostics;
using Lanlavik.Progiciel.Data.Applications;
using Lanlavik.Data.Backup;
using Lanlavik.Progiciel.Data.Domain;
using System.Diagnostics.CodeAnalysis;
using System.Data.SqlClient;
using System.Globalization;

namespace Lanlavik.Progiciel.Domain
{
    /// <summary>
    /// Classe portant les méthodes statiques de fonctionnalités spécifiques pour la classe <see cref="ServicesDomainManager"/>
    /// </summary>
    public static class ServicesDomainHelper
    {
        /// <summary>
        /// Clé de l'attribut étendu portant le libellé du jeu de données côté client
        /// </summary>
        private const string ATTRIBUTE_BDDCLIENTDATASETLABEL = "ClientDataSetLabel";

        /// <summary>
        /// Clé de l'attribut étendu portant le libellé du jeu de données de la base
        /// </summary>
        private const string ATTRIBUTE_ASSOCIATEDDATASETLABEL = "DataSetLabel";

        #region public static BusinessResult<string> ClientDataSetLabelOfBase(string baseName)

        /// <summary>
        /// Retourne la valeur de l'attribut extended "ClientDataSetLabel" pour la base d'un dossier donné
        /// </summary>
        /// <param name="baseName"> Nom de la base du dossier</param>
        /// <returns><see cref="BusinessResult{T}"/> contenant la valeur propre de l'attribut étendu de the base concernée </returns>
        public static BusinessResult<string> ClientDataSetLabelOfBase(string baseName)
        {
            // A null or empty base name returns null rather than a BusinessResult, so callers must
            // check for null.
            if (String.IsNullOrEmpty(baseName))
            {
                return null;
            }
            BusinessResult<string> result = new BusinessResult<string>() { Value = null };

            // Lecture des attributs étendus de la base
            BaseExtendedProperties properties;

            try
            {
                properties = new SqlHelper().GetExtendedPropertiesOfCurrentDataBase(baseName);

                // Lecture de l'attribut étendu cherché
                result = ClientDataSetLabelOfBase(properties);
            }
            catch (ArgumentNullException ex)
            {
                result.AddError(BusinessErrorKinds.DatabaseRef.SqlExecutionError, ResourceTypes.LabelsAndMessages, "Errors.ReadExClientDataSetLabelOfBase", baseName, ex.Message);
            }
            catch (InvalidOperationException ex)
            {
                result.AddError(BusinessErrorKinds.DatabaseRef.SqlExecutionError, ResourceTypes.LabelsAndMessages, "Errors.ReadExClientDataSetLabelOfBase", baseName, ex.Message);
            }
            catch (SqlException ex)
            {
                SqlExceptionHandler.Analyze(ex, result);
            }
            catch (SqlHelperException ex)
            {
                // This assumes the inner exception is a SqlException; any other inner exception
                // reaches Analyze as null.
                SqlExceptionHandler.Analyze(ex.InnerException as SqlException, result);
            }

            return result;
        }

        #endregion

        #region public static BusinessResult<string> ClientDataSetLabelOfBase(BaseExtendedProperties properties)

        /// <summary>
        /// Retourne la valeur de l'attribut extended "ClientDataSetLabel" définie dans les propriétés <paramref name="properties"/>
        /// </summary>
        /// <param name="properties"> Ensemble des attributs étendus nécessaires</param>
        /// <returns><see cref="BusinessResult{T}"/> contenant la valeur propre de l'attribut étendu cherché </returns>
        public static BusinessResult<string> ClientDataSetLabelOfBase(BaseExtendedProperties properties)
        {
            return PropertyValueOfBase(properties, ATTRIBUTE_BDDCLIENTDATASETLABEL);
        }

        #endregion

        #region public static BusinessResult<string> PropertyValueOfBase(BaseExtendedProperties properties, string key)

        /// <summary>
        /// Retourne la valeur de l'attribut extended <paramref name="key"/> définie dans les propriétés <paramref name="properties"/>
        /// </summary>
        /// <param name="properties"> Ensemble des attributs étendus nécessaires</param>
        /// <param name="key"> Clé de l'attribut étendu</param>
        /// <returns><see cref="BusinessResult{T}"/> contenant la valeur propre de l'attribut étendu cherché </returns>
        public static BusinessResult<string> PropertyValueOfBase(BaseExtendedProperties properties, string key)
        {
            BusinessResult<string> result = new BusinessResult<string>() { Value = null };
            string databaseDataSourceName = String.Empty;
            try
            {
                if (properties != null)
                {
                    // Lecture du nom de la base si impossible de lire l'attribut
                    databaseDataSourceName = properties.DataBaseName;
                }

                // A null or empty property set yields a success whose Value is null, so callers
                // must test Value as well as IsSuccess.
                if ((properties != null) &&
                    (properties.ExtendedProperties != null) &&
                    (properties.ExtendedProperties.Count > 0))
                {
                    if (properties.ExtendedProperties.ContainsKey(key))
                    {
                        result.Value = properties.ExtendedProperties[key];
                    }
                    else
                    {
                        // S'il on a pas la donnée propre, on tente tout de même d'identifier un attribut avec la clé fournit
                        // mais cette fois en ignorant la case
                        foreach (KeyValuePair<string, string> p in properties.ExtendedProperties)
                        {
                            // This fallback runs only when the exact-case key is missing. The
                            // first key that matches ignoring case wins; for example,
                            // "datasetlabel" is found for the key "DataSetLabel".
                            if (p.Key.Equals(key, StringComparison.InvariantCultureIgnoreCase))
                            {
                                // Attribut trouvé
                                result.Value = p.Value;
                                break;
                            }
                        }
                    }
                }
            }
            catch (ArgumentNullException ex)
            {
                result.AddError(BusinessErrorKinds.DatabaseRef.SqlExecutionError, ResourceTypes.LabelsAndMessages, "Errors.ReadExDataSetLabelOfProperties", databaseDataSourceName, ex.Message);
            }
            catch (InvalidOperationException ex)
            {
                result.AddError(BusinessErrorKinds.DatabaseRef.SqlExecutionError, ResourceTypes.LabelsAndMessages, "Errors.ReadExDataSetLabelOfProperties", databaseDataSourceName, ex.Message);
            }
            return result;
        }

        #endregion


        #region public static BusinessResult<object> GenerateBackupWithoutClientDataSetLabel(BackupParameters parameters, CreateBackupData createBackupDataMethod)

        /// <summary>
        /// Generates the backup without client data set label.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        /// <param name="createBackupDataMethod">The create backup data method.</param>
        /// <returns>Résultat de l'exécution.</returns>
        /// <exception cref="System.ArgumentNullException">
        /// Without parameters, any backup can be created.
        /// or
        /// Without method to call, any backup can be created.
        /// </exception>
        /// <exception cref="System.ArgumentException">Without base's name, any backup can be created.</exception>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        public static BusinessResult<object> GenerateBackupWithoutClientDataSetLabel(BackupParameters parameters, CreateBackupData createBackupDataMethod)
        {
            if (parameters == null)
            {
                throw new ArgumentNullException("parameters", "Without parameters, any backup can be created.");
            }

            if (String.IsNullOrEmpty(parameters.BaseName))
            {
                throw new ArgumentException("Without base's name, any backup can be created.", "parameters");
            }

            if (createBackupDataMethod == null)
            {
                throw new ArgumentNullException("createBackupDataMethod", "Without method to call, any backup can be created.");
            }

            // Outside an employee machine no label is touched. The destination is forced to
            // Intermittent and the backup is delegated directly.
            if (!parameters.IsEmployeeMachine)
            {
                //Si on est pas en mode salarié les sauvegardes sont toujours à l'usage de l'intermittent, cela permmet au domaine de sauvegarde de normalemnt s'exécuter.
                parameters.UserDestination = BackupUserDestination.Intermittent;
                return createBackupDataMethod(parameters);
            }

            BusinessResult<object> result = new BusinessResult<object>() { Value = null };
            var sqlHelper = new SqlHelper();

            //On recupere les extendedPropertyes
            BaseExtendedProperties properties = sqlHelper.GetExtendedPropertiesOfCurrentDataBase(parameters.BaseName);
            // On an employee machine, a base without extended properties or without a DataSetLabel
            // stops the operation before anything is modified.
            if (properties == null)
            {
                result.AddError(BusinessErrorKinds.DatabaseRef.SqlExecutionError, ResourceTypes.LabelsAndMessages, ".Domain.ServicesDomainHelper.ExtendedPropertiesNotReceived");
                return result;
            }

            //On recupere la valeur de la base
            string databaseLabelValue = null;
            var databaseLabelRes = PropertyValueOfBase(properties, ATTRIBUTE_ASSOCIATEDDATASETLABEL);
            result.Merge(databaseLabelRes);

            if (databaseLabelRes.IsSuccess)
            {
                if (databaseLabelRes.Value == null)
                {
                    result.AddError(BusinessErrorKinds.DatabaseRef.SqlExecutionError, ResourceTypes.LabelsAndMessages, "Domain.ServicesDomainHelper.DataSetLabelNotReaded", parameters.BaseName);
                }
                else
                {
                    databaseLabelValue = databaseLabelRes.Value;
                }
            }
            if (!result.IsSuccess)
            {
                return result;
            }

            string origineLabelValue = null;
            bool useOrigineLabelValue = true;
            bool originLabelUpdated = false;
            bool bddToOffline = false;

            DomainContextInformation targetDomainContextInformation = null;
            string parameterConnectionString = String.Empty;

            SqlHelper specificBddShowcase = null;

            try
            {
                if (parameters.UserDestination == BackupUserDestination.Intermittent)
                {
                    var originLabelRes = ClientDataSetLabelOfBase(properties);
                    result.Merge(originLabelRes);
                    if (originLabelRes.IsSuccess && originLabelRes.Value != null)
                    {
                        origineLabelValue = originLabelRes.Value;
                    }

                    if (result.IsSuccess && origineLabelValue != null)
                    {
                        // The comparison is culture-sensitive and case-sensitive. It is false only
                        // when the client label differs from the base's own DataSetLabel, which is
                        // the case where the showcase handling below is needed.
                        useOrigineLabelValue = origineLabelValue.Equals(databaseLabelValue, StringComparison.CurrentCulture);

                        if (!useOrigineLabelValue)
                        {
                            #region Traitement spécial des Vitrines
                            /*
                                 * Il faut retrouver la base qui est en vitrine,
                                 * l'identifier afin de l'associer avec le domain en association voluée
                                 */

                            BusinessResult oresult;
                            var domains = new AuthenticationService().GetDomainsList(parameters.ClientId, parameters.ApplicationInfo, out oresult);

                            if (oresult != null)
                            {
                                result.Merge(oresult);
                            }

                            if (result.IsSuccess)
                            {
                                // Recherche de la bd associée
                                if (domains.Count() > 0)
                                {
                                    // A match needs both the client label and the requested
                                    // domain. Exactly one match is used; two or more is an error
                                    // naming the first and last base; zero leaves the showcase
                                    // handling without a target base.
                                    var bck = domains.Where((item) => { return item.DataSetLabel.Equals(origineLabelValue, StringComparison.CurrentCulture) && item.DomainId == parameters.DomainId; });
                                    if (bck.Count() == 1)
                                    {
                                        targetDomainContextInformation = bck.First();
                                    }
                                    else if (bck.Count() > 1)
                                    {
                                        result.AddError(BusinessErrorKinds.DatabaseRef.SqlExecutionError, ResourceTypes.LabelsAndMessages, "Domain.ServicesDomainHelper.GetDomainsListLotItemsReceived", parameters.ClientId, parameters.ApplicationInfo.ApplicationRadical, origineLabelValue, bck.First().DomainLocation.DataBaseName, bck.Last().DomainLocation.DataBaseName);
                                    }
                                }

                                // Si own Bdd on met la base en (off)line pour le SqlHelper courant
                                if (result.IsSuccess && (targetDomainContextInformation != null))
                                {
                                    // Prise en compte du serveur SQL
                                    specificBddShowcase = new SqlHelper(targetDomainContextInformation.DomainLocation.DataSource);
                                    // The showcase base that carries the client label is taken
                                    // offline while the backup runs and is brought back online in
                                    // the finally block.
                                    specificBddShowcase.SetOfflineDatabase(targetDomainContextInformation.DomainLocation.DataBaseName, true);
                                }
                            }

                            if (result.IsSuccess)
                            {
                                // Flag à VRAI de mise à jour de propriété étendue, pour usage dans Finally correct !
                                bddToOffline = true;
                                // Puis on le met en AssociatedDataSetLabel puisque l'autoUse sait que c'est un import
                                using (ConnectBase sqlBase = new ConnectBase(parameters.DataSource, parameters.BaseName, String.Empty, String.Empty, ConnectionType.GlobalSqlConnection))
                                {
                                    try
                                    {
                                        // The base's DataSetLabel is set to the client-side label
                                        // for the duration of the backup, so the backup carries
                                        // the label of the client data set. Apostrophes are
                                        // doubled so that a label such as O'Brien stays inside the
                                        // N'...' literal.
                                        string req = String.Format(CultureInfo.InvariantCulture, "EXEC sys.sp_updateextendedproperty @name=N'{0}', @value=N'{1}'", ATTRIBUTE_ASSOCIATEDDATASETLABEL, EscapeSqlLiteral(origineLabelValue));
                                        sqlBase.Open();
                                        // The connection string is kept here because the restore
                                        // in the finally block must reach the same base without
                                        // going through the cached connection rules.
                                        parameterConnectionString = sqlBase.CurrentConnection.ConnectionString;
                                        sqlBase.ExecuteScriptStream(new StringReader(req));
                                    }
                                    catch (Exception ex)
                                    {
                                        // Ignorer erreur
                                        Trace.Write(ex.Message, TraceLevel.Warning);
                                    }
                                }
                            }

                            // Fin du traitement spécial des Vitrines
                            #endregion
                        }

                        // Suppression des données en metaData pour la base
                        sqlHelper.DeleteMetaData(parameters.BaseName, ATTRIBUTE_BDDCLIENTDATASETLABEL);
                        // Et marquage de metadata à supprimés
                        originLabelUpdated = true;
                    }
                }

                if (result.IsSuccess)
                {
                    result = createBackupDataMethod(parameters);
                }
            }
            finally
            {
                // Avant de placer une propriété étendue de la base cible, il faut mettre les données en ligne!
                if (bddToOffline)
                {
                    using (ConnectBase sqlBase = new ConnectBase(ConnectionType.GlobalSqlConnection, parameterConnectionString))
                    {
                        try
                        {
                            // Runs even when the call at 327 failed or threw, so the DataSetLabel
                            // set to the showcase value at 301 always goes back to the base's own
                            // label. It reuses the connection string captured at 303; if that line
                            // never ran, the string is empty and the error is only traced.
                            string req = String.Format(CultureInfo.InvariantCulture, "EXEC sys.sp_updateextendedproperty @name=N'{0}', @value=N'{1}'", ATTRIBUTE_ASSOCIATEDDATASETLABEL, EscapeSqlLiteral(databaseLabelValue));
                            sqlBase.Open();
                            sqlBase.ExecuteScriptStream(new StringReader(req));
                        }
                        catch (Exception ex)
                        {
                            // Ignorer erreur
                            Trace.Write(ex.Message, TraceLevel.Warning);
                        }
                    }
                }

                // The cached connection strings are dropped so that helpers created after this
                // point see the changed properties and the database state.
                ClearConnexions();
                sqlHelper = new SqlHelper();

                // Il faut remettre l'état initial de la base (ClientDomainLabel),
                // méthodes invoquées utilisent normalement le using(new DomainContext(...))
                if ((parameters.UserDestination == BackupUserDestination.Intermittent) && (origineLabelValue != null))
                {
                    if (originLabelUpdated)
                    {
                        sqlHelper.AddMetaData(parameters.BaseName, ATTRIBUTE_BDDCLIENTDATASETLABEL, origineLabelValue);
                    }

                    // Remise en ligne si repris vitrine
                    if (targetDomainContextInformation != null && specificBddShowcase != null)
                    {
                        // The helper that took the showcase base offline is the one that brings it
                        // back online. The cache is then cleared a second time because the
                        // database state has changed.
                        specificBddShowcase.SetOnlineDatabase(targetDomainContextInformation.DomainLocation.DataBaseName);
                        ClearConnexions();
                        sqlHelper = new SqlHelper();
                    }
                }
            }

            return result;
        }
        #endregion

        #region public static BusinessResult RestoreBackupWithClientDataSetLabel(BackupParameters parameters, UseBackupData useBackupDataMethod)

        /// <summary>
        /// Restores the backup with client data set label.
        /// </summary>
        /// <param name="parameters">The parameters.</param>
        /// <param name="useBackupDataMethod">The use backup data method.</param>
        /// <returns>BusinessResult</returns>
        /// <exception cref="System.ArgumentNullException">
        /// Without parameters, any backup can be restored.
        /// or
        /// Without method to call, any backup can be restored.
        /// </exception>
        /// <exception cref="System.ArgumentException">Without base's name, any backup can be restored.</exception>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        public static BusinessResult RestoreBackupWithClientDataSetLabel(BackupParameters parameters, UseBackupData useBackupDataMethod)
        {
            if (parameters == null)
            {
                throw new ArgumentNullException("parameters", "Without parameters, any backup can be restored.");
            }

            if (String.IsNullOrEmpty(parameters.BaseName))
            {
                throw new ArgumentException("Without base's name, any backup can be restored.", "parameters");
            }

            if (useBackupDataMethod == null)
            {
                throw new ArgumentNullException("useBackupDataMethod", "Without method to call, any backup can be restored.");
            }

            BusinessResult result = new BusinessResult();
            SqlHelper sqlHelper = new SqlHelper(parameters.DataSource);
            // on recupere les ExtendedProperty sur la base distante
            BaseExtendedProperties properties = null;

            string controlDataSetLabel = null;
            string controlClientDataSetLabel = null;

            try
            {
                if (parameters.IsEmployeeMachine)
                {
                    // On est salarié
                    if (!parameters.RestoreNewDomain)
                    {
                        // Normalement seul ce cas est possible, import ou backup + import !
                        properties = sqlHelper.GetExtendedPropertiesOfCurrentDataBase(parameters.BaseName);
                        if (properties == null)
                        {
                            result.AddError(BusinessErrorKinds.DatabaseRef.SqlExecutionError, ResourceTypes.LabelsAndMessages, "Domain.ServicesDomainHelper.ExtendedPropertiesNotReceived");
                            return result;
                        }

                        // Ok, on récupère le dataset de la base et la valeur associée côté client
                        var dataSetLabel = PropertyValueOfBase(properties, ATTRIBUTE_ASSOCIATEDDATASETLABEL);
                        result.Merge(dataSetLabel);
                        if (dataSetLabel.IsSuccess)
                        {
                            if (dataSetLabel.Value == null)
                            {
                                result.AddError(BusinessErrorKinds.DatabaseRef.SqlExecutionError, ResourceTypes.LabelsAndMessages, "Domain.ServicesDomainHelper.DataSetLabelNotReaded", parameters.BaseName);
                            }
                            else
                            {
                                controlDataSetLabel = dataSetLabel.Value;
                            }
                        }

                        if (!result.IsSuccess)
                        {
                            return result;
                        }

                        // A missing ClientDataSetLabel is not an error here; it leaves the control
                        // value null, which the finally block then replaces with the restored
                        // DataSetLabel.
                        var clientDataSetLabel = ClientDataSetLabelOfBase(properties);
                        result.Merge(clientDataSetLabel);
                        if (clientDataSetLabel.IsSuccess && clientDataSetLabel.Value != null)
                        {
                            controlClientDataSetLabel = clientDataSetLabel.Value;
                        }
                    }
                    else
                    {
                        // When a new domain is being restored, the expected labels come from the
                        // parameters. OriginalDataSetLabel, when set, takes precedence over
                        // DataSetLabel as the expected client label.
                        controlDataSetLabel = parameters.NewDataSetLabel;
                        controlClientDataSetLabel = parameters.DataSetLabel;
                        if (parameters.OriginalDataSetLabel != null)
                        {
                            controlClientDataSetLabel = parameters.OriginalDataSetLabel;
                        }
                    }
                }

                if (result.IsSuccess)
                {
                    result = useBackupDataMethod(parameters);
                }
            }
            finally
            {
                // The cache is cleared and a new helper is created so the restored base's
                // properties are read, not the values cached before the restore.
                ClearConnexions();
                sqlHelper = new SqlHelper(parameters.DataSource);

                // Labels are checked and adjusted only after a successful restore. The checks add
                // errors to the result but never undo the restore.
                if (result.IsSuccess)
                {
                    // on ajoute ou on met à jour l'attribut
                    string dataBaseDataSetLabel = null;
                    string newDataBaseClientDataSetLabel = null;

                    try
                    {
                        // on recupere les ExtendedProperty sur la base locale
                        properties = sqlHelper.GetExtendedPropertiesOfCurrentDataBase(parameters.BaseName);
                        if (properties == null)
                        {
                            result.AddError(BusinessErrorKinds.DatabaseRef.SqlExecutionError, ResourceTypes.LabelsAndMessages, "Domain.ServicesDomainHelper.ExtendedPropertiesNotReceived");
                        }
                    }
                    catch (Exception ex)
                    {
                        Trace.Write(ex, TraceLevel.Error);
                        result.AddError(BusinessErrorKinds.DatabaseRef.SqlExecutionError, ResourceTypes.LabelsAndMessages, "Domain.ServicesDomainHelper.ExtendedPropertiesNotReceived");
                    }

                    if ((properties != null) && result.IsSuccess)
                    {
                        // Ok, on récupère le dataset de la base et la valeur associée côté client
                        var dataSetLabel = PropertyValueOfBase(properties, ATTRIBUTE_ASSOCIATEDDATASETLABEL);
                        result.Merge(dataSetLabel);
                        if (dataSetLabel.IsSuccess)
                        {
                            if (dataSetLabel.Value == null)
                            {
                                result.AddError(BusinessErrorKinds.DatabaseRef.SqlExecutionError, ResourceTypes.LabelsAndMessages, "Domain.ServicesDomainHelper.DataSetLabelNotReaded", parameters.BaseName);
                            }
                            else
                            {
                                dataBaseDataSetLabel = dataSetLabel.Value;
                            }
                        }

                        var clientDataSetLabel = ClientDataSetLabelOfBase(properties);
                        result.Merge(clientDataSetLabel);
                        if (clientDataSetLabel.IsSuccess && clientDataSetLabel.Value != null)
                        {
                            newDataBaseClientDataSetLabel = clientDataSetLabel.Value;
                        }
                    }

                    // The restored DataSetLabel must equal the expected one, using a
                    // culture-sensitive and case-sensitive comparison. The check is skipped when
                    // either value is unknown.
                    if (controlDataSetLabel != null && dataBaseDataSetLabel != null && !(dataBaseDataSetLabel.Equals(controlDataSetLabel, StringComparison.CurrentCulture)))
                    {
                        result.AddError(BusinessErrorKinds.DatabaseRef.SqlExecutionError, ResourceTypes.LabelsAndMessages, "Domain.ServicesDomainHelper.DataSetLabelChanging", parameters.BaseName, controlDataSetLabel, dataBaseDataSetLabel);
                    }

                    if (parameters.IsEmployeeMachine)
                    {
                        if (controlClientDataSetLabel != null && newDataBaseClientDataSetLabel != null && !(newDataBaseClientDataSetLabel.Equals(controlClientDataSetLabel, StringComparison.CurrentCulture)))
                        {
                            result.AddError(BusinessErrorKinds.DatabaseRef.SqlExecutionError, ResourceTypes.LabelsAndMessages, "Domain.ServicesDomainHelper.ClientDataSetLabelChanging", parameters.BaseName, controlClientDataSetLabel, newDataBaseClientDataSetLabel);
                        }

                        // If no client label was expected, the restored DataSetLabel is used, so
                        // the base always ends up with a ClientDataSetLabel when it lacks one.
                        if (controlClientDataSetLabel == null)
                        {
                            controlClientDataSetLabel = dataBaseDataSetLabel;
                        }

                        if (newDataBaseClientDataSetLabel == null && controlClientDataSetLabel != null)
                        {
                            try
                            {
                                sqlHelper = new SqlHelper(parameters.DataSource);
                                sqlHelper.AddMetaData(parameters.BaseName, ATTRIBUTE_BDDCLIENTDATASETLABEL, controlClientDataSetLabel);
                            }
                            catch (Exception ex)
                            {
                                Trace.Write(ex, TraceLevel.Error);
                                Trace.WriteLine(String.Format(CultureInfo.InvariantCulture, "BdD='{0}'; DSL='{1}'; ODSL='{2}'.", parameters.BaseName, controlDataSetLabel, controlClientDataSetLabel), TraceLevel.Error);
                            }
                        }
                    }
                    else
                    {
                        // On a machine that is not an employee machine, a ClientDataSetLabel
                        // brought in by the backup is removed, and a failure to remove it is
                        // ignored.
                        if (newDataBaseClientDataSetLabel != null)
                        {
                            try
                            {
                                sqlHelper = new SqlHelper(parameters.DataSource);
                                sqlHelper.DeleteMetaData(parameters.BaseName, ATTRIBUTE_BDDCLIENTDATASETLABEL);
                            }
                            catch (Exception)
                            {
                                // Ignorer erreur de suppression des metadata ATTRIBUTE_BDDCLIENTDATASETLABEL!!
                            }
                        }
                    }
                }
            }

            return result;
        }

        #endregion

        /// <summary>
        /// Clears the connexions.
        /// </summary>
        /// <remarks>
        /// Le cache est vidé pour prendre en compte toute modification de propriété
        /// </remarks>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private static void ClearConnexions()
        {
            // Failures are only traced so that clearing the cache never interrupts the finally
            // blocks that call it.
            try
            {
                if (ConnectBase.ConnectionStringRule != null)
                {
                    ConnectBase.ConnectionStringRule.ClearAllCacheConnectionStrings();
                }
            }
            catch (Exception ex)
            {
                Trace.Write(ex, TraceLevel.Error);
            }
        }

        /// <summary>
        /// Double les apostrophes d'une valeur destinée à un littéral SQL.
        /// </summary>
        /// <param name="value">Valeur à protéger</param>
        /// <returns>Valeur protégée, ou null si <paramref name="value"/> est null</returns>
        private static string EscapeSqlLiteral(string value)
        {
            // Only apostrophes are doubled, which is enough to keep the value inside an N'...'
            // literal; for example, a'b becomes a''b.
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
