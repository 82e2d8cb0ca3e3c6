#define CODE_ANALYSIS

using System;
using System.Collections.Generic;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Reflection;
using System.Security.Principal;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Data.Internal;
using Lanlavik.Diagnostics;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.Security;
using System.Diagnostics.CodeAnalysis;
using System.Transactions;

namespace Lanlavik.Progiciel.Data.Licence
{
    /// <summary>
    /// Fournit les fonctionnalités de gestion des licence dans Domain
    /// </summary>
    public static class DBLicenceProvider
    {
        #region ressources

        /// <summary>
        /// Ressource SQL permettant d'installer une licence
        /// </summary>
        private const string _resInstallLicenceCommands = "Lanlavik.Progiciel.Data.Licence.Ressources.InstallLicence.sql";

        /// <summary>
        /// Ressource SQL permettant de modifier les volumes utilisés d'un License
        /// </summary>
        private const string _resSetUsedVolumesCommands = "Lanlavik.Progiciel.Data.Licence.Ressources.SetUsedVolumes.sql";

        /// <summary>
        /// Ressource SQL permettant de récupérer la liste des licences appartenant à une même base
        /// </summary>
        private const string _resGetOtherLicencesInDomainCommands = "Lanlavik.Progiciel.Data.Licence.Ressources.GetOtherLicencesInDomain.sql";

        /// <summary>
        /// Ressource SQL permettant de changer le clientId d'un License
        /// </summary>
        private const string _resChangeClientIdCommands = "Lanlavik.Progiciel.Data.Licence.Ressources.ChangeClientId.sql";

        /// <summary>
        /// Ressource SQL permettant de changer le clientId d'un License
        /// </summary>
        private const string _resOldChangeClientIdCommands = "Lanlavik.Progiciel.Data.Licence.Ressources.OldChangeClientId.sql";

        /// <summary>
        /// Script returning the licences of an application and domain, with a marker column used to
        /// detect licences lacking a LicenceId.
        /// </summary>
        private const string _resLicencesWithoutLicenceId = "Lanlavik.Progiciel.Data.Licence.Ressources.LicencesWithoutLicenceId.sql";
        /// <summary>
        /// Script run once per ClientId to store the LicenceId read from that licence's content.
        /// </summary>
        private const string _resSetLicenceId = "Lanlavik.Progiciel.Data.Licence.Ressources.SetLicenceId.sql";

        #endregion

        #region Methods

        /// <summary>
        /// Permet de récupérer la liste des noms d'applications déjà installées
        /// </summary>
        /// <param name="dataSource">Le nom du serveur d'installation</param>
        /// <param name="baseName">Le nom de la base de données</param>
        /// <param name="domainId">Le domaine</param>
        /// <param name="clientId">Le clientId concerné</param>
        /// <param name="br">Informations détaillées sur les erreurs éventuelles rencontrées</param>
        /// <returns>Liste des noms d'applications</returns>
        [SuppressMessage("Microsoft.Performance", "CA1804:RemoveUnusedLocals", MessageId = "seh")]
        public static IEnumerable<string> GetApplicationNamesForDomainOfBase(string dataSource, string baseName, int domainId, string clientId, out BusinessResult br)
        {
            List<string> applicationNames = new List<string>();
            br = new BusinessResult();

            // Obtention de la connexion
            using (Connect connection = new Connect(dataSource, baseName, String.Empty, String.Empty, ConnectionType.OPProviders))
            {
                // The outer catch covers SqlHelperException raised while building the command. The
                // inner catch covers SqlException while reading. Either way the error goes to br
                // instead of propagating.
                try
                {
                    // Construction de la commande devant retourner la liste des noms d'applications
                    using (ExtendedSqlCommand cmd = new ExtendedSqlCommand(connection))
                    {
                        cmd.CommandText = "SELECT ApplicationName FROM [IP].[Licence] WHERE DomainId = @DOMAINID AND ClientId = @CLIENTID";

                        cmd.SetParam("DOMAINID", domainId);
                        cmd.SetParam("CLIENTID", clientId);

                        // Execution
                        try
                        {
                            using (var sdr = cmd.ExecuteReader())
                            {
                                while (sdr.Read())
                                {
                                    applicationNames.Add(DataReaderHelper.GetStringValue(sdr, "ApplicationName"));
                                }
                            }
                        }
                        catch (SqlException sqlEx)
                        {
                            SqlExceptionHandler.Analyze(sqlEx, br);
                        }
                    }
                }
                catch (SqlHelperException helperEx)
                {
                    SqlExceptionHandler.Analyze(helperEx.InnerException as SqlException, br);
                }
            }

            // After an error the list may be empty or hold only the rows read before the failure.
            // Check br before trusting it.
            return applicationNames;
        }

        /// <summary>
        /// Permet de récupérer la liste des clientIds déjà installés sur la base spécifiée (à l'aide de son nom de serveur et de son nom de base) pour le domaine spécifié
        /// </summary>
        /// <param name="dataSource">Nom de l'instance du serveur SQL</param>
        /// <param name="baseName">Nom de la base de données</param>
        /// <param name="domainId">l'Id du domaine concerné</param>
        /// <param name="br">Informations détaillées sur les erreurs éventuelles rencontrées</param>
        /// <returns>Liste de clientIds</returns>
        [SuppressMessage("Microsoft.Performance", "CA1804:RemoveUnusedLocals", MessageId = "seh")]
        public static IEnumerable<string> GetClientIdsForDomainOfBase(string dataSource, string baseName, int domainId, out BusinessResult br)
        {
            List<string> clientIds = new List<string>();
            br = new BusinessResult();

            // Obtention de la connexion
            using (Connect connection = new Connect(dataSource, baseName, String.Empty, String.Empty, ConnectionType.OPProviders))
            {
                try
                {
                    // Construction de la commande devant retourner la liste des clientIds
                    using (ExtendedSqlCommand cmd = new ExtendedSqlCommand(connection))
                    {
                        // Not filtered by application, so a ClientId installed for several
                        // applications appears once per licence row.
                        cmd.CommandText = "SELECT ClientId FROM [IP].[Licence] WHERE DomainId = @DOMAINID";

                        cmd.SetParam("DOMAINID", domainId);

                        // Execution
                        try
                        {
                            using (var sdr = cmd.ExecuteReader())
                            {
                                while (sdr.Read())
                                {
                                    clientIds.Add(DataReaderHelper.GetStringValue(sdr, "ClientId"));
                                }
                            }
                        }
                        catch (SqlException sqlEx)
                        {
                            SqlExceptionHandler.Analyze(sqlEx, br);
                        }
                    }
                }
                catch (SqlHelperException helperEx)
                {
                    SqlExceptionHandler.Analyze(helperEx.InnerException as SqlException, br);
                }
            }

            // May be partial when br holds errors, as above.
            return clientIds;
        }

