using System;

namespace Lanlavik.Data.Backup
{
    /// <summary>
    /// Context of a backup generation or restore handed to the container providers: the request, the
    /// errors they record, and the events through which they read and update the process status.
    /// </summary>
    public class BackupProviderContext
    {
        /// <summary>Initializes the context of a generation.</summary>
        public BackupProviderContext(GenerateArgs generateArgs)
        {
            GenerateArgs = generateArgs;
            BR = new BusinessResult();
        }

        /// <summary>Initializes the context of a restore.</summary>
        public BackupProviderContext(RestoreArgs restoreArgs)
        {
            RestoreArgs = restoreArgs;
            BR = new BusinessResult();
        }

        /// <summary>Raised when a provider needs the process status.</summary>
        public event EventHandler<BackupProviderContextEventArgs> LoadProcess;

        /// <summary>Raised when a provider changed the process status.</summary>
        public event EventHandler<BackupProviderContextEventArgs> UpdateProcess;

        /// <summary>Request of the generation (none for a restore).</summary>
        public GenerateArgs GenerateArgs { get; private set; }

        /// <summary>Request of the restore (none for a generation).</summary>
        public RestoreArgs RestoreArgs { get; private set; }

        /// <summary>Errors recorded by the providers.</summary>
        public BusinessResult BR { get; private set; }

        /// <summary>Reads the status of the process (null when no status is kept).</summary>
        public Process.ProcessStatus OnLoadProcess(Guid idProcess)
        {
            var args = new BackupProviderContextEventArgs(idProcess, null, BR);
            LoadProcess?.Invoke(this, args);
            return args.ProcessStatus;
        }

        /// <summary>Records the status of the process changed by a provider; gives it as now recorded.</summary>
        public Process.ProcessStatus OnUpdateProcess(Process.ProcessStatus processStatus)
        {
            var args = new BackupProviderContextEventArgs(processStatus == null ? Guid.Empty : processStatus.IdProcess, processStatus, BR);
            UpdateProcess?.Invoke(this, args);
            return args.ProcessStatus;
        }
    }
}
