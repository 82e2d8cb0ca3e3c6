using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Lanlavik.UpdaterService.UpdateManager.Data
{
    /// <summary>
    /// Who calls the download server.
    /// </summary>
    [DataContract]
    public class AuthenticationHeaderV1
    {
        [DataMember]
        public string MachineName { get; set; }

        [DataMember]
        public string Caller { get; set; }
    }

    /// <summary>
    /// The update request of one application.
    /// </summary>
    [DataContract]
    public class GetUpdatesParametersV1
    {
        [DataMember]
        public string ApplicationName { get; set; }

        [DataMember]
        public Version CurrentVersion { get; set; }

        [DataMember]
        public int ClientLayerRevision { get; set; }

        [DataMember]
        public int ServicesLayerRevision { get; set; }

        [DataMember]
        public Collection<string> ClientIds { get; set; }

        [DataMember]
        public Collection<string> ModelIds { get; set; }

        [DataMember]
        public bool IsFah { get; set; }
    }

    /// <summary>
    /// An update the download server offers: its identifier, the service to download it from and its transaction.
    /// </summary>
    [DataContract]
    public class UpdateDescriptionV1
    {
        [DataMember]
        public string UpdateId { get; set; }

        [DataMember]
        public Uri DownloadService { get; set; }

        [DataMember]
        public string TransactionId { get; set; }
    }

    [CollectionDataContract]
    public class UpdateDescriptionV1Collection : Collection<UpdateDescriptionV1>
    {
    }
}
