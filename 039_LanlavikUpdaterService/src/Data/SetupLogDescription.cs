using System;
using System.Diagnostics;

namespace Lanlavik.UpdaterService.Data
{
    /// <summary>
    /// This class contains the xml information inforamtion about setup installation result.
    /// </summary>
    [DebuggerDisplay("{GetType().Name} : {Version.ToString()} ({TimeStamp}) >> Success : {IsSuccess}")]
    public class SetupLogDescription
    {
        /// <summary>
        /// Version of the setup installed.
        /// </summary>
        public Version Version { get; set; }

        /// <summary>
        /// Sucess of installation
        /// </summary>
        public bool IsSuccess { get; set; }

        /// <summary>
        /// Error message if the installation failed.
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Information identifying a automated setup installation
        /// </summary>
        public bool IsAutomatedInstall { get; set; }

        /// <summary>
        /// Timestamp of the setup execution
        /// </summary>
        public DateTime TimeStamp { get; set; }
    }
}