        /// <summary>
        /// Permet de récupérer la licence à partir du ClientId, du DomainId et du nom d'Application correspondant
        /// </summary>
        /// <param name="clientId">Le clientId à utiliser</param>
        /// <param name="domainId">Le domaine sur lequel rechercher</param>
        /// <param name="applicationName">Le nom de l'application</param>
        /// <param name="dateOfLastUse">La date de dernière utilisation</param>
        /// <param name="systemDate">La date système</param>
        /// <param name="updated">Oui / Non</param>
        /// <param name="usedVolumes">Le tableau de bytes représentant les volumes utilisés</param>
        /// <param name="br">Le retour métier d'un appel de méthode</param>
        /// <returns>Le stream de la licence, null si aucune n'est trouvée</returns>
        public static Stream GetLicence(string clientId, int domainId, string applicationName, out string dateOfLastUse, out DateTime systemDate, out bool updated, out byte[] usedVolumes, out BusinessResult br)
        {
            return GetLicenceInternal(clientId, domainId, applicationName, out dateOfLastUse, out systemDate, out updated, out usedVolumes, out br);
        }

        /// <summary>
        /// Permet de récupérer la licence à partir du ClientId, du DomainId et du nom d'Application correspondant
        /// </summary>
        /// <param name="clientId">Le clientId à utiliser</param>
        /// <param name="domainId">Le domaine sur lequel rechercher</param>
        /// <param name="applicationName">Le nom de l'application</param>
        /// <param name="dateOfLastUse">La date de dernière utilisation</param>
        /// <param name="systemDate">La date système</param>
        /// <param name="updated">Oui / Non</param>
        /// <param name="usedVolumes">Le tableau de bytes représentant les volumes utilisés ou null si le paramètre getUsedVolumes est FALSE</param>
        /// <param name="br">Le retour métier d'un appel de méthode</param>
        /// <param name="getUsedVolumes">Permet d'indiquer si les volumes utilisés doivent être extraits ou non : pour des raisons de performance, cette opération peut avoir été demandée antérieurement</param>
        /// <returns>Le stream de la licence, null si aucune n'est trouvée</returns>
        internal static Stream GetLicenceInternal(string clientId, int domainId, string applicationName, out string dateOfLastUse, out DateTime systemDate, out bool updated, out byte[] usedVolumes, out BusinessResult br, bool getUsedVolumes = true)
        {
            #region Preconditions

            #endregion

            br = new BusinessResult();
            dateOfLastUse = null;
            updated = false;
            // The system date is taken before any query, so callers receive it even when the
            // licence is missing or an error occurs.
            systemDate = new SqlHelper().DateTimeNow;

            // Suppressing the ambient transaction lets this read run on its own connection without
            // enlisting in, or being rolled back with, a caller's transaction.
            using (TransactionScopeHelper.GetNewTransactionScope(TransactionScopeOption.Suppress))
            {
                using (Connect connection = new Connect(ConnectionType.OPProviders))
                {
                    try
                    {
                        connection.Open();
                        String sqlCommand;

                        // Older databases may lack the ExtendedInfos column. The column check runs
                        // at execution time and the query text is chosen inside SQL, so the same
                        // four-column shape is returned either way. Values still pass through
                        // sp_executesql parameters rather than being concatenated.
                        if (getUsedVolumes)
                        {
                            // La colonne ExtendedInfos peut être absente : la requête est construite dynamiquement, les valeurs restent paramétrées
                            sqlCommand = @"DECLARE @sqlCommand nvarchar(1000)
                                        If COL_LENGTH('IP.Licence', 'ExtendedInfos') IS NULL
                                        Begin
                                            SET @sqlCommand = N'Select Infos, CLSID, Updated, NULL from [IP].[Licence] 
                                                where ApplicationName = @ApplicationName and ClientId = @ClientId and DomainId = @DomainId'
                                        End
                                        Else
                                        Begin
                                            SET @sqlCommand = N'Select Infos, CLSID, Updated, ExtendedInfos from [IP].[Licence] 
                                                where ApplicationName = @ApplicationName and ClientId = @ClientId and DomainId = @DomainId'
                                        End
                                        EXEC sp_executesql @sqlCommand, N'@ApplicationName nvarchar(max), @ClientId nvarchar(max), @DomainId int', @ApplicationName, @ClientId, @DomainId";
                        }
                        else
                        {
                            // Without used volumes the fourth column is LicenceId. It is never
                            // read below, because the reader only uses column 3 when
                            // getUsedVolumes is true.
                            sqlCommand = "Select Infos, CLSID, Updated,LicenceId from [IP].[Licence] where ApplicationName = @ApplicationName and ClientId = @ClientId and DomainId = @DomainId";
                        }

                        using (var command = connection.CreateSqlCommand(sqlCommand))
                        {
                            SqlParameter[] array = new SqlParameter[3];
                            array[0] = SqlParameterHelper.GetParameter("ApplicationName", applicationName);
                            array[1] = SqlParameterHelper.GetParameter("DomainId", domainId);
                            array[2] = SqlParameterHelper.GetParameter("ClientId", clientId);

                            command.Parameters.AddRange(array);

                            byte[] bytesLicence = null;
                            byte[] bytesUsedVolumes = null;

                            using (var reader = command.ExecuteReader())
                            {
                                if (reader.Read())
                                {
                                    bytesLicence = (Byte[])reader[0];
                                    // Column 1 is CLSID, the encoded last-use date. It is handed
                                    // back as the raw string, not decoded.
                                    dateOfLastUse = reader[1] as String;
                                    // A NULL Updated flag is treated as "not updated".
                                    if (reader[2] == DBNull.Value)
                                    {
                                        updated = false;
                                    }
                                    else
                                    {
                                        updated = (Boolean)reader[2];
                                    }

                                    // Get the usedVolumes if needed and if present in the database
                                    if (getUsedVolumes)
                                    {
                                        // NULL here comes from either the missing-column branch of
                                        // the query or an empty ExtendedInfos value. Callers
                                        // cannot tell these apart.
                                        if (reader[3] == DBNull.Value)
                                        {
                                            // Null pour colonne usedVolumes ?
                                            // --> La base n'a pas la colonne <ExtendedInfos> (base créée à partir de preinstall d'Otdal 1.06 exemple)
                                            bytesUsedVolumes = null;
                                        }
                                        else
                                        {
                                            bytesUsedVolumes = (Byte[])reader[3];
                                        }
                                    }
                                    else
                                    {
                                        bytesUsedVolumes = null;
                                    }
                                }
                            }

                            // bytesLicence stays null only when no row was read, so this is the
                            // "not found" path. Only the first matching row is ever used.
                            if (bytesLicence == null)
                            {
                                br.Violations.Add(FrameworkBusinessErrorKinds.ProtectionRef.LicenceNotFound, BusinessViolationLevel.Error, ResourceTypes.Protection, "Licence.Licence.LicenceNotFound", domainId.ToString(CultureInfo.InvariantCulture), clientId.ToString(CultureInfo.InvariantCulture));
                                usedVolumes = null;
                                return null;
                            }

                            usedVolumes = bytesUsedVolumes;
                            // The licence bytes are copied into a fresh stream and rewound, so the
                            // caller reads from the start. The reader and connection are closed by
                            // the time it is returned.
                            MemoryStream licenceStream = new MemoryStream();
                            licenceStream.Write(bytesLicence, 0, bytesLicence.Length);
                            licenceStream.Seek(0, SeekOrigin.Begin);
                            return licenceStream;
                        }
                    }
                    catch (SqlException sqlEx)
                    {
                        SqlExceptionHandler.Analyze(sqlEx, br);
                    }
                    catch (SqlHelperException helperEx)
                    {
                        SqlExceptionHandler.Analyze(helperEx.InnerException as SqlException, br);
                    }
                    // Reached only after a caught SQL error. The out value is still assigned, and
                    // br carries the details.
                    usedVolumes = null;
                    return null;
                }
            }
        }

