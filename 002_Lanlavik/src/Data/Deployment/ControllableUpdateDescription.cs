using System;
using System.Collections.Generic;

namespace Lanlavik.Data.Deployment
{
    /// <summary>
    /// An update registered by the updater on this machine, as the update centre lists it: its package, its download,
    /// its state and its installation.
    /// </summary>
    public class ControllableUpdateDescription
    {
        private readonly List<string> _installationFolders = new List<string>();

        /// <summary>The download of the update.</summary>
        public UpdateDescription DownloadDescription { get; set; }

        /// <summary>The package of the update.</summary>
        public PackageUpdate PackageUpdateDescription { get; set; }

        /// <summary>State of the update.</summary>
        public ControllableUpdateState UpdateState { get; set; }

        /// <summary>When the update was installed, null while it is not.</summary>
        public DateTime? InstallationDate { get; set; }

        /// <summary>Whether the updater installed it without asking.</summary>
        public bool IsInstalledAutomatically { get; set; }

        /// <summary>Who installed it.</summary>
        public string NameOfInstaller { get; set; }

        /// <summary>The folders the update was installed in.</summary>
        public IList<string> InstallationFolders
        {
            get { return _installationFolders; }
        }

        /// <summary>Last error met by the update.</summary>
        public string ErrorMessage { get; set; }
    }
}
