using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.Deployment
{
    /// <summary>
    /// Contract form of an update registered by the updater, with its state (ControllableUpdateState) and last error.
    /// </summary>
    [DataContract]
    public class ControllableUpdateDescriptionV1
    {
        /// <summary>The update.</summary>
        [DataMember]
        public PackageUpdateV1 PackageDescription { get; set; }

        /// <summary>State of the update (ControllableUpdateState).</summary>
        [DataMember]
        public int UpdateState { get; set; }

        /// <summary>Last error met by the update.</summary>
        [DataMember]
        public string ErrorMessage { get; set; }

        /// <summary>The download of the update.</summary>
        [DataMember]
        public DownloadDescriptionV1 DownloadDescription { get; set; }

        /// <summary>When the update was installed, null while it is not.</summary>
        [DataMember]
        public DateTime? InstallationDate { get; set; }

        /// <summary>Whether the updater installed it without asking.</summary>
        [DataMember]
        public bool IsInstalledAutomatically { get; set; }

        /// <summary>Who installed it.</summary>
        [DataMember]
        public string NameOfInstaller { get; set; }

        /// <summary>The folders the update was installed in.</summary>
        [DataMember]
        public List<string> InstallationFolders { get; set; }
    }

    /// <summary>
    /// Contract form of the download of a registered update: where from, the file it was written to, its hash and
    /// dates, and its last error.
    /// </summary>
    [DataContract]
    public class DownloadDescriptionV1
    {
        [DataMember]
        public Uri Url { get; set; }

        [DataMember]
        public string FileName { get; set; }

        [DataMember]
        public string Hash { get; set; }

        [DataMember]
        public DateTime? DownloadStartDate { get; set; }

        [DataMember]
        public DateTime? DownloadEndDate { get; set; }

        [DataMember]
        public string LastErrorMessage { get; set; }
    }
}
