using System;
using Lanlavik.Net.Bits;

namespace Lanlavik.Zenrolin.Common
{
    /// <summary>
    /// Entity shown by <see cref="UpdateDownload.UpdateJobView"/>: a download job of the updates, its file and progress.
    /// </summary>
    public class UpdateJob
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public DateTime CreationDate { get; set; }
        public DateTime ModificationDate { get; set; }
        public DateTime CompletedDate { get; set; }
        public JobState State { get; set; }
        public string LocalFileName { get; set; }
        public string RemoteFileName { get; set; }
        public long TotalLength { get; set; }
        public long TransferredLength { get; set; }
        public int Priority { get; set; }
    }
}
