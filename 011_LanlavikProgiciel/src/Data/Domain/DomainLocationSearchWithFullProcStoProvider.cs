using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.SqlClient;
using Lanlavik.Diagnostics;
using Lanlavik.Progiciel.Data.Domain;
using System.Transactions;

namespace Lanlavik.Progiciel.Data.Domain //Ugly, but a repository doesn't allow a cycle dependencie
{
    /// <summary>
    /// Provides methods to retrieve a domain from a location list.
    /// </summary>
    public class DomainLocationSearchWithFullProcStoProvider : IDomainLocationSearchProvider
    {
        /// <summary>
        /// Gets the domains.
        /// </summary>
        /// <param name="dataSources">The data sources.</param>
        /// <param name="procStoParameters">The proc sto parameters.</param>
        /// <returns></returns>
        private static IEnumerable<DomainLocation> GetDomains(string[] dataSources, SqlParameter[] procStoParameters)
        {
            // Holds only the latest connection failure, which is rethrown when no server could be
            // reached.
            SqlException foundException = null;
            Collection<DomainLocation> foundAppDomains = new Collection<DomainLocation>();

            bool connectionIsOpen = false;
            
            // The same parameter objects are added to each server's command in turn, so they have
            // to be detached again before the next iteration.
            foreach (string dataSource in dataSources)
            {
                // Suppressing the ambient transaction keeps these lookup queries out of any
                // transaction the caller has open.
                using (TransactionScopeHelper.GetNewTransactionScope(TransactionScopeOption.Suppress))
                {
                    using (var conn = SqlHelper.GetSqlConnectionWithAdminIP(dataSource, "IW-Master"))
                    {

                        try
                        {
                            conn.Open();
                        }
                        catch (SqlException e)
                        {
                            Trace.Write(e, TraceLevel.Error);
                            foundException = e;
                            // An unreachable server is logged and skipped, so results from the
                            // other servers are still returned.
                            continue;//we don't have to add filter, it just let the instance be silently passed
                        }

                        // Records that at least one server answered, so an empty result is not
                        // treated as a failure.
                        connectionIsOpen = true;

                        using (var command = conn.CreateCommand("IW.GetApplicationDomains"))
                        {
                            command.CommandType = CommandType.StoredProcedure;

                            if (procStoParameters != null)
                                command.Parameters.AddRange(procStoParameters);

                            // The timeout is in seconds, so each server gets up to two minutes.
                            command.CommandTimeout = 120;

                            using (var reader = command.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    DomainLocation domainInfo = new DomainLocation();
                                    domainInfo.DataSource = dataSource;
                                    domainInfo.BaseExtendedProperties = new BaseExtendedProperties();

                                    // Columns are read by position: 0 is the database name, 1 the
                                    // application, 2 the dataset label, 3 the base version, 4 the
                                    // id and 5 the name. A NULL in any of them throws.
                                    domainInfo.Id = reader.GetInt32(4);
                                    domainInfo.Name = reader.GetString(5);
                                    domainInfo.BaseExtendedProperties.DataBaseName = reader.GetString(0);
                                    domainInfo.BaseExtendedProperties.ExtendedProperties.Add("ApplicationName", reader.GetString(1));
                                    domainInfo.BaseExtendedProperties.ExtendedProperties.Add("DataSetLabel", reader.GetString(2));
                                    domainInfo.BaseExtendedProperties.ExtendedProperties.Add("VersionBase", reader.GetString(3));
                                    // The detached flag in column 6 is optional; result sets with
                                    // only six columns are read as Normal.
                                    if (reader.FieldCount >= 7)
                                    {
                                        domainInfo.DataBaseState = (reader.GetBoolean(6) == true) ? DataBaseState.Detached : DataBaseState.Normal;
                                    }
                                    else
                                        domainInfo.DataBaseState = DataBaseState.Normal;

                                    foundAppDomains.Add(domainInfo);
                                }
                            }
                            // A SqlParameter can belong to only one command at a time, so clearing
                            // it here lets the next server's command take the same parameters.
                            command.Parameters.Clear();
                        }
                    } //connection close
                }
            }

            // Throws only when every server failed to connect; when no row matches, the result is
            // an empty collection.
            if (foundAppDomains.Count == 0 && foundException != null && !connectionIsOpen)
                throw foundException;


            return foundAppDomains;
        }

        #region IDomainLocationSearchProvider Members

