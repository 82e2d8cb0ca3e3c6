using System;
using Lanlavik.Data.Process;

namespace Lanlavik.Data.Backup
{
    /// <summary>
    /// Data of the process events of <see cref="BackupProviderContext"/>.
    /// </summary>
    public class BackupProviderContextEventArgs : EventArgs
    {
        /// <summary>Initializes the data.</summary>
        public BackupProviderContextEventArgs(Guid idProcess, ProcessStatus processStatus, BusinessResult br)
        {
            IdProcess = idProcess;
            ProcessStatus = processStatus;
            BR = br;
        }

        /// <summary>Identifier of the process.</summary>
        public Guid IdProcess { get; private set; }

        /// <summary>Status of the process (set by the handler when read).</summary>
        public ProcessStatus ProcessStatus { get; set; }

        /// <summary>Where errors go.</summary>
        public BusinessResult BR { get; private set; }
    }
}
