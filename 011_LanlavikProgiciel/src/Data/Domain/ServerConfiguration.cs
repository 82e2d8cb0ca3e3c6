using System;
using System.Runtime.Serialization;

namespace Lanlavik.Progiciel.Data.Domain
{
    /// <summary>
    /// provides some information on the client hosting.
    /// </summary>
    [Serializable]
    [DataContract]
    public class ServerConfiguration
    {
        /// <summary>
        /// Gets or sets the type of the server.
        /// </summary>
        /// <value>The type of the server.</value>
        [DataMember]
        public HostingType HostingType { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this network has a server internet connection.
        /// </summary>
        /// <value><c>true</c> if this network has server internet connection; otherwise, <c>false</c>.</value>
        [DataMember]
        public bool HasServerInternetConnection { get; set; }

        /// <summary>
        /// Gets or sets the new client setup url.
        /// </summary>
        /// <value>The new client setup url.</value>
        [DataMember]
        public string NewClientSetupUrlBase { get; set; }

        /// <summary>
        /// Gets or sets the current base version.
        /// </summary>
        /// <value>The current base version.</value>
        [DataMember]
        public string CurrentBaseVersion { get; set; }

        /// <summary>
        /// Gets or sets the maintenance min tick delay.
        /// </summary>
        /// <value>The maintenance min tick delay.</value>
        [DataMember]
        public int? MaintenanceMinTickDelay { get; set; }

        /// <summary>
        /// Gets or sets the Service Layer Revision.
        /// </summary>
        /// <value>The service layer revision.</value>
        [DataMember]
        public int ServiceLayerRevision { get; set; }

        /// <summary>
        /// Gets or sets the Service Breaking Layer Revision.
        /// </summary>
        /// <value>The service breaking layer revision.</value>
        [DataMember]
        public int BreakingServiceLayerRevision { get; set; }

        /// <summary>
        /// App Insights Instrumentation Key
        /// </summary>
        [DataMember]
        public string AppInsightsInstrumentationKey { get; set; }

        /// <summary>
        /// Gets or sets the local connection test file.
        /// </summary>
        [DataMember]
        public string LocalConnectionTestFile { get; set; }
    }
}
