using System;
using System.Runtime.Serialization;
using Lanlavik.Progiciel.TaskScheduling;


namespace Lanlavik.Progiciel.TaskScheduling
{
    /// <summary>
    /// Tâche programmée.
    /// </summary>
    [DataContract]
    public class ScheduledTask
    {
        /// <summary>
        /// Identifiant.
        /// </summary>
        [DataMember]
        public Guid Id { get; set; }

        /// <summary>
        /// Identifiant de la tâche à lancer.
        /// </summary>
        [DataMember]
        public Guid TaskId { get; set; }

        /// <summary>
        /// Identifiant du domaine dans lequel le traitement doit être lancé.
        /// </summary>
        [DataMember]
        public int DomainId { get; set; }

        /// <summary>
        /// Date à laquelle la tâche doit être lancée.
        /// </summary>
        [DataMember]
        public DateTime BeginDate { get; set; }

        /// <summary>
        /// Mail de l'utilisateur qui a demandé le lancement du traitement.
        /// </summary>
        [DataMember]
        public string EMailTo { get; set; }

        /// <summary>
        /// Mail de l'utilisateur qui avertir en cas d'échec.
        /// </summary>
        [DataMember]
        public string EMailToWhenFailed { get; set; }

        /// <summary>
        /// Staut de la tâche.
        /// </summary>
        [DataMember]
        public ScheduledTaskStatus ScheduledTaskStatus { get; set; }
    }
}
