/*
 * Wraps BITS native structures and a job's proxy settings in managed classes. FileProgress,
 * FileRange, JobReplyProgress and JobTimes each keep a struct passed in by internal code and
 * expose its fields read-only. FileRange can also be built from an offset and a length, and it
 * hands its struct back for native calls. ProxySettings reads the job's three proxy values once
 * when it is built and lets callers edit a local copy. It writes all three back to the job only
 * when Update is called.
 */
using System;
using Lanlavik.Net.Bits;
using System.Security;
using System.Security.Permissions;
using System.Security.Principal;

namespace Lanlavik.Net.Bits
{
    public class FileProgress
    {
        /// <summary>
        /// The constructor replaces this value, so the initializer only supplies a default struct
        /// that is never read.
        /// </summary>
        private BG_FILE_PROGRESS fileProgress = new BG_FILE_PROGRESS();
        internal FileProgress(BG_FILE_PROGRESS fileProgress)
        {
            this.fileProgress = fileProgress;
        }        

        public UInt64 BytesTotal
        {
            get 
            {
                // A total equal to UInt64.MaxValue is reported as 0, so callers never see the
                // all-ones value; BytesTransferred gets no such mapping.
                if (fileProgress.BytesTotal == UInt64.MaxValue)
                    return 0;
                return fileProgress.BytesTotal;
            }
        }
        public UInt64 BytesTransferred
        {
            get { return fileProgress.BytesTransferred; }           
        }
        public bool Completed
        {
            get { return Convert.ToBoolean(fileProgress.Completed); }           
        }
    }
    public class FileRange
    {
        private BG_FILE_RANGE fileRange = new BG_FILE_RANGE();
        internal FileRange(BG_FILE_RANGE fileRange)
        {
            this.fileRange = fileRange;
        }
        public FileRange(UInt64 initialOffset, UInt64 length)
        {
            fileRange.InitialOffset = initialOffset;
            fileRange.Length = length;
        }
        public UInt64 InitialOffset
        {
            get {
                return fileRange.InitialOffset;
            }
        }
        public UInt64 Length
        {
            get {
                return fileRange.Length;
            }
        }
        /// <summary>
        /// Returns the wrapped struct so internal code can pass a range built by the public
        /// constructor on to native calls.
        /// </summary>
        internal BG_FILE_RANGE _BG_FILE_RANGE
        {
            get { return fileRange; }
        }
    }
    public class JobReplyProgress
    {
        private BG_JOB_REPLY_PROGRESS jobReplyProgress;
        internal JobReplyProgress(BG_JOB_REPLY_PROGRESS jobReplyProgress)
        {
            this.jobReplyProgress = jobReplyProgress;
        }
        public UInt64 BytesTotal
        {
            get
            {
                // Same mapping as FileProgress.BytesTotal: UInt64.MaxValue is returned as 0.
                if (jobReplyProgress.BytesTotal == UInt64.MaxValue)
                    return 0;
                return jobReplyProgress.BytesTotal;
            }
        }
        public UInt64 BytesTransferred
        {
            get
            {
                return jobReplyProgress.BytesTransferred;
            }
        }
    }
    public class JobTimes
    {
        private BG_JOB_TIMES jobTimes;
        internal JobTimes(BG_JOB_TIMES jobTimes)
        {
            this.jobTimes = jobTimes;
        }
        public DateTime CreationTime
        {
            // Each time is converted through Utils.FileTime2DateTime on every read; nothing is
            // cached.
            get { return Utils.FileTime2DateTime(jobTimes.CreationTime); }
        }
        public DateTime ModificationTime
        {
            get { return Utils.FileTime2DateTime(jobTimes.ModificationTime); }
        }
        public DateTime TransferCompletionTime
        {
            get { return Utils.FileTime2DateTime(jobTimes.TransferCompletionTime); }
        }
    }
    public class ProxySettings
    {
        private BG_JOB_PROXY_USAGE proxyUsage;        
        private string proxyList;
        private string proxyBypassList;
        private IBackgroundCopyJob job;

        internal ProxySettings(IBackgroundCopyJob job)
        {
            this.job = job;
            // The values are read once here. The getters and setters then work only on these
            // copies, so later changes made to the job elsewhere are not reflected.
            job.GetProxySettings(out this.proxyUsage, out this.proxyList, out this.proxyBypassList);    
        }
 
        public ProxyUsage ProxyUsage
        {
            // Casts between the public and native enums by underlying value, so the two enums must
            // keep members with matching values.
            get { return (ProxyUsage)this.proxyUsage; }
            set { this.proxyUsage = (BG_JOB_PROXY_USAGE)value; }
        }
        public string ProxyList
        {
            get { return this.proxyList; }
            set { this.proxyList = value; }
        }
        public string ProxyBypassList
        {
            get { return this.proxyBypassList; }
            set { this.proxyBypassList = value; }
        }

        // Appelé pour changer effectivement les proxysettigs après avoir modifié les propriétés de la classe
        // le changement est effectif en appelant la méthode update de la classe.
        public void Update ()
        {
            // Sends all three values in one call, so changing one property also re-sends the other
            // two as they are held here. Without this call the setters have no effect on the job.
            this.job.SetProxySettings(this.proxyUsage, this.proxyList, this.proxyBypassList);    
        }
    }      
}
