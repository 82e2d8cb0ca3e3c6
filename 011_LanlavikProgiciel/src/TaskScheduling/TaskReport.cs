using System;
using System.Runtime.Serialization;
using Lanlavik.Progiciel.TaskScheduling;


namespace Lanlavik.Progiciel.TaskScheduling
{
    /// <summary>
    /// Compte rendu d'exécution d'une tâche.
    /// </summary>
    [DataContract]
    public class TaskReport
    {
        /// <summary>
        /// Identifiant du domaine dans lequel la tâche a été lancée.
        /// </summary>
        [DataMember]
        public int DomainId { get; set; }

        /// <summary>
        /// Identifiant de la tâche à lancer.
        /// </summary>
        [DataMember]
        public Guid ScheduledTaskId { get; set; }

        /// <summary>
        /// Compte rendu
        /// Si la tâche a levé une exception, elle est sérialisée dans de TaskReport.
        /// </summary>
        [DataMember]
        public string Content { get; set; }
    }
}
