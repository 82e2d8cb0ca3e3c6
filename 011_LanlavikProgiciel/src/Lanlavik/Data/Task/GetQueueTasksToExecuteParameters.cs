using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.Data.Task
{
    /// <summary>
    /// Demande des tâches de la file à exécuter par un lanceur de tâches (propriétaire).
    /// </summary>
    [DataContract]
    public class GetQueueTasksToExecuteParameters
    {
        /// <summary>Type des tâches asynchrones lancées.</summary>
        [DataMember]
        public AsynchronousTaskKind AsynchronousTaskKind { get; set; }

        /// <summary>Identifiant du lanceur de tâches.</summary>
        [DataMember]
        public Guid OwnerId { get; set; }

        /// <summary>Nom du lanceur de tâches.</summary>
        [DataMember]
        public string OwnerName { get; set; }

        /// <summary>Nombre de tâches que le lanceur peut exécuter en même temps.</summary>
        [DataMember]
        public int AuthorizeCount { get; set; }

        /// <summary>Intervalle de rafraîchissement du cache des domaines.</summary>
        [DataMember]
        public TimeSpan DomainsCacheRefreshInterval { get; set; }

        /// <summary>Domaines traités par le lanceur (tous si null).</summary>
        [DataMember]
        public IEnumerable<int> OwnerDomainIds { get; set; }

        /// <summary>Types de tâches traités par le lanceur (tous si null).</summary>
        [DataMember]
        public IEnumerable<Guid> TaskTypeIds { get; set; }

        /// <summary>Le lanceur ne traite que les tâches qui lui sont réservées.</summary>
        [DataMember]
        public bool IsExclusive { get; set; }
    }
}
