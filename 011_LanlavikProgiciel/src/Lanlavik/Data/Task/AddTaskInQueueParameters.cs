using System;
using System.Runtime.Serialization;

namespace Lanlavik.Data.Task
{
    /// <summary>
    /// Tâche à mettre dans la file : tâche, domaine, lanceur, commande et jeton.
    /// </summary>
    [DataContract]
    public class AddTaskInQueueParameters
    {
        /// <summary>Identifiant de la tâche.</summary>
        [DataMember]
        public Guid TaskId { get; set; }

        /// <summary>Identifiant du domaine.</summary>
        [DataMember]
        public int DomainId { get; set; }

        /// <summary>Identifiant du lanceur de tâches.</summary>
        [DataMember]
        public Guid OwnerId { get; set; }

        /// <summary>Informations sur le lanceur.</summary>
        [DataMember]
        public string OwnerInfos { get; set; }

        /// <summary>Commande de lancement.</summary>
        [DataMember]
        public string LaunchingCommand { get; set; }

        /// <summary>Paramètres de lancement.</summary>
        [DataMember]
        public string LaunchingParameters { get; set; }

        /// <summary>Jeton d'authentification de la tâche.</summary>
        [DataMember]
        public string Token { get; set; }

        /// <summary>Priorité.</summary>
        [DataMember]
        public TaskPriority Priority { get; set; }

        /// <summary>Tâche planifiée à l'origine de la mise en file.</summary>
        [DataMember]
        public Guid? ScheduledTaskSettingId { get; set; }

        /// <summary>Commentaire ajouté au compte rendu de traitement.</summary>
        [DataMember]
        public string TreatmentReportComment { get; set; }

        /// <summary>Code utilisateur du compte rendu de traitement.</summary>
        [DataMember]
        public string TreatmentReportUserCode { get; set; }
    }
}
