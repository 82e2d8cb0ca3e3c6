// Stand-in for the BITS job manager (Background Intelligent Transfer Service: a Windows service reached through its
// COM interfaces, wrapped by Lanlavik.Net.Bits): the jobs are kept by this process, and a resumed job downloads its
// files in turn through WebClient, its progress, state and times kept as BITS keeps them.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;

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
    /// The jobs: created, listed, and notified of (when <see cref="BitsJob.NotificationSupportEnabled"/>).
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

        /// <summary>Creates a job (queued, with no file yet).</summary>
        public BitsJob CreateJob(string displayName)
        {
            var job = new BitsJob(this, displayName);
            lock (_jobs)
            {
                _jobs.Add(job.JobId, job);
            }
            return job;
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

        internal void Transferred(BitsJob job)
        {
            Notify(OnJobTransferred, new NotificationEventArgs(job));
        }

        internal void Failed(BitsJob job, Exception error)
        {
            Notify(OnJobError, new ErrorNotificationEventArgs(job, error));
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
    /// A download job: its files come one after the other once it is resumed.
    /// </summary>
    public class BitsJob
    {
        private readonly BitsManager _manager;
        private readonly List<BitsFile> _files = new List<BitsFile>();
        private WebClient _client;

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

        /// <summary>Adds a file to download (remote URL) to a local path.</summary>
        public void AddFile(string remoteName, string localName)
        {
            _files.Add(new BitsFile(remoteName, localName));
            Touch();
        }

        /// <summary>Starts (or starts again) the download of the files not yet come.</summary>
        public void Resume()
        {
            if (State == JobState.Cancelled || State == JobState.Transferred || _client != null)
            {
                return;
            }
            State = JobState.Connecting;
            _client = new WebClient();
            _client.DownloadProgressChanged += Client_DownloadProgressChanged;
            _client.DownloadFileCompleted += Client_DownloadFileCompleted;
            Touch();
            DownloadNext();
        }

        /// <summary>Stops the download; it goes on from the current file at the next resume.</summary>
        public void Suspend()
        {
            StopClient();
            State = JobState.Suspended;
            Touch();
        }

        /// <summary>Cancels the job: the download stops and the job is removed.</summary>
        public void Cancel()
        {
            StopClient();
            State = JobState.Cancelled;
            Touch();
            _manager.Remove(this);
        }

        private void DownloadNext()
        {
            BitsFile file = _files.FirstOrDefault(f => f.Progress.BytesTotal == 0 || f.Progress.BytesTransferred < f.Progress.BytesTotal);
            if (file == null)
            {
                StopClient();
                State = JobState.Transferred;
                JobTimes.TransferCompletionTime = DateTime.Now;
                Touch();
                _manager.Transferred(this);
                return;
            }
            _client.DownloadFileAsync(new Uri(file.RemoteName), file.LocalName, file);
        }

        private void Client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            var file = (BitsFile)e.UserState;
            file.Progress.BytesTotal = e.TotalBytesToReceive;
            file.Progress.BytesTransferred = e.BytesReceived;
            State = JobState.Transferring;
            Touch();
        }

        private void Client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (e.Cancelled || sender != _client)
            {
                return;
            }
            var file = (BitsFile)e.UserState;
            if (e.Error != null)
            {
                StopClient();
                State = JobState.Error;
                Touch();
                _manager.Failed(this, e.Error);
                return;
            }
            file.Progress.BytesTotal = Math.Max(file.Progress.BytesTotal, file.Progress.BytesTransferred);
            if (file.Progress.BytesTotal <= 0)
            {
                file.Progress.BytesTotal = file.Progress.BytesTransferred = new System.IO.FileInfo(file.LocalName).Length;
            }
            file.Progress.BytesTransferred = file.Progress.BytesTotal;
            DownloadNext();
        }

        private void StopClient()
        {
            if (_client != null)
            {
                WebClient client = _client;
                _client = null;
                client.CancelAsync();
                client.Dispose();
            }
        }

        private void Touch()
        {
            JobTimes.ModificationTime = DateTime.Now;
            _manager.Modified(this);
        }
    }
}
