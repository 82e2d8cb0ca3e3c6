using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Lanlavik.Data.Task
{
    /// <summary>
    /// Lanceur de tâches enregistré et les types de tâches qu'il traite.
    /// </summary>
    [DataContract]
    public class TaskOwner
    {
        /// <summary>Identifiant.</summary>
        [DataMember]
        public Guid Id { get; set; }

        /// <summary>Identifiant du lanceur.</summary>
        [DataMember]
        public Guid OwnerId { get; set; }

        /// <summary>Nom du lanceur.</summary>
        [DataMember]
        public string OwnerName { get; set; }

        /// <summary>Domaine traité (tous si null).</summary>
        [DataMember]
        public int? OwnerDomainId { get; set; }

        /// <summary>Le lanceur ne traite que les tâches qui lui sont réservées.</summary>
        [DataMember]
        public bool IsExclusive { get; set; }

        private Collection<Guid> _taskTypeIds = new Collection<Guid>();

        /// <summary>Types de tâches traités.</summary>
        [DataMember]
        public Collection<Guid> TaskTypeIds
        {
            get { return _taskTypeIds; }
            set { _taskTypeIds = value; }
        }
    }
}
