using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Lanlavik.Deployment
{
    /// <summary>
    /// Contract form of the updater's settings for one installed application.
    /// </summary>
    [DataContract]
    public class ApplicationUpdaterSettingsV1
    {
        [DataMember]
        private UpdaterPlanningSettingsV1 _planningSettings = new UpdaterPlanningSettingsV1();

        [DataMember]
        private Collection<string> _clientIds = new Collection<string>();

        [DataMember]
        private Collection<string> _modelIds = new Collection<string>();

        [DataMember]
        private Collection<string> _notifyAddresses = new Collection<string>();

        /// <summary>Initializes the settings of the application installed at the path.</summary>
        public ApplicationUpdaterSettingsV1(string applicationName, string applicationPath)
        {
            ApplicationName = applicationName;
            ApplicationPath = applicationPath;
        }

        /// <summary>Name of the application.</summary>
        [DataMember]
        public string ApplicationName { get; set; }

        /// <summary>Folder of the application.</summary>
        [DataMember]
        public string ApplicationPath { get; set; }

        /// <summary>When updates are looked for, downloaded and applied.</summary>
        public UpdaterPlanningSettingsV1 PlanningSettings
        {
            get { return _planningSettings ?? (_planningSettings = new UpdaterPlanningSettingsV1()); }
        }

        /// <summary>Whether recommended updates are downloaded automatically.</summary>
        [DataMember]
        public bool RecommendedUpdates { get; set; }

        /// <summary>Name of the application's executable.</summary>
        [DataMember]
        public string BinaryName { get; set; }

        /// <summary>Whether downloads are allowed.</summary>
        [DataMember]
        public bool DownloadEnabled { get; set; }

        /// <summary>How the application identifies itself (IdentificationKind).</summary>
        [DataMember]
        public int IdentificationKind { get; set; }

        /// <summary>Installed version of the application.</summary>
        [DataMember]
        public Version CurrentVersion { get; set; }

        /// <summary>Download server mode ("Dynamic", "Centralized", "Local").</summary>
        [DataMember]
        public string DownloadServer { get; set; }

        /// <summary>Revision of the client layer.</summary>
        [DataMember]
        public int ClientLayerRevision { get; set; }

        /// <summary>Revision of the service layer.</summary>
        [DataMember]
        public int ServiceLayerRevision { get; set; }

        /// <summary>Whether the centralized server is used.</summary>
        [DataMember]
        public bool IsUsingCentralizedServer { get; set; }

        /// <summary>Whether the application is hosted.</summary>
        [DataMember]
        public bool IsFah { get; set; }

        /// <summary>Version of the framework.</summary>
        [DataMember]
        public Version FrameworkVersion { get; set; }

        /// <summary>Identifiers of the clients using the application.</summary>
        public Collection<string> ClientIds
        {
            get { return _clientIds ?? (_clientIds = new Collection<string>()); }
        }

        /// <summary>Identifiers of the installation models.</summary>
        public Collection<string> ModelIds
        {
            get { return _modelIds ?? (_modelIds = new Collection<string>()); }
        }

        /// <summary>Mail addresses told of updates.</summary>
        public Collection<string> NotifyAddresses
        {
            get { return _notifyAddresses ?? (_notifyAddresses = new Collection<string>()); }
        }
    }
}
