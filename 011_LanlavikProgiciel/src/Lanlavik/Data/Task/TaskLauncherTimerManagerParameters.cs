using System;
using System.Collections.Generic;

namespace Lanlavik.Data.Task
{
    /// <summary>
    /// Carries the settings a background task launcher needs to poll for tasks; nothing here checks
    /// the values, so a zero or negative Interval passes through unchanged.
    /// </summary>
    public class TaskLauncherTimerManagerParameters
    {
        public int DomainId { get; set; }

        public int Interval { get; set; }

        public TimeSpan DomainsCacheRefreshInterval { get; set; }

        public Guid OwnerId { get; set; }

        public int AuthorizeCount { get; set; }

        public AsynchronousTaskKind AsynchronousTaskKind { get; set; }

        public IEnumerable<Guid> TaskTypeIds { get; set; }

        public string OwnerName { get; set; }

        public IEnumerable<int> OwnerDomainIds { get; set; }

        /// <summary>
        /// définit si les tâches d'arrière-plan doivent être exlusives ou non.<br/>
        /// Si <see cref="IsExclusive"/> = true, les tâches seront lancées les unes après les autres.<br/>
        /// Si <see cref="IsExclusive"/> = false, différentes tâches peuvent être lancées simultanément.
        /// </summary>
        public bool? IsExclusive { get; set; }
    }
}
