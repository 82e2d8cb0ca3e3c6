using System;
using System.Runtime.Serialization;

namespace Lanlavik.Deployment
{
    /// <summary>
    /// Contract form of the layers installed on a machine, their revisions, the model and the system.
    /// </summary>
    [DataContract]
    public class SetupInfosV1
    {
        /// <summary>Initializes the description of the installed layers.</summary>
        public SetupInfosV1(bool clientLayer, bool serviceLayer, bool databaseLayer, int clientLayerRevision, int serviceLayerRevision,
            int clientLastCompatibilityBreakingServicesRevision, int serviceLastCompatibilityBreakingServicesRevision,
            int serverServicesRevision, int serverLastCompatibilityBreakingServicesRevision, Guid modeleId, OSInformationV1 osMachine,
            string localConnectionTest, bool isUsingRemoteServices)
        {
            ClientLayer = clientLayer;
            ServiceLayer = serviceLayer;
            DatabaseLayer = databaseLayer;
            ClientLayerRevision = clientLayerRevision;
            ServiceLayerRevision = serviceLayerRevision;
            ClientLastCompatibilityBreakingServicesRevision = clientLastCompatibilityBreakingServicesRevision;
            ServiceLastCompatibilityBreakingServicesRevision = serviceLastCompatibilityBreakingServicesRevision;
            ServerServicesRevision = serverServicesRevision;
            ServerLastCompatibilityBreakingServicesRevision = serverLastCompatibilityBreakingServicesRevision;
            ModeleId = modeleId;
            OSMachine = osMachine;
            LocalConnectionTest = localConnectionTest;
            IsUsingRemoteServices = isUsingRemoteServices;
        }

        /// <summary>Whether the client layer is installed.</summary>
        [DataMember]
        public bool ClientLayer { get; private set; }

        /// <summary>Whether the service layer is installed.</summary>
        [DataMember]
        public bool ServiceLayer { get; private set; }

        /// <summary>Whether the database layer is installed.</summary>
        [DataMember]
        public bool DatabaseLayer { get; private set; }

        /// <summary>Revision of the local client layer.</summary>
        [DataMember]
        public int ClientLayerRevision { get; private set; }

        /// <summary>Revision of the local service layer.</summary>
        [DataMember]
        public int ServiceLayerRevision { get; private set; }

        /// <summary>Last services revision that broke the client layer's compatibility.</summary>
        [DataMember]
        public int ClientLastCompatibilityBreakingServicesRevision { get; private set; }

        /// <summary>Last services revision that broke the local service layer's compatibility.</summary>
        [DataMember]
        public int ServiceLastCompatibilityBreakingServicesRevision { get; private set; }

        /// <summary>Revision of the server's services.</summary>
        [DataMember]
        public int ServerServicesRevision { get; private set; }

        /// <summary>Last revision of the server's services that broke compatibility.</summary>
        [DataMember]
        public int ServerLastCompatibilityBreakingServicesRevision { get; private set; }

        /// <summary>Identifier of the installation model.</summary>
        [DataMember]
        public Guid ModeleId { get; private set; }

        /// <summary>The machine's operating system.</summary>
        [DataMember]
        public OSInformationV1 OSMachine { get; private set; }

        /// <summary>Path of the file written to test that the update server reaches this machine's files.</summary>
        [DataMember]
        public string LocalConnectionTest { get; private set; }

        /// <summary>Whether the application uses remote services.</summary>
        [DataMember]
        public bool IsUsingRemoteServices { get; private set; }
    }
}
