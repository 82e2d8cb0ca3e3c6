/*
 * Plain data holder for a server name, instance name and version; the parameterless constructor
 * leaves all three null.
 */
using Lanlavik.Data;
using System;

namespace Lanlavik.Zenrolin.Common
{
    public class SqlInstance
    {
        public SqlInstance()
        {
        }
        public SqlInstance(string serverName, string instance, string version)
        {
            ServerName = serverName;
            InstanceName = instance;
            Version = version;
        }

        /// <summary>
        /// Only ServerName carries the Key attribute; InstanceName and Version do not.
        /// </summary>
        [Key]
        public string ServerName { set; get; }
        public string InstanceName { set; get; }
        public string Version { set; get; }
    }
}
