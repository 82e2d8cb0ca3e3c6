using System;

namespace Lanlavik.Data.Deployment
{
    /// <summary>
    /// The download of an update on this machine: where it comes from, the file it is written to, its hash, its
    /// state and dates, and its last error.
    /// </summary>
    public class UpdateDescription
    {
        /// <summary>Download job of the update.</summary>
        public Guid JobId { get; set; }

        /// <summary>Identifier of the file on the download server.</summary>
        public string FileId { get; set; }

        /// <summary>Address the update is downloaded from.</summary>
        public Uri Address { get; set; }

        /// <summary>File the update is written to.</summary>
        public string FileName { get; set; }

        /// <summary>Full path of the downloaded file.</summary>
        public string FullPathName { get; set; }

        /// <summary>Name of the file inside the package.</summary>
        public string InternalFileName { get; set; }

        /// <summary>Hash of the file.</summary>
        public string Hash { get; set; }

        /// <summary>Transaction of the download server.</summary>
        public string TransactionId { get; set; }

        /// <summary>Whether the file was downloaded once.</summary>
        public bool AlreadyDownloaded { get; set; }

        /// <summary>Whether the download runs.</summary>
        public bool DownloadRunning { get; set; }

        /// <summary>Number of download attempts.</summary>
        public int DownloadAttempts { get; set; }

        /// <summary>Start of the download.</summary>
        public DateTime? DownloadStartDate { get; set; }

        /// <summary>End of the download.</summary>
        public DateTime? DownloadEndDate { get; set; }

        /// <summary>Last error of the download.</summary>
        public string LastErrorMessage { get; set; }
    }
}
