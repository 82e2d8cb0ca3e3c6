using System;

namespace Lanlavik.Progiciel.Data.Licence.CheckVolumes
{
    /// <summary>
    /// DTO pour la date et les volumétries utilisés
    /// </summary>
    public class UsedVolumesData
    {
        /// <summary>
        /// Readonly and never null; readers and writers fill this collection in place.
        /// </summary>
        private readonly UsedVolumeCollection _usedVolumeCollection = new UsedVolumeCollection();

        internal UsedVolumeCollection UsedVolumes { get { return _usedVolumeCollection; } }

        public DateTime LastCheck { get; set; }

        /// <summary>
        /// Null when a stored record holds no exhausted flag.
        /// </summary>
        public bool? ExhaustedVolumes { get; set; }
    }
}
