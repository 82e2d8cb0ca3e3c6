using System.Runtime.Serialization;

namespace Lanlavik.Deployment
{
    /// <summary>
    /// Contract form of when the updater looks for, downloads and applies updates (times in minutes of the day,
    /// delays and periodicity in seconds).
    /// </summary>
    [DataContract]
    public class UpdaterPlanningSettingsV1
    {
        /// <summary>Delay before the first look for updates.</summary>
        [DataMember]
        public int DelayBeforeFirstUpdates { get; set; }

        /// <summary>Time of day of the downloads.</summary>
        [DataMember]
        public int DownloadScheduledTime { get; set; }

        /// <summary>Whether downloads wait for their time of day.</summary>
        [DataMember]
        public bool MustDownloadAtScheduledTime { get; set; }

        /// <summary>Time of day of the parameter updates.</summary>
        [DataMember]
        public int ParamUpdateScheduledTime { get; set; }

        /// <summary>Whether parameter updates wait for their time of day.</summary>
        [DataMember]
        public bool ParamUpdateIsScheduled { get; set; }

        /// <summary>Time of day of the patches.</summary>
        [DataMember]
        public int PatchUpdateScheduledTime { get; set; }

        /// <summary>Whether patches wait for their time of day.</summary>
        [DataMember]
        public bool PatchUpdateIsScheduled { get; set; }

        /// <summary>Time between two looks for updates.</summary>
        [DataMember]
        public int UpdatePeriodicity { get; set; }
    }
}
