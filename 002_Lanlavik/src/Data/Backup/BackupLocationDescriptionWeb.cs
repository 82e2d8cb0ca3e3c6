using System.Runtime.Serialization;

namespace Lanlavik.Data.Backup
{
    /// <summary>
    /// Description of a backup location on a web storage: the web service to reach and the client's identity there.
    /// </summary>
    [DataContract]
    public class BackupLocationDescriptionWeb : BackupLocationDescription
    {
        /// <summary>Initializes an empty description.</summary>
        public BackupLocationDescriptionWeb()
        {
        }

        /// <summary>Initializes a description.</summary>
        public BackupLocationDescriptionWeb(string label, string linkWebService, string clientIdentity, WebLocationType webLocationType)
        {
            Label = label;
            LinkWebService = linkWebService;
            ClientIdentity = clientIdentity;
            WebLocationType = webLocationType;
        }

        /// <summary>Address of the web service of the storage.</summary>
        [DataMember]
        public string LinkWebService { get; set; }

        /// <summary>Identity of the client on the storage.</summary>
        [DataMember]
        public string ClientIdentity { get; set; }

        /// <summary>Kind of web storage.</summary>
        [DataMember]
        public WebLocationType WebLocationType { get; set; }
    }
}
