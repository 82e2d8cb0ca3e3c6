using System.Collections.Generic;

namespace Lanlavik.Data.Deployment
{
    /// <summary>
    /// The update settings of the application as the deployment settings form edits them (read from and written back
    /// to the updater service's settings); the times are in minutes after midnight.
    /// </summary>
    public class DeploymentSettingsV2
    {
        private readonly List<string> _notificationMails = new List<string>();

        /// <summary>
        /// Whether recommended updates are downloaded without asking.
        /// </summary>
        public bool CanAutomaticallyDownloadRecommendedUpdates { get; set; }

        /// <summary>
        /// Whether downloads wait for <see cref="DownloadScheduledTime"/>.
        /// </summary>
        public bool MustDownloadAtScheduledTime { get; set; }

        /// <summary>
        /// Time of the scheduled downloads.
        /// </summary>
        public decimal DownloadScheduledTime { get; set; }

        /// <summary>
        /// Whether patches are installed at <see cref="PatchUpdateScheduledTime"/>.
        /// </summary>
        public bool PatchUpdateIsScheduled { get; set; }

        /// <summary>
        /// Time of the scheduled patch installations.
        /// </summary>
        public decimal PatchUpdateScheduledTime { get; set; }

        /// <summary>
        /// Whether parameter updates are installed at <see cref="ParamUpdateScheduledTime"/>.
        /// </summary>
        public bool ParamUpdateIsScheduled { get; set; }

        /// <summary>
        /// Time of the scheduled parameter updates.
        /// </summary>
        public decimal ParamUpdateScheduledTime { get; set; }

        /// <summary>
        /// Addresses notified of the updates.
        /// </summary>
        public List<string> NotificationMails
        {
            get { return _notificationMails; }
        }
    }
}