        /// <summary>
        /// Gets the domain to which a client is attached.
        /// </summary>
        /// <param name="dataSources">The data sources.</param>
        /// <param name="applicationName">Name of the application.</param>
        /// <returns></returns>
        public IEnumerable<DomainLocation> GetApplicationDomains(string[] dataSources, string applicationName)
        {
            return GetDomains(dataSources, new[] {
                                               SqlParameterHelper.GetParameter("ApplicationName", applicationName)
                                           }
                );
        }

        /// <summary>
        /// Gets all domains matching the details
        /// </summary>
        /// <param name="dataSources">DataSources</param>
        /// <param name="applicationName">The application name.</param>
        /// <param name="domainId">The domain id.</param>
        public IEnumerable<DomainLocation> GetApplicationDomains(string[] dataSources, string applicationName, int domainId)
        {
            return GetDomains(dataSources, new[] {
                                               SqlParameterHelper.GetParameter("ApplicationName", applicationName),
                                               SqlParameterHelper.GetParameter("DomainId", domainId)
                                           }
                );
        }

        /// <summary>
        /// Gets all domains matching the details
        /// </summary>
        /// <param name="dataSources">The data sources.</param>
        /// <param name="applicationName">The application name.</param>
        /// <param name="clientId">The client id.</param>
        /// <returns></returns>
        public IEnumerable<DomainLocation> GetApplicationDomains(string[] dataSources, string applicationName, string clientId)
        {
            return GetDomains(dataSources, new[] {
                                               SqlParameterHelper.GetParameter("ApplicationName", applicationName),
                                               SqlParameterHelper.GetParameter("ClientId", clientId)
                                           }
                );
        }

        /// <summary>
        /// Gets the domains.
        /// </summary>
        /// <param name="dataSources">The data sources.</param>
        /// <param name="applicationName">Name of the application.</param>
        /// <param name="dataSetLabel">The data set label.</param>
        /// <param name="clientId">The client id.</param>
        /// <returns></returns>
        public IEnumerable<DomainLocation> GetApplicationDomains(string[] dataSources, string applicationName, string dataSetLabel, string clientId)
        {
            // Unlike the other overloads, this one uses the parameter name "DataSetLabelParam" for
            // the label.
            return GetDomains(dataSources, new[] {
                                               SqlParameterHelper.GetParameter("ApplicationName", applicationName),
                                               SqlParameterHelper.GetParameter("ClientId", clientId),
                                               SqlParameterHelper.GetParameter("DataSetLabelParam", dataSetLabel),
                                           }
                );
        }

        /// <summary>
        /// Gets the domain.
        /// </summary>
        /// <param name="dataSources">The data sources.</param>
        /// <param name="applicationName">Name of the application.</param>
        /// <param name="dataSetLabel">The data set label.</param>
        /// <param name="domainId">The domain id.</param>
        /// <returns></returns>
        /// <exception cref="DuplicateDomainException">Many domains exists in DataSets</exception>
        public DomainLocation GetApplicationDomain(string[] dataSources, string applicationName, string dataSetLabel, int domainId)
        {
            IEnumerable<DomainLocation> foundDomains = GetDomains(dataSources, new[] {
                                               SqlParameterHelper.GetParameter("ApplicationName", applicationName),
                                               SqlParameterHelper.GetParameter("DomainId", domainId),
                                               SqlParameterHelper.GetParameter("DataSetLabelParam", dataSetLabel),
                                           }
                                                                                      );
            // Each Count() call walks the collection; an exact match on one server gives that
            // location.
            if (foundDomains.Count() == 1)
                return foundDomains.First();

            // Returns null when nothing matches, and throws when more than one location matches
            // across servers.
            if (foundDomains.Count() == 0)
                return null;
            throw new DuplicateDomainException(domainId, foundDomains);
        }

        /// <summary>
        /// Gets domain information about domain occurences
        /// </summary>
        /// <param name="dataSources"></param>
        /// <param name="datasetLabel">The datasetLabel.</param>
        /// <param name="domainId">The domain id.</param>
        /// <returns></returns>
        public IEnumerable<DomainLocation> GetDomainOccurences(string[] dataSources, string datasetLabel, int domainId)
        {
            // No application name is passed, so matches come from every application.
            return GetDomains(dataSources, new[] {
                                               SqlParameterHelper.GetParameter("DomainId", domainId),
                                               SqlParameterHelper.GetParameter("DataSetLabelParam", datasetLabel),
                                           }
                );
        }

        #endregion
    }
}
