/*
 * A plain data holder for the outcome of a connectivity check. It records whether the instance and
 * browser services run, shared-memory use on the client and server sides, and remote reachability
 * with the ports, default port, dynamic-port flag and instance aliases. It contains no logic, and
 * its two collections stay null until assigned.
 */
using System.Collections.Generic;

namespace Lanlavik.Zenrolin.Common
{
    public class ConnectivityResult
    {
        /// <summary>
        /// Instance service running
        /// </summary>
        public bool InstanceServiceRunning { get; set; }

        /// <summary>
        /// Browser service running
        /// </summary>
        public bool BrowserServiceRunning { get; set; }

        #region Client params

        public bool DoesClientUseSharedMemory { get; set; }

        #endregion

        #region Local server params

        public bool HasServerSharedMemory { get; set; }

        public bool HasClientRemoteConnectivity { get; set; }

        #endregion

        #region Remote server params

        public bool HasServerRemoteConnectivity { get; set; }

        public IEnumerable<int> RemotePorts { get; set; }

        public int DefaultPort { get; set; }

        public bool AreRemotePortsDynamic { get; set; }

        public IEnumerable<string> InstanceAliases { get; set; }

        #endregion
    }
}
