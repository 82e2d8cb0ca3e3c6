using System;
using System.Runtime.Serialization;

namespace Lanlavik.Data.Task
{
    /// <summary>
    /// Tâche déclarée : identifiant, groupe, type et domaine.
    /// </summary>
    [DataContract]
    public class TaskDescription
    {
        /// <summary>Identifiant de la tâche.</summary>
        [DataMember]
        public Guid Id { get; set; }

        /// <summary>Groupe de la tâche.</summary>
        [DataMember]
        public Guid? TaskGroupId { get; set; }

        /// <summary>Type de la tâche.</summary>
        [DataMember]
        public Guid TaskTypeId { get; set; }

        /// <summary>Domaine de la tâche (aucun si 0 ou moins).</summary>
        [DataMember]
        public int DomainId { get; set; }
    }
}
