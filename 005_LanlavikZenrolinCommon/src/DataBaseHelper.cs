/*
 * Inspects a SQL Server installation from the local machine: it finds a database's backup folder,
 * tests whether an instance accepts a login, and builds a connectivity report. GetBaseBackupFolder
 * and CheckInstanceExists rely on SqlHelper, the first for its list of databases and the second
 * for its install login. TestConnectivity never connects; it reads the Windows service list and
 * the 64-bit registry directly. The two CheckInstanceExists overloads share one path, since the
 * host and instance form is joined into a single server name first. No state is kept between
 * calls.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using Lanlavik.Data.SqlClient;
using Microsoft.Win32;
using System.ServiceProcess;

namespace Lanlavik.Zenrolin.Common
{
    public static class DataBaseHelper
    {
        /// <summary>
        /// The folder name for the backup folder
        /// </summary>
        public static string GetBaseBackupFolder(string baseName, string serverInstance)
        {
            // Also receives the lookup's output, so on a hit it holds the value GetBases maps to
            // the name, which the code below treats as a file path.
            string baseFolderPath = null;
            // A null or empty server or database name skips the lookup and yields null.
            if (!string.IsNullOrEmpty(serverInstance) && !string.IsNullOrEmpty(baseName))
            {
                var helper = new SqlHelper(serverInstance);
                Dictionary<string, string> allDb = helper.GetBases();

                if (allDb.TryGetValue(baseName, out baseFolderPath))
                {
                    // The backup folder is taken as a sibling of the folder holding the database
                    // file. For D:\Sql\DATA\base.mdf the directory is D:\Sql\DATA, adding
                    // ..\Backup\ gives D:\Sql\DATA\..\Backup\, and GetFullPath resolves that to
                    // D:\Sql\Backup\.
                    string actualPath = Path.GetDirectoryName(baseFolderPath);
                    actualPath = Path.Combine(actualPath, @"..\Backup\");
                    return Path.GetFullPath(actualPath);
                }
            }
            // Reached when an argument is empty or the name is not among the returned databases.
            return null;
        }

        /// <summary>
        /// Does a simple connection test to check if an instance exists and can be connected on 
        /// </summary>
        /// <param name="hostName"></param>
        /// <param name="instanceName"></param>
        /// <returns>True if a connection can be opened otherwise false</returns>
        public static bool CheckInstanceExists(string hostName, string instanceName)
        {
			// Joins host and instance with a backslash, so srv and INST give srv\INST, the usual
			// named-instance form.
			string serverInstance = string.Format(CultureInfo.InvariantCulture, "{0}\\{1}", hostName, instanceName);
            return CheckInstanceExists(serverInstance);
        }

        /// <summary>
        /// Does a simple connection test to check if an instance exists and can be connected on 
        /// </summary>
        /// <param name="serverInstance"></param>
        /// <returns>True if a connection can be opened otherwise false</returns>
        public static bool CheckInstanceExists(string serverInstance)
        {
            bool ret;
            SqlConnectionStringBuilder connectionStringBuilder = new SqlConnectionStringBuilder();

            // With no server given, DataSource stays unset and the connection string names no
            // server.
            if (!string.IsNullOrEmpty(serverInstance))
            {
                connectionStringBuilder.DataSource = serverInstance;
            }

            // Always logs in with SqlHelper's install credentials, so false can also mean the
            // instance is reachable but refuses that login.
            connectionStringBuilder.UserID = SqlHelper.LoginInstall;
            connectionStringBuilder.Password = SqlHelper.PassWordInstall;
            // Ten seconds, shorter than the 15-second default, so an absent instance fails
            // quickly.
            connectionStringBuilder.ConnectTimeout = 10;

            using (SqlConnection testConnection = new SqlConnection(connectionStringBuilder.ConnectionString))
            {
                try
                {
                    // The connection is only opened and then disposed by the using block; no
                    // command runs.
                    testConnection.Open();
                    ret = true;
                }
                catch (SqlException)
                {
                    // Only SqlException is turned into false; any other exception from building or
                    // opening the connection reaches the caller.
                    ret = false;
                }
            }

            return ret;
        }

        /// <summary>
        /// Does an advanced SQL Server connection test,
        /// that can pre-emptively notify you of any server-side issue
        /// that might prevent you from connecting
        /// </summary>
        /// <param name="host"></param>
        /// <param name="instance"></param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "host")]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public static ConnectivityResult TestConnectivity(string host, string instance)
        {
            // Every field starts at its default and is set only when the matching service or
            // registry entry is found, so anything not found stays unset.
            var ret = new ConnectivityResult();

            // The query is lazy, so each Any below filters the service array again; only running
            // services count.
            var allServices = ServiceController.GetServices()
                .Where(service => service.Status == ServiceControllerStatus.Running);

            // A named instance runs as a service called MSSQL$ plus the instance name, so INST
            // gives MSSQL$INST; the comparison below is ordinal and case-sensitive.
            string serviceName = string.Format(CultureInfo.InvariantCulture, "MSSQL${0}", instance);

            ret.InstanceServiceRunning = allServices.Any(s => string.Equals(s.ServiceName, serviceName));
            // The browser service is checked because clients use it to find named instances and
            // their ports.
            ret.BrowserServiceRunning = allServices.Any(s => string.Equals(s.ServiceName, "SQLBrowser", StringComparison.Ordinal));

            // Any exception in this block is traced and ends the scan, including one caused by an
            // absent key or value, so the result keeps only what was filled before it.
            try
            {
                // The 64-bit view is opened explicitly so that a 32-bit process still reads the
                // server's own keys rather than the redirected ones.
                using (RegistryKey localMachine64 = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64))
                {
                    // Use .NET API to get to SQL Server instance client configuration entries
                    if (localMachine64 != null)
                    {
                        // This key maps each instance name to its instance ID, and the ID names
                        // the key that holds the server's network protocol settings.
                        RegistryKey instanceMap = localMachine64.OpenSubKey(@"SOFTWARE\Microsoft\Microsoft SQL Server\Instance Names\SQL");
                        var instanceId = instanceMap.GetValue(instance);
                        string serverProtocolsKeyPath = string.Concat(
                            @"SOFTWARE\Microsoft\Microsoft SQL Server\",
                            instanceId,
                            @"\MSSQLServer\SuperSocketNetLib");
                        using (RegistryKey serverProtocols = localMachine64.OpenSubKey(serverProtocolsKeyPath))
                        {
                            using (RegistryKey sharedMemory = serverProtocols.OpenSubKey("Sm"))
                            {
                                if (sharedMemory != null)
                                {
                                    // Enabled is read as a DWORD; a missing or non-integer value
                                    // leaves the flag false, and any value above zero counts as
                                    // on.
                                    var sharedMemoryFlag = sharedMemory.GetValue("Enabled") as int?;
                                    ret.HasServerSharedMemory = sharedMemoryFlag.HasValue && sharedMemoryFlag.Value > 0;
                                }
                            }

                            // The result treats TCP/IP being enabled on the server as remote
                            // connectivity.
                            using (RegistryKey tcp = serverProtocols.OpenSubKey(@"tcp"))
                            {
                                if (tcp != null)
                                {
                                    var tcpFlag = tcp.GetValue("Enabled") as int?;
                                    ret.HasServerRemoteConnectivity = tcpFlag.HasValue && tcpFlag.Value > 0;

                                    if (ret.HasServerRemoteConnectivity)
                                    {
                                        // check if port is dynamic
                                        List<int> remotePorts = new List<int>();
                                        // IPAll holds the port settings that apply across all IP
                                        // addresses.
                                        using (RegistryKey ipAll = tcp.OpenSubKey("IPAll"))
                                        {
                                            string remotePortList = ipAll.GetValue("TcpPort") as string;

                                            int remotePortConvert = 0;
                                            // A fixed TcpPort wins. TcpDynamicPorts is read only
                                            // when TcpPort is empty, and only a non-empty dynamic
                                            // list marks the ports as dynamic.
                                            if (string.IsNullOrEmpty(remotePortList))
                                            {
                                                remotePortList = ipAll.GetValue("TcpDynamicPorts") as string;
                                                if (!string.IsNullOrEmpty(remotePortList))
                                                {
                                                    ret.AreRemotePortsDynamic = true;
                                                }
                                            }
                                            else
                                            {
                                                ret.AreRemotePortsDynamic = false;
                                            }

                                            if (!string.IsNullOrEmpty(remotePortList))
                                            {
                                                // The list is attached before it is filled, but it
                                                // is the same instance, so the ports added below
                                                // appear in the result.
                                                ret.RemotePorts = remotePorts;
                                                // Entries are comma separated and any entry that
                                                // does not parse as an integer is dropped, so
                                                // "1433,x, 1500" yields 1433 and 1500, because
                                                // TryParse accepts surrounding spaces.
                                                string[] array = remotePortList.Split(',');
                                                foreach (string val in array)
                                                {
                                                    if (int.TryParse(val, out remotePortConvert))
                                                    {
                                                        remotePorts.Add(remotePortConvert);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // Client-side settings come from the SNI10.0 key; if that key is absent,
                        // the client fields keep their defaults.
                        using (RegistryKey registryKeyClientLocal = localMachine64.OpenSubKey(@"SOFTWARE\Microsoft\MSSQLServer\Client\SNI10.0"))
                        {
                            if (registryKeyClientLocal != null)
                            {
                                //l'ordre des providers client
                                var protocolOrder = registryKeyClientLocal.GetValue("ProtocolOrder");
                                if (protocolOrder != null)
                                {
                                    // ProtocolOrder is a multi-string value, which the registry
                                    // API returns as string[]; a value of any other type is
                                    // ignored.
                                    var registryKeyClientLocalProtocolOrder = protocolOrder as string[];
                                    if (registryKeyClientLocalProtocolOrder != null)
                                    {
                                        // Only whether sm and tcp appear is recorded, not their
                                        // position in the order.
                                        ret.DoesClientUseSharedMemory = registryKeyClientLocalProtocolOrder.Any(v => string.Equals(v, "sm", StringComparison.Ordinal));
                                        ret.HasClientRemoteConnectivity = registryKeyClientLocalProtocolOrder.Any(v => string.Equals(v, "tcp", StringComparison.Ordinal));
                                    }
                                }

                                //le port par défaut
                                if (ret.HasClientRemoteConnectivity)
                                {
                                    // Runs only when tcp is among the client protocols. It reads
                                    // the first tcp property and accepts it as the default port
                                    // only when that property's name says so.
                                    using (RegistryKey clientTcp = registryKeyClientLocal.OpenSubKey(@"tcp\Property1"))
                                    {
                                        var clientTcpValue = clientTcp.GetValue("Value") as int?;
                                        var clientTcpName = clientTcp.GetValue("Name") as string;
                                        if (clientTcpValue.HasValue && string.Equals(clientTcpName, "Default Port", StringComparison.Ordinal))
                                        {
                                            ret.DefaultPort = clientTcpValue.Value;
                                        }
                                    }
                                }
                            }
                        }

                        using (RegistryKey aliasNames = localMachine64.OpenSubKey(@"SOFTWARE\Microsoft\MSSQLServer\Client\ConnectTo"))
                        {
                            if (aliasNames != null)
                            {
                                // Each value name under ConnectTo is a client alias; only the
                                // names are kept, not the server strings they point to.
                                ret.InstanceAliases = aliasNames.GetValueNames().ToList();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the message is traced, and the partly filled result is still returned
                // below.
                System.Diagnostics.Trace.TraceError(ex.Message);
            }

            return ret;
        }
    }
}