        /// <summary>
        /// Change le clientId de la licence du domain spécifié 
        /// </summary>
        /// <param name="newLicence">la Licence contenant les nouvelles infos</param>
        /// <returns>BusinessResult retour du message métier</returns>
        private static BusinessResult ChangeClientId(InstalledLicence newLicence)
        {
            BusinessResult result = new BusinessResult();

            using (Connect connection = new Connect(ConnectionType.OPProviders))
            {
                try
                {
                    connection.Open();
                    // Unlike the other overload, this script receives the new LicenceId and no old
                    // ClientIds.
                    SqlParameter[] parameters = new SqlParameter[]
                    {
                        SqlParameterHelper.GetParameter("ApplicationName", newLicence.ApplicationName),
                        SqlParameterHelper.GetParameter("DomainId", newLicence.Domain.Id),
                        SqlParameterHelper.GetParameter("NewClientId", newLicence.ClientId),
                        SqlParameterHelper.GetParameter("NewProviderClientId", newLicence.ProviderClientId),
                        SqlParameterHelper.GetParameter("LicenceId", newLicence.LicenceId)
                    };
                    try
                    {
                        using (StreamReader sr = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream(_resChangeClientIdCommands)))
                        {
                            connection.ExecuteScriptStream(sr, parameters);
                        }
                    }
                    catch (SqlException sqlEx)
                    {
                        // Every violation from the analysed SQL exception adds one business
                        // violation. Referential integrity means the domain is unknown.
                        foreach (var item in SqlExceptionHandler.Analyze(sqlEx, result).SqlBusinessViolations)
                        {
                            if (item.Kind == SqlExceptionKind.ReferentialIntegrity)
                            {
                                result.Violations.Add(FrameworkBusinessErrorKinds.ProtectionRef.InstallLicenceBadDomain, BusinessViolationLevel.Error, ResourceTypes.Protection, "Licence.Licence.InstallLicenceBadDomain", newLicence.Domain.Id.ToString(CultureInfo.InvariantCulture));
                            }
                            else
                            {
                                result.Violations.Add(FrameworkBusinessErrorKinds.ProtectionRef.InstallLicenceError, BusinessViolationLevel.Error, ResourceTypes.Protection, "Licence.Licence.InstallLicenceError", sqlEx.Message);
                            }
                        }
                    }
                }
                catch (SqlHelperException helperEx)
                {
                    SqlExceptionHandler.Analyze(helperEx.InnerException as SqlException, result);
                }
            }
            return result;
        }

