// Stand-in for the BITS job manager (Background Intelligent Transfer Service: a Windows service reached through its
// COM interfaces, wrapped by Lanlavik.Net.Bits). The jobs are created by the updater service, which is in no part and
// does not run here: the manager lists the jobs it holds (none), and a cancelled job is removed and notified of.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanlavik.Net.Bits
{
    /// <summary>Whose jobs are listed.</summary>
    public enum JobOwner
    {
        CurrentUser,
        AllUsers,
    }

    /// <summary>State of a job (BG_JOB_STATE's values).</summary>
    public enum JobState
    {
        Queued = 0,
        Connecting = 1,
        Transferring = 2,
        Suspended = 3,
        Error = 4,
        TransientError = 5,
        Transferred = 6,
        Acknowledged = 7,
        Cancelled = 8,
    }

    /// <summary>Times of a job.</summary>
    public class BitsJobTimes
    {
        public DateTime CreationTime { get; internal set; }
        public DateTime ModificationTime { get; internal set; }
        public DateTime TransferCompletionTime { get; internal set; }
    }

    /// <summary>Bytes of a file: its size (0 until known) and what came.</summary>
    public class BitsFileProgress
    {
        public long BytesTotal { get; internal set; }
        public long BytesTransferred { get; internal set; }
    }

    /// <summary>A file of a job: where it comes from and where it goes.</summary>
    public class BitsFile
    {
        internal BitsFile(string remoteName, string localName)
        {
            RemoteName = remoteName;
            LocalName = localName;
            Progress = new BitsFileProgress();
        }

        public string LocalName { get; private set; }
        public string RemoteName { get; private set; }
        public BitsFileProgress Progress { get; private set; }
    }

    /// <summary>A job and what befell it.</summary>
    public class NotificationEventArgs : EventArgs
    {
        public NotificationEventArgs(BitsJob job)
        {
            Job = job;
        }

        public BitsJob Job { get; private set; }
    }

    /// <summary>A job in error, and its error.</summary>
    public class ErrorNotificationEventArgs : NotificationEventArgs
    {
        public ErrorNotificationEventArgs(BitsJob job, Exception error)
            : base(job)
        {
            Error = error;
        }

        public Exception Error { get; private set; }
    }

    /// <summary>
    /// The jobs: listed, and notified of (when <see cref="BitsJob.NotificationSupportEnabled"/>).
    /// </summary>
    public class BitsManager
    {
        private static readonly Dictionary<Guid, BitsJob> _jobs = new Dictionary<Guid, BitsJob>();

        public event EventHandler<NotificationEventArgs> OnJobModified;
        public event EventHandler<NotificationEventArgs> OnJobTransferred;
        public event EventHandler<NotificationEventArgs> OnJobRemoved;
        public event EventHandler<ErrorNotificationEventArgs> OnJobError;

        /// <summary>The jobs, by id.</summary>
        public IDictionary<Guid, BitsJob> Jobs
        {
            get
            {
                lock (_jobs)
                {
                    return new Dictionary<Guid, BitsJob>(_jobs);
                }
            }
        }

        /// <summary>The jobs of the owner given (those of this process: its user's).</summary>
        public IDictionary<Guid, BitsJob> EnumJobs(JobOwner owner)
        {
            return Jobs;
        }

        internal void Remove(BitsJob job)
        {
            lock (_jobs)
            {
                _jobs.Remove(job.JobId);
            }
            Notify(OnJobRemoved, new NotificationEventArgs(job));
        }

        internal void Modified(BitsJob job)
        {
            Notify(OnJobModified, new NotificationEventArgs(job));
        }

        private void Notify<TArgs>(EventHandler<TArgs> handler, TArgs args) where TArgs : EventArgs
        {
            if (BitsJob.NotificationSupportEnabled && handler != null)
            {
                handler(this, args);
            }
        }
    }

    /// <summary>
    /// A download job of the BITS service.
    /// </summary>
    public class BitsJob
    {
        private readonly BitsManager _manager;
        private readonly List<BitsFile> _files = new List<BitsFile>();

        internal BitsJob(BitsManager manager, string displayName)
        {
            _manager = manager;
            JobId = Guid.NewGuid();
            DisplayName = displayName;
            State = JobState.Queued;
            JobTimes = new BitsJobTimes { CreationTime = DateTime.Now, ModificationTime = DateTime.Now };
        }

        /// <summary>Whether the managers raise their notifications.</summary>
        public static bool NotificationSupportEnabled { get; set; }

        public Guid JobId { get; private set; }
        public string DisplayName { get; private set; }
        public string Description { get; set; }
        public JobState State { get; private set; }
        public BitsJobTimes JobTimes { get; private set; }

        /// <summary>The files of the job.</summary>
        public IList<BitsFile> Files
        {
            get { return _files; }
        }

        /// <summary>The files of the job, as listed now.</summary>
        public IList<BitsFile> EnumFiles()
        {
            return _files.ToList();
        }

        /// <summary>Cancels the job: it is removed.</summary>
        public void Cancel()
        {
            State = JobState.Cancelled;
            Touch();
            _manager.Remove(this);
        }

        private void Touch()
        {
            JobTimes.ModificationTime = DateTime.Now;
            _manager.Modified(this);
        }
    }
}
