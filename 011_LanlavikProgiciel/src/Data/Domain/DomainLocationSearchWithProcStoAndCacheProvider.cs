/*
 * Looks up application domain locations by calling the IW.PSGetApplicationDomains stored procedure
 * on each given data source, and keeps each result in MemoryCache.Default per data source and
 * filter set. Every public lookup goes through the array overload of GetDomainsCached, which loops
 * over the data sources and calls the single-source overload. That overload builds a cache key and
 * passes any cached checksum to GetDomains as an input-output parameter. When the returned
 * checksum matches, it reuses the cached list; otherwise the fresh result replaces the cache
 * entry. A SqlException on one source is traced and skipped, and the last one is rethrown only
 * when no source succeeded.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Globalization;
using System.Runtime.Caching;
using System.Transactions;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Diagnostics;

namespace Lanlavik.Progiciel.Data.Domain
{
    internal class DomainLocationSearchWithProcStoAndCacheProvider : IDomainLocationSearchProvider
    {
        /// <summary>
        /// Prefix of every cache key; GetApplicationDomainsResultKey appends the data source and
        /// the filter values after it.
        /// </summary>
        private const string CACHEKEY = "IP.DATA/GETAPPLICATIONDOMAINSCACHEKEY/";
        /// <summary>
        /// Reports false with a null entry for a null key. Otherwise it reads the default cache,
        /// and an object of any other type stored under the key counts as missing.
        /// </summary>
        private static bool HasCacheEntry(string key, out PsGetApplicationDomainsResult entry)
        {
           if (key == null)
           {
              entry = null;
              return false;
           }

           entry = MemoryCache.Default[key] as PsGetApplicationDomainsResult;
           return entry != null;
        }
        /// <summary>
        /// Null filters become "%NULL%" and empty strings stay empty, so the two get different
        /// keys. For example, source "srv1", application "App" and no other filter give the prefix
        /// followed by "srv1;App;%NULL%;%NULL%;%NULL%;". The domain id is formatted with the
        /// invariant culture so the key does not depend on the thread culture.
        /// </summary>
        private static string GetApplicationDomainsResultKey(string dataSource, string applicationName, string clientId, int? domainId, string dataSetLabel)
        {
            return CACHEKEY
                   + dataSource + ";" 
                   + (applicationName ?? "%NULL%") + ";" 
                   + (clientId ?? "%NULL%") + ";" 
                   + (domainId.HasValue ? domainId.Value.ToString(System.Globalization.CultureInfo.InvariantCulture) : "%NULL%") + ";"
                   + (dataSetLabel ?? "%NULL%") + ";";
        }

        private static IEnumerable<DomainLocation> GetDomainsCached(string[] dataSources, string applicationName, string clientId, int? domainId,
           string dataSetLabel)
        {
            if (dataSources == null)
            {
                throw new ArgumentNullException("dataSources");
            }
            // foundADataSource records whether any source answered, even with zero rows; exception
            // keeps only the most recent SqlException.
            var foundADataSource = false;
            Exception exception = null;
            var result = new List<DomainLocation>();
            foreach (var dataSource in dataSources)
            {
                IEnumerable<DomainLocation> applicationDomains;
                try
                {
                    applicationDomains = GetDomainsCached(dataSource, applicationName, clientId, domainId, dataSetLabel);
                }
                catch (SqlException ex)
                {
                    //Le couple (instance;login;password) de connexion n'est pas unique. Toutefois, il est impératif qu'IW-Master soit accessible.
                    Trace.Write(ex);
                    exception = ex;
                    // A failing source adds nothing, and the loop goes on with the next one.
                    continue;
                }

                result.AddRange(applicationDomains);
                foundADataSource = true;
            }
            // For example, with two sources where the first throws and the second returns no rows,
            // foundADataSource is true, so an empty list is returned instead of the error. With an
            // empty source array, exception stays null and an empty list is returned.
            if (result.Count == 0
                && exception != null
                && !foundADataSource)
            {
                throw exception;
            }
            return result;
        }
        private static IEnumerable<DomainLocation> GetDomainsCached(string dataSource, string applicationName, string clientId, int? domainId, string dataSetLabel)
        {
            // On cherche la liste en cache.
            var applicationDomainsResultKey = GetApplicationDomainsResultKey(dataSource, applicationName, clientId, domainId, dataSetLabel);
            // Stays null when nothing is cached, so the procedure receives no checksum value and
            // must return the full list.
            int? applicationDomainsCheckSum = null;

            PsGetApplicationDomainsResult cachedApplicationDomains;
            if (HasCacheEntry(applicationDomainsResultKey, out cachedApplicationDomains))
            {
                applicationDomainsCheckSum = cachedApplicationDomains.CacheChecksum;
            }

            // On demande la liste à IW-Master
            var procStoParameters = new[]
                                        {
                                           SqlParameterHelper.GetParameter("eApplicationName", applicationName),
                                           SqlParameterHelper.GetParameter("eDomainId", domainId),
                                           SqlParameterHelper.GetParameter("eClientId", clientId),
                                           SqlParameterHelper.GetParameter("eDataSetLabelParam", dataSetLabel)
                                        };
            var retrievedApplicationDomains = GetDomains(dataSource, procStoParameters, applicationDomainsCheckSum);
            // Si on a récupéré une liste en cache ET que l'algo ne trouve pas une liste différente,
            // alors on utilise l'objet récupéré en cache pour ne pas recréer des objets inutilement
            if (cachedApplicationDomains != null
             && retrievedApplicationDomains.CacheChecksum == cachedApplicationDomains.CacheChecksum)
            {
                return cachedApplicationDomains.Domains;
            }

            // Set replaces any earlier entry under the same key.
            SetCacheEntry(applicationDomainsResultKey, retrievedApplicationDomains);
            return retrievedApplicationDomains.Domains;
        }
        private static void SetCacheEntry(string key, PsGetApplicationDomainsResult value)
        {
           // TimeSpan(0, 0, 30, 0) is days, hours, minutes, seconds, so an entry expires after 30
           // minutes without access.
           var policy = new CacheItemPolicy
                        {
                           SlidingExpiration = new TimeSpan(0, 0, 30, 0)
                        };
           MemoryCache.Default.Set(key, value, policy);
        }
        private static PsGetApplicationDomainsResult GetDomains(
            string dataSource, SqlParameter[] procStoParameters, int? currentChecksum)
        {
            const string SQL_CMD = "IW.PSGetApplicationDomains";
            var result = new PsGetApplicationDomainsResult();
            var domains = new List<DomainLocation>();

            // TransactionScopeOption.Suppress makes the enclosed work run outside any ambient
            // transaction.
            using (TransactionScopeHelper.GetNewTransactionScope(TransactionScopeOption.Suppress))
            {
                using (var cnx = SqlHelper.GetSqlConnectionWithAdminIP(dataSource, "IW-Master"))
                {
                    cnx.Open();

                    using (var cmd = cnx.CreateCommand(SQL_CMD))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;

                        // The public lookups always pass an array here, but a null array just
                        // leaves the command with only the checksum parameter.
                        if (procStoParameters != null)
                        {
                            cmd.Parameters.AddRange(procStoParameters);
                        }

                        // InputOutput carries the cached checksum in and the procedure's checksum
                        // back out; IsNullable allows a missing value in either direction.
                        SqlParameter checksumParam = new SqlParameter("esCheckSum", SqlDbType.Int);
                        checksumParam.Direction = ParameterDirection.InputOutput;
                        checksumParam.IsNullable = true;
                        if (currentChecksum.HasValue)
                        {
                            checksumParam.Value = currentChecksum.Value;
                        }
                        cmd.Parameters.Add(checksumParam);

                        // The command timeout is in seconds, so the procedure gets up to two
                        // minutes.
                        cmd.CommandTimeout = 120;

                        using (var sqlReader = cmd.ExecuteReader())
                        {
                            while (sqlReader.Read())
                            {
                                //On récupère le nom de la base, l'id de l'application, la description du domaine, l'id du domaine et le nom du domaine.
                                DomainLocation domain = new DomainLocation();
                                domain.DataSource = dataSource;
                                domain.BaseExtendedProperties = new BaseExtendedProperties();
                                // Column ordinals are fixed: 0 is the database name, 1 the
                                // application name, 2 the data set label, 3 the base version, 4
                                // the domain id, 5 the domain name and, optionally, 6 the lock
                                // flag.
                                domain.Id = sqlReader.GetInt32(4);
                                domain.Name = sqlReader.GetString(5);
                                domain.BaseExtendedProperties.DataBaseName = sqlReader.GetString(0);
                                domain.BaseExtendedProperties.ExtendedProperties.Add("ApplicationName", sqlReader.GetString(1));
                                domain.BaseExtendedProperties.ExtendedProperties.Add("DataSetLabel", sqlReader.GetString(2));
                                domain.BaseExtendedProperties.ExtendedProperties.Add("VersionBase", sqlReader.GetString(3));
                                // The seventh column is optional. When it is absent the domain is
                                // reported as Normal, and a true value marks it as Locked.
                                if (sqlReader.FieldCount >= 7)
                                {
                                   domain.DataBaseState = sqlReader.GetBoolean(6)
                                                              ? DataBaseState.Locked
                                                              : DataBaseState.Normal;
                                }
                                else
                                {
                                   domain.DataBaseState = DataBaseState.Normal;
                                }
                                domains.Add(domain);
                            }
                        }
                        // The output value is read after the reader's using block has closed it,
                        // because ADO.NET fills output parameters only once the data reader is
                        // closed. DBNull maps to a null checksum.
                        result.CacheChecksum = checksumParam.Value != DBNull.Value
                                                  ? (int?)checksumParam.Value
                                                  : null;
                    }
                }
            }
            result.Domains = domains;
            return result;
        }
        #region Implémentation de IDomainLocationSearchProvider

        /// <summary>
        /// Méthode permettant de retourner toutes les bases de données avec leur connexion pour une application donnée.
        /// </summary>
        /// <param name="applicationName">applicationName</param>
        public IEnumerable<DomainLocation> GetApplicationDomains(string[] dataSources, string applicationName)
        {
            // Filters only by application name, so the client id, domain id and data set label go
            // to the procedure as nulls.
            return GetDomainsCached(dataSources, applicationName, null, null, null);
        }

        /// <summary>
        /// Méthode permettant de retourner toutes les bases de données avec leur connexion pour une application donnée et un 
        /// id de domaine donné.
        /// </summary>
        /// <param name="applicationName">applicationName</param>
        /// <param name="domainId">domainId</param>
        public IEnumerable<DomainLocation> GetApplicationDomains(string[] dataSources, string applicationName, int domainId)
        {
            // Filters by application name and domain id.
            return GetDomainsCached(dataSources, applicationName, null, domainId, null);
        }

        /// <summary>
        /// Méthode permettant de retourner toutes les bases de données avec leur connexion pour une application donnée et un 
        /// clientId donné.
        /// </summary>
        /// <param name="applicationName">applicationName</param>
        /// <param name="clientId">clientId</param>
        public IEnumerable<DomainLocation> GetApplicationDomains(string[] dataSources, string applicationName, string clientId)
        {
            // Filters by application name and client id.
            return GetDomainsCached(dataSources, applicationName, clientId, null, null);
        }

        /// <summary>
        /// Méthode permettant de retourner toutes les bases de données avec leur connexion pour l'application et 
        /// le jeu de données donnés.
        /// </summary>
        public IEnumerable<DomainLocation> GetApplicationDomains(string[] dataSources, string applicationName, string dataSetLabel, string clientId)
        {
            // Filters by application name, client id and data set label.
            return GetDomainsCached(dataSources, applicationName, clientId, null, dataSetLabel);
        }

        /// <summary>
        /// Gets the application domain corresponding to the specified domain id.
        /// </summary>
        /// <param name="applicationName">Application name.</param>
        /// <param name="dataSetLabel">Database type.</param>
        /// <param name="domainId">Application domain id.</param>
        /// <returns>Applicaiton domain.</returns>
        public DomainLocation GetApplicationDomain(string[] dataSources, string applicationName, string dataSetLabel, int domainId)
        {
            // The application name, data set label and domain id together are expected to match at
            // most one location across all the data sources.
            IEnumerable<DomainLocation> applicationDomains = GetDomainsCached(dataSources, applicationName, null, domainId, dataSetLabel);

            // Zero matches give null and exactly one gives that domain. Two or more, for instance
            // the same id found on two data sources, raise DuplicateDomainException carrying every
            // match.
            if (applicationDomains.Count() == 1)
            {
                return applicationDomains.First();
            }

            if (applicationDomains.Count() == 0)
            {
                return null;
            }

            throw new DuplicateDomainException(domainId, applicationDomains);
        }

        /// <summary>
        /// Gets the application domain occurences corresponding to the specified domain id.
        /// </summary>
        /// <param name="dataSetLabel">Database type.</param>
        /// <param name="domainId">Application domain id.</param>
        /// <returns>Application domains occurences.</returns>
        public IEnumerable<DomainLocation> GetDomainOccurences(string[] dataSources, string datasetLabel, int domainId)
        {
            // The application name is null here, so this returns the domain's occurrences under
            // any application that has the given data set label.
            return GetDomainsCached(dataSources, null, null, domainId, datasetLabel);
        }

        #endregion
    }
}