        /// <summary>
        /// Change le clientId de la licence du domain spécifié.
        /// Le clientId actuel sera mis à jour pour prendre la valeur du clientId passé en argument
        /// </summary>
        /// <param name="newLicence">La nouvelle licence qui contient le nouveau clientId</param>
        /// <returns>BusinessResult retour du message métier</returns>
        private static BusinessResult UpdateClientIdOnExistingLicence(InstalledLicence newLicence)
        {
            BusinessResult result = new BusinessResult();

            using (Connect connection = new Connect(ConnectionType.OPProviders))
            {
                try
                {
                    connection.Open();
                    SqlParameter[] parameters = new SqlParameter[]
                    {
                        SqlParameterHelper.GetParameter("ApplicationName", newLicence.ApplicationName),
                        SqlParameterHelper.GetParameter("DomainId", newLicence.Domain.Id),
                        SqlParameterHelper.GetParameter("NewClientId", newLicence.ClientId)
                    };
                    try
                    {
                        // Per the comment at the call site, the script returns the licences
                        // installed on the domain. It is run through a reader instead of
                        // ExecuteScriptStream so the rows can be inspected.
                        using (StreamReader sr = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream(_resGetOtherLicencesInDomainCommands)))
                        {
                            string sqlCommand = string.Empty;
                            if (sr != null)
                            {
                                sqlCommand = sr.ReadToEnd();
                            }

                            using (var command = connection.CreateSqlCommand(sqlCommand))
                            {
                                command.Parameters.AddRange(parameters);

                                using (var reader = command.ExecuteReader())
                                {
                                    while (reader.Read())
                                    {
                                        // A non-null "found" column ends the scan at once, before
                                        // that row's content is read.
                                        if (reader["found"] != System.DBNull.Value)
                                        {
                                            // Exit the loop because we have found the licence we wanted to update
                                            break;
                                        }

                                        // Column 4 holds the stored licence content. Rows without
                                        // content are skipped.
                                        if (reader[4] != System.DBNull.Value)
                                        {
                                            Byte[] licenceContent = (Byte[])reader[4];
                                            MemoryStream licenceStream = new MemoryStream();
                                            licenceStream.Write(licenceContent, 0, licenceContent.Length);
                                            licenceStream.Seek(0, SeekOrigin.Begin);

                                            // 5. Update the clientId
                                            InstalledLicence licence = LicenceDataContainer.GetInstalledLicenceFromStream(licenceStream);
                                            // Licences are matched on LicenceId with an ordinal,
                                            // case-sensitive comparison. Only the first match is
                                            // changed, using that licence's current ClientId and
                                            // ProviderClientId as the old values.
                                            if (string.Equals(newLicence.LicenceId, licence.LicenceId, StringComparison.Ordinal))
                                            {
                                                ChangeClientId(newLicence, licence.ClientId, licence.ProviderClientId);
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (SqlException sqlEx)
                    {
                        foreach (var item in SqlExceptionHandler.Analyze(sqlEx, result).SqlBusinessViolations)
                        {
                            if (item.Kind == SqlExceptionKind.ReferentialIntegrity)
                            {
                                result.Violations.Add(FrameworkBusinessErrorKinds.ProtectionRef.InstallLicenceBadDomain, BusinessViolationLevel.Error, ResourceTypes.Protection, "Licence.Licence.InstallLicenceBadDomain", newLicence.Domain.Id.ToString(CultureInfo.InvariantCulture));
                            }
                            else
                            {
                                result.Violations.Add(FrameworkBusinessErrorKinds.ProtectionRef.InstallLicenceError, BusinessViolationLevel.Error, ResourceTypes.Protection, "Licence.Licence.InstallLicenceError", sqlEx.Message);
                            }
                        }
                    }
                }
                catch (SqlHelperException helperEx)
                {
                    SqlExceptionHandler.Analyze(helperEx.InnerException as SqlException, result);
                }
            }
            return result;
        }

        /// <summary>
        /// Change le clientId de la licence du domain spécifié
        /// </summary>
        /// <param name="newLicence">la licence contenant les nouvelles informations</param>
        /// <param name="oldClientId">le vieux clientId</param>
        /// <param name="oldProviderClientId">le vieux providerClientId</param>
        /// <returns>BusinessResult retour du message métier</returns>
        private static BusinessResult ChangeClientId(InstalledLicence newLicence, string oldClientId, string oldProviderClientId)
        {
            BusinessResult result = new BusinessResult();

            using (Connect connection = new Connect(ConnectionType.OPProviders))
            {
                try
                {
                    connection.Open();
                    SqlParameter[] parameters = new SqlParameter[]
                    {
                        SqlParameterHelper.GetParameter("ApplicationName", newLicence.ApplicationName),
                        SqlParameterHelper.GetParameter("DomainId", newLicence.Domain.Id),
                        SqlParameterHelper.GetParameter("NewClientId", newLicence.ClientId),
                        SqlParameterHelper.GetParameter("NewProviderClientId", newLicence.ProviderClientId),
                        SqlParameterHelper.GetParameter("OldClientId", oldClientId),
                        SqlParameterHelper.GetParameter("OldProviderClientId", oldProviderClientId)
                    };
                    try
                    {
                        // This script identifies the row by its old ClientId and ProviderClientId
                        // rather than by LicenceId.
                        using (StreamReader sr = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream(_resOldChangeClientIdCommands)))
                        {
                            connection.ExecuteScriptStream(sr, parameters);
                        }
                    }
                    catch (SqlException sqlEx)
                    {
                        foreach (var item in SqlExceptionHandler.Analyze(sqlEx, result).SqlBusinessViolations)
                        {
                            if (item.Kind == SqlExceptionKind.ReferentialIntegrity)
                            {
                                result.Violations.Add(FrameworkBusinessErrorKinds.ProtectionRef.InstallLicenceBadDomain, BusinessViolationLevel.Error, ResourceTypes.Protection, "Licence.Licence.InstallLicenceBadDomain", newLicence.Domain.Id.ToString(CultureInfo.InvariantCulture));
                            }
                            else
                            {
                                result.Violations.Add(FrameworkBusinessErrorKinds.ProtectionRef.InstallLicenceError, BusinessViolationLevel.Error, ResourceTypes.Protection, "Licence.Licence.InstallLicenceError", sqlEx.Message);
                            }
                        }
                    }
                }
                catch (SqlHelperException helperEx)
                {
                    SqlExceptionHandler.Analyze(helperEx.InnerException as SqlException, result);
                }
            }
            return result;
        }

        /// <summary>
        /// Installe une licence
        /// </summary>
        /// <param name="stream">le flux de la licence</param>
        /// <param name="br">retour métier des erreurs</param>
        public static void InstallLicence(Stream stream, out BusinessResult br)
        {
            #region Preconditions


            #endregion

            br = new BusinessResult();

            // Step 1: Recover the licence
            InstalledLicence licence = LicenceDataContainer.GetInstalledLicenceFromStream(stream);

            // Step 1.5: Update the LicenceId
            bool needBackwardCompatibility = false;
            // LicenceIds must be migrated before any ClientId change. The out flag from this step
            // chooses which ClientId strategy follows, and a failure here stops the installation
            // before anything else is written.
            BusinessResult intResult = UpdateLicenceIds(licence, out needBackwardCompatibility);
            br.Merge(intResult);
            if (!br.IsSuccess)
            {
                // On arrête l'installation car la mise à jour des licenceId a échoué
                return;
            }

            // Step 2: Update or not the clientId : two different ways to handle the clientId
            if (!needBackwardCompatibility)
            {
                // Step #2.a : Change the clientId : all the clientId are updated BUT the licences will all be deleted
                BusinessResult intResult2 = ChangeClientId(licence);
                br.Merge(intResult2);
            }
            else
            {
                // Step #2.b : Update the clientId on licences that are already installed : the licences will not be deleted : used when updated to framework 10.10

                // Step 2: Recover the licences which are installed on the domain
                BusinessResult intResult3 = UpdateClientIdOnExistingLicence(licence);
                br.Merge(intResult3);
            }

            // Stop here if something is wrong
            if (!br.IsSuccess) { return; }

            // Step 4: insert the new licence in the domain
            DateTime now = new SqlHelper().DateTimeNow;
            // GetInstalledLicenceFromStream has already read the stream, so it is rewound before
            // being passed as the StreamLicence parameter. Otherwise the stored content would be
            // truncated or empty.
            stream.Seek(0, SeekOrigin.Begin);
            using (Connect connection = new Connect(ConnectionType.OPProviders))
            {
                try
                {
                    connection.Open();
                    SqlParameter[] parameters = new SqlParameter[]
                    {
                        SqlParameterHelper.GetParameter("ApplicationName", licence.ApplicationName),
                        SqlParameterHelper.GetParameter("DomainId", licence.Domain.Id),
                        SqlParameterHelper.GetParameter("ClientId", licence.ClientId),
                        SqlParameterHelper.GetParameter("ProviderClientId", licence.ProviderClientId),
                        SqlParameterHelper.GetParameter("StreamLicence", stream),
                        SqlParameterHelper.GetParameter("CLSID", DateEncoding.EncodeDateToGuid(now).ToString("B")),
                        SqlParameterHelper.GetParameter("DomainName", licence.Domain.Name),
                        SqlParameterHelper.GetParameter("LicenceId", licence.LicenceId)
                    };
                    try
                    {
                        // The resource name must match an embedded resource of this assembly.
                        // Otherwise GetManifestResourceStream yields null and the StreamReader
                        // constructor throws ArgumentNullException, which no handler here catches.
                        using (StreamReader sr = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream(_resInstallLicenceCommands)))
                        {
                            connection.ExecuteScriptStream(sr, parameters);
                        }
                    }
                    catch (SqlException sqlEx)
                    {
                        // Each SQL violation found is echoed as a business violation. A
                        // referential-integrity failure is reported as a domain that does not
                        // exist.
                        foreach (var item in SqlExceptionHandler.Analyze(sqlEx, br).SqlBusinessViolations)
                        {
                            if (item.Kind == SqlExceptionKind.ReferentialIntegrity)
                            {
                                br.Violations.Add(FrameworkBusinessErrorKinds.ProtectionRef.InstallLicenceBadDomain, BusinessViolationLevel.Error, ResourceTypes.Protection, "Licence.Licence.InstallLicenceBadDomain", licence.Domain.Id.ToString(CultureInfo.InvariantCulture));
                            }
                            else
                            {
                                br.Violations.Add(FrameworkBusinessErrorKinds.ProtectionRef.InstallLicenceError, BusinessViolationLevel.Error, ResourceTypes.Protection, "Licence.Licence.InstallLicenceError", sqlEx.Message);
                            }
                        }
                    }
                }
                catch (SqlHelperException helperEx)
                {
                    SqlExceptionHandler.Analyze(helperEx.InnerException as SqlException, br);
                }
            }
        }

        /// <summary>
        /// Permet de mettre à jour les LicenceIds des licences déjà présentes dans les mises à jour de base pour pallier à l'ajout des licenceIds en v10.10
        /// </summary>
        /// <param name="newLicence">La nouvelle licence qui va être installée</param>
        /// <param name="needBackwardCompatibility">Mis à TRUE si les updates de base de données ont été effectués via une version de framework inférieure ou égale à 10.09</param>
        /// <returns>Les retours métiers éventuels de l'opération</returns>
        private static BusinessResult UpdateLicenceIds(InstalledLicence newLicence, out bool needBackwardCompatibility)
        {
            BusinessResult result = new BusinessResult();
            needBackwardCompatibility = false;
            using (Connect connection = new Connect(ConnectionType.OPProviders))
            {
                try
                {
                    connection.Open();
                    // 2. Check if there is any licences installed which does not have a licenceId
                    SqlParameter[] parameters = new SqlParameter[]
                    {
                        SqlParameterHelper.GetParameter("ApplicationName", newLicence.ApplicationName),
                        SqlParameterHelper.GetParameter("DomainId", newLicence.Domain.Id)
                    };
                    // Create a list to keep track of the origin licenceId to set new licenceIds for licences that are already installed
                    Dictionary<string, string> licencesInDomain = new Dictionary<string, string>();
                    try
                    {
                        Assembly ipLicenceAssembly = Assembly.GetExecutingAssembly();
                        using (StreamReader sr = new StreamReader(ipLicenceAssembly.GetManifestResourceStream(_resLicencesWithoutLicenceId)))
                        {
                            string sqlCommand = string.Empty;
                            if (sr != null)
                            {
                                sqlCommand = sr.ReadToEnd();
                            }

                            using (var command = connection.CreateSqlCommand(sqlCommand))
                            {
                                command.Parameters.AddRange(parameters);

                                using (var reader = command.ExecuteReader())
                                {
                                    while (reader.Read())
                                    {
                                        // Per the comments below, column 4 at zero marks a licence
                                        // without a LicenceId. The first such row turns on
                                        // backward compatibility and stops the scan, so no
                                        // LicenceId is written in that case.
                                        if ((int)reader[4] == 0)
                                        {
                                            // Step 3: If there is any license without any licenceId, then backward compatibility must be enabled
                                            // Licence v10.09 or has been updated with v10.09 -> apply a clientId at a time to keep backward compatibility
                                            needBackwardCompatibility = true;
                                            break;
                                        }

                                        // Step 3 : Create a list of licences that must be modified
                                        needBackwardCompatibility = false;

                                        // Column 3 holds the stored licence content. Rows with
                                        // NULL content are skipped and keep their current
                                        // LicenceId.
                                        if (reader[3] != System.DBNull.Value)
                                        {
                                            Byte[] licenceContent = (Byte[])reader[3];
                                            MemoryStream licenceStream = new MemoryStream();
                                            licenceStream.Write(licenceContent, 0, licenceContent.Length);
                                            licenceStream.Seek(0, SeekOrigin.Begin);

                                            InstalledLicence licence = LicenceDataContainer.GetInstalledLicenceFromStream(licenceStream);

                                            // Keyed by ClientId from column 1. Each ClientId must
                                            // appear only once in the result, because
                                            // Dictionary.Add throws ArgumentException on a
                                            // duplicate key.
                                            licencesInDomain.Add((string)reader[1], licence.LicenceId);
                                        }
                                    }
                                }
                            }
                        }

                        // Update the licenceIds for licences that are already present
                        if (licencesInDomain.Count > 0)
                        {
                            using (StreamReader sr = new StreamReader(ipLicenceAssembly.GetManifestResourceStream(_resSetLicenceId)))
                            {
                                string sqlCommand = string.Empty;
                                if (sr != null)
                                {
                                    sqlCommand = sr.ReadToEnd();
                                }

                                using (var command = connection.CreateSqlCommand(sqlCommand))
                                {
                                    SqlParameter[] parametersUp = new SqlParameter[]
                                    {
                                        SqlParameterHelper.GetParameter("ApplicationName", newLicence.ApplicationName),
                                        SqlParameterHelper.GetParameter("DomainId", newLicence.Domain.Id)
                                    };

                                    command.Parameters.AddRange(parametersUp);
                                    // The ClientId and LicenceId parameters are created once and
                                    // only their values change per row, so the same command is
                                    // re-executed for each entry.
                                    SqlParameter paramClientId = new SqlParameter("ClientId", SqlDbType.NVarChar);
                                    SqlParameter paramLicenceId = new SqlParameter("LicenceId", SqlDbType.NVarChar);

                                    command.Parameters.Add(paramClientId);
                                    command.Parameters.Add(paramLicenceId);

                                    foreach (var licencesInDomainElem in licencesInDomain)
                                    {
                                        paramClientId.Value = licencesInDomainElem.Key;
                                        paramLicenceId.Value = licencesInDomainElem.Value;

                                        // The reader is opened and disposed only to run the
                                        // script. Any rows it returns are ignored.
                                        using (var reader = command.ExecuteReader())
                                        {
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch (SqlException sqlEx)
                    {
                        // A failure midway leaves the earlier LicenceId updates in place, since no
                        // transaction is opened here.
                        foreach (var item in SqlExceptionHandler.Analyze(sqlEx, result).SqlBusinessViolations)
                        {
                            if (item.Kind == SqlExceptionKind.ReferentialIntegrity)
                            {
                                result.Violations.Add(FrameworkBusinessErrorKinds.ProtectionRef.InstallLicenceBadDomain, BusinessViolationLevel.Error, ResourceTypes.Protection, "Licence.Licence.InstallLicenceBadDomain", newLicence.Domain.Id.ToString(CultureInfo.InvariantCulture));
                            }
                            else
                            {
                                result.Violations.Add(FrameworkBusinessErrorKinds.ProtectionRef.InstallLicenceError, BusinessViolationLevel.Error, ResourceTypes.Protection, "Licence.Licence.InstallLicenceError", sqlEx.Message);
                            }
                        }
                    }
                }
                catch (SqlHelperException helperEx)
                {
                    SqlExceptionHandler.Analyze(helperEx.InnerException as SqlException, result);
                }
            }
            return result;
        }

        /// <summary>
        /// Met à jour la dernière date d'utilisation de la licence.
        /// </summary>
        /// <param name="clientId">l'identifiant du client</param>
        /// <param name="domainId">L'identifiant du domaine</param>
        /// <param name="applicationName">Le nom de l'application</param>
        /// <param name="date">La nouvelle date d'utilisation</param>
        /// <param name="forceValue">Indique si on écrase la date d'utilisation de la licence</param>
        /// <param name="br">retour métier des erreurs</param>
        public static void UpdateLastDateUse(string clientId, int domainId, string applicationName, DateTime date, bool forceValue, out BusinessResult br)
        {
            UpdateLastDateUse(String.Empty, String.Empty, clientId, domainId, applicationName, date, forceValue, out br);
        }

        /// <summary>
        /// Met à jour la dernière date d'utilisation de la licence.
        /// </summary>
        /// <param name="dataSource">le nom du serveur win</param>
        /// <param name="baseName">le nom de la base du domaine</param>
        /// <param name="clientId">l'identifiant du client</param>
        /// <param name="domainId">L'identifiant du domaine</param>
        /// <param name="applicationName">Le nom de l'application</param>
        /// <param name="date">La nouvelle date d'utilisation</param>
        /// <param name="forceValue">Indique si on écrase la date d'utilisation de la licence</param>
        /// <param name="br">retour métier des erreurs</param>
        public static void UpdateLastDateUse(string dataSource, string baseName, string clientId, int domainId, string applicationName, DateTime date, bool forceValue, out BusinessResult br)
        {
            #region Preconditions

            #endregion
            br = new BusinessResult();
            // The check and the update share one new transaction that ignores any ambient one.
            // Complete is reached only after exactly one row has been updated, so every early
            // return and every caught exception rolls the update back.
            using (TransactionScope transactionScope = TransactionScopeHelper.GetNewTransactionScope(TransactionScopeOption.RequiresNew))
            {
                using (Connect connection = new Connect(dataSource, baseName, String.Empty, String.Empty, ConnectionType.OPProviders))
                {
                    try
                    {
                        connection.Open();
                        String sqlCommand;

                        #region test de saut de la date

                        // When forceValue is true the backdating check is skipped and the given
                        // date overwrites the stored one, even if it is earlier.
                        if (!forceValue)
                        {
                            //Controle du saut de date.
                            sqlCommand = "Select CLSID from [IP].[Licence] where ApplicationName = @ApplicationName and ClientId = @ClientId and DomainId = @DomainId";

                            String guidInBase;
                            using (var command = connection.CreateSqlCommand(sqlCommand))
                            {
                                SqlParameter[] array = new SqlParameter[] { SqlParameterHelper.GetParameter("ApplicationName", applicationName), 
                                                                            SqlParameterHelper.GetParameter("DomainId", domainId), 
                                                                            SqlParameterHelper.GetParameter("ClientId", clientId)};

                                command.Parameters.AddRange(array);

                                guidInBase = command.ExecuteScalar() as String;
                            }
                            // A null scalar means no row matched the application, client and
                            // domain, or the CLSID column was NULL or not a string. Both cases are
                            // reported as "licence not found".
                            if (guidInBase == null)
                            {
                                br.Violations.Add(FrameworkBusinessErrorKinds.ProtectionRef.LicenceNotFound, BusinessViolationLevel.Error, ResourceTypes.Protection, "Licence.Licence.LicenceNotFound", domainId.ToString(CultureInfo.InvariantCulture), clientId.ToString(CultureInfo.InvariantCulture));
                                return;
                            }
                            // The stored last-use date is compared with the very end of the
                            // requested day, so only the calendar day counts. For example, if the
                            // stored date is 18:00 on some day and the new date is 09:00 on that
                            // same day, the limit becomes 23:59:59 that day and the update is
                            // accepted. If the stored date falls on a later day than the new one,
                            // the clock is treated as set back and the update is rejected.
                            var dateToVerify = new DateTime(date.Year, date.Month, date.Day, 23, 59, 59);
                            // The CLSID column holds the last-use date encoded as a GUID string by
                            // DateEncoding. Decoding it here must mirror the EncodeDateToGuid call
                            // used when writing it below and in InstallLicence.
                            if (DateEncoding.DecodeGuidToDate(new Guid(guidInBase)) > dateToVerify)
                            {
                                br.Violations.Add(FrameworkBusinessErrorKinds.ProtectionRef.UpdateLastDateUseError, BusinessViolationLevel.Error, ResourceTypes.Protection, "Licence.Licence.UpdateLastDateUseError", domainId.ToString(CultureInfo.InvariantCulture), clientId.ToString(CultureInfo.InvariantCulture));
                                return;
                            }
                        }
                        #endregion
                        // The date is written back in the same encoded GUID form ("B" format, with
                        // braces) that the check above reads.
                        sqlCommand = "Update [IP].[Licence] Set CLSID = @CLSID where ApplicationName = @ApplicationName and ClientId = @ClientId and DomainId = @DomainId";

                        using (var command = connection.CreateSqlCommand(sqlCommand))
                        {
                            SqlParameter[] array = new SqlParameter[4];
                            array[0] = SqlParameterHelper.GetParameter("ApplicationName", applicationName);
                            array[1] = SqlParameterHelper.GetParameter("DomainId", domainId);
                            array[2] = SqlParameterHelper.GetParameter("ClientId", clientId);
                            array[3] = SqlParameterHelper.GetParameter("CLSID", DateEncoding.EncodeDateToGuid(date).ToString("B"));

                            command.Parameters.AddRange(array);

                            // Any count other than one, zero or several matching rows, is reported
                            // as not found. Returning before Complete discards the write.
                            if (command.ExecuteNonQuery() != 1)
                            {
                                br.Violations.Add(FrameworkBusinessErrorKinds.ProtectionRef.LicenceNotFound, BusinessViolationLevel.Error, ResourceTypes.Protection, "Licence.Licence.LicenceNotFound", domainId.ToString(CultureInfo.InvariantCulture), clientId.ToString(CultureInfo.InvariantCulture));
                                return;
                            }
                        }

                        // Complete the transaction
                        transactionScope.Complete();
                    }
                    catch (SqlException sqlEx)
                    {
                        SqlExceptionHandler.Analyze(sqlEx, br);
                    }
                    catch (SqlHelperException helperEx)
                    {
                        SqlExceptionHandler.Analyze(helperEx.InnerException as SqlException, br);
                    }

                }
            }
        }

        /// <summary>
        /// Met à jour la dernière date d'utilisation de la licence avec la date du serveur d'installation.
        /// </summary>
        /// <param name="clientId">l'identifiant du client</param>
        /// <param name="domainId">L'identifiant du domaine</param>
        /// <param name="applicationName">Le nom de l'application</param>
        /// <param name="forceValue">Indique si on écrase la date d'utilisation de la licence</param>
        /// <param name="br">retour métier des erreurs</param>
        public static void UpdateLastDateUse(string clientId, int domainId, string applicationName, bool forceValue, out BusinessResult br)
        {
            // Uses the server time from SqlHelper, so client clocks do not affect the stored date.
            UpdateLastDateUse(String.Empty, String.Empty, clientId, domainId, applicationName, new SqlHelper().DateTimeNow, forceValue, out br);
        }

        /// <summary>
        /// Met à jour la dernière date d'utilisation de la licence avec l'heure du poste client.
        /// </summary>
        /// <param name="dataSource">le nom du serveur win</param>
        /// <param name="dataBase">le nom de la base du domaine</param>
        /// <param name="clientId">l'identifiant du client</param>
        /// <param name="domainId">L'identifiant du domaine</param>
        /// <param name="applicationName">Le nom de l'application</param>
        /// <param name="forceValue">Indique si on écrase la date d'utilisation de la licence</param>
        /// <param name="br">retour métier des erreurs</param>
        public static void UpdateLastDateUse(string dataSource, String dataBase, string clientId, int domainId, string applicationName, bool forceValue, out BusinessResult br)
        {
            // This overload stamps the licence with the local clock of the calling machine. The
            // overload above uses the SQL server's time instead, so the backdating check is only
            // as reliable as the clock that was chosen.
            UpdateLastDateUse(dataSource, dataBase, clientId, domainId, applicationName, DateTime.Now, forceValue, out br);
        }

        /// <summary>
        /// Donne au client son accord pour subvertir les license limit sur une application
        /// </summary>
        /// <param name="clientId">l'identifiant du client</param>
        /// <param name="domainId">L'identifiant du domaine</param>
        /// <param name="applicationName">Le nom de l'application</param>
        /// <param name="br">retour métier des erreurs</param>
        public static void AcknowledgeLicenceUpdate(string clientId, int domainId, string applicationName, out BusinessResult br)
        {
            #region Preconditions

            #endregion
            br = new BusinessResult();

            // The Updated flag is reset without a transaction scope, so this joins any ambient
            // transaction the caller has open.
            using (Connect connection = new Connect(ConnectionType.OPProviders))
            {
                try
                {
                    connection.Open();
                    String sqlCommand = "Update [IP].[Licence] Set Updated = 'FALSE' where ApplicationName = @ApplicationName and ClientId = @ClientId and DomainId = @DomainId";

                    using (var command = connection.CreateSqlCommand(sqlCommand))
                    {
                        SqlParameter[] array = new SqlParameter[3];
                        array[0] = SqlParameterHelper.GetParameter("ApplicationName", applicationName);
                        array[1] = SqlParameterHelper.GetParameter("DomainId", domainId);
                        array[2] = SqlParameterHelper.GetParameter("ClientId", clientId);

                        command.Parameters.AddRange(array);

                        // As with the date update, zero or several matching rows are both reported
                        // as not found.
                        if (command.ExecuteNonQuery() != 1)
                        {
                            br.Violations.Add(FrameworkBusinessErrorKinds.ProtectionRef.LicenceNotFound, BusinessViolationLevel.Error, ResourceTypes.Protection, "Licence.Licence.LicenceNotFound", domainId.ToString(CultureInfo.InvariantCulture), clientId.ToString(CultureInfo.InvariantCulture));
                            return;
                        }
                    }
                }
                catch (SqlException sqlEx)
                {
                    SqlExceptionHandler.Analyze(sqlEx, br);
                }
                catch (SqlHelperException helperEx)
                {
                    SqlExceptionHandler.Analyze(helperEx.InnerException as SqlException, br);
                }

            }
        }

        /// <summary>
        ///  Met à jour les volumes utilisés
        /// </summary>
        /// <param name="clientId">L'identifiant du client</param>
        /// <param name="domainId">L'identifiant du domaine</param>
        /// <param name="applicationName">Le nom de l'application</param>
        /// <param name="usedVolumes">les volumes utilisées (optionnel peut être nul)</param>
        /// <param name="br">retour métier des erreurs</param>
        public static void SetUsedVolumes(string clientId, int domainId, string applicationName, Stream usedVolumes, out BusinessResult br)
        {
            // This overload owns the connection and disposes it. The overload below only opens the
            // connection it receives and leaves disposal to the caller.
            using (Connect connection = new Connect(ConnectionType.OPProviders))
            {
                SetUsedVolumes(clientId, domainId, applicationName, usedVolumes, connection, out br);
            }
        }

        /// <summary>
        /// Met à jour les volumes utilisés
        /// </summary>
        /// <param name="clientId">L'identifiant du client</param>
        /// <param name="domainId">L'identifiant du domaine</param>
        /// <param name="applicationName">Le nom de l'application</param>
        /// <param name="usedVolumes">les volumes utilisées (optionnel peut être nul)</param>
        /// <param name="connection">la connexion à l'instance SQL</param>
        /// <param name="br">retour métier des erreurs</param>
        public static void SetUsedVolumes(string clientId, int domainId, string applicationName, Stream usedVolumes, ConnectBase connection, out BusinessResult br)
        {
            #region Preconditions
            #endregion

            br = new BusinessResult();
            try
            {
                connection.Open();

                SqlParameter[] parameters = new SqlParameter[]
                {
                    SqlParameterHelper.GetParameter("ApplicationName", applicationName),
                    SqlParameterHelper.GetParameter("DomainId", domainId),
                    SqlParameterHelper.GetParameter("ClientId", clientId),
                    SqlParameterHelper.GetParameter("ExtendedInfos", usedVolumes)
                };

                using (StreamReader sr = new StreamReader(Assembly.GetExecutingAssembly().GetManifestResourceStream(_resSetUsedVolumesCommands)))
                {
                    connection.ExecuteScriptStream(sr, parameters);
                }
            }
            catch (SqlException sqlEx)
            {
                SqlExceptionHandler.Analyze(sqlEx, br);
            }
            catch (SqlHelperException helperEx)
            {
                SqlExceptionHandler.Analyze(helperEx.InnerException as SqlException, br);
            }
        }

        /// <summary>
        /// Permet de recupérer le LicenceId de la licence d'un domaine.
        /// </summary>
        /// <param name="domainLocation">Les informations du domaine</param>
        /// <param name="br">Le résultat de la fonction</param>
        /// <returns>Le LicenceId</returns>
        public static string GetLicenceId(DomainLocation domainLocation, out BusinessResult br)
        {
            br = new BusinessResult();
            // br is assigned before the null check, but the exception leaves the caller without a
            // result.
            if (domainLocation == null)
            {
                throw new ArgumentNullException("domainLocation");
            }

            String result = null;

            using (Connect connection = new Connect(domainLocation.DataSource, domainLocation.DataBaseName, String.Empty, String.Empty, ConnectionType.OPProviders))
            {
                try
                {
                    connection.Open();

                    string sqlCommand = "Select LicenceId from [IP].[Licence] where ApplicationName = @ApplicationName and ClientId = @ClientId and DomainId = @DomainId";

                    using (var command = connection.CreateSqlCommand(sqlCommand))
                    {
                        // The ClientId parameter is filled from ProviderClientId, and the
                        // application name comes from the domain's extended properties. A missing
                        // "ApplicationName" key fails in that lookup, outside the SQL handlers.
                        SqlParameter[] array = new SqlParameter[] { 
                                                                SqlParameterHelper.GetParameter("ApplicationName", domainLocation.BaseExtendedProperties.ExtendedProperties["ApplicationName"]), 
                                                                SqlParameterHelper.GetParameter("DomainId", domainLocation.Id), 
                                                                SqlParameterHelper.GetParameter("ClientId", domainLocation.ProviderClientId)};

                        command.Parameters.AddRange(array);

                        // The result is null when no row matches, when LicenceId is NULL, or after
                        // a caught SQL error recorded in br.
                        result = command.ExecuteScalar() as String;
                    }


                }
                catch (SqlException sqlEx)
                {
                    SqlExceptionHandler.Analyze(sqlEx, br);
                }
                catch (SqlHelperException helperEx)
                {
                    SqlExceptionHandler.Analyze(helperEx.InnerException as SqlException, br);
                }

            }
            return result;
        }

        #endregion

    }

}
