using System;
using System.Runtime.Serialization;
using Lanlavik.Progiciel.TaskScheduling;

namespace Lanlavik.Data.Task
{
    /// <summary>
    /// Tâche planifiée : période (MinDate à MaxDate), fréquence en mois ou jours de la semaine, prochaine exécution, destinataires des comptes rendus.
    /// </summary>
    [DataContract]
    public class ScheduledTaskSetting
    {
        /// <summary>Identifiant.</summary>
        [DataMember]
        public Guid Id { get; set; }

        /// <summary>Tâche planifiée.</summary>
        [DataMember]
        public Guid TaskId { get; set; }

        /// <summary>Domaine.</summary>
        [DataMember]
        public int DomainId { get; set; }

        /// <summary>Lanceur de tâches réservé.</summary>
        [DataMember]
        public Guid? OwnerId { get; set; }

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

        /// <summary>Date de début.</summary>
        [DataMember]
        public DateTime BeginDate { get; set; }

        /// <summary>Prochaine exécution.</summary>
        [DataMember]
        public DateTime? NextExecutionDate { get; set; }

        /// <summary>Planification désactivée.</summary>
        [DataMember]
        public bool IsDisabled { get; set; }

        /// <summary>Fréquence en mois.</summary>
        [DataMember]
        public short? MonthsFrequency { get; set; }

        /// <summary>Jours de la semaine d'exécution.</summary>
        [DataMember]
        public DaysOfWeek? DaysOfWeek { get; set; }

        /// <summary>Début de la période d'exécution dans l'année.</summary>
        [DataMember]
        public DateTime MinDate { get; set; }

        /// <summary>Fin de la période d'exécution dans l'année.</summary>
        [DataMember]
        public DateTime MaxDate { get; set; }

        /// <summary>Destinataires en cas de succès.</summary>
        [DataMember]
        public string EMailTo { get; set; }

        /// <summary>Destinataires en cas d'échec.</summary>
        [DataMember]
        public string EMailToWhenFailed { get; set; }

        /// <summary>Statut de la planification.</summary>
        [DataMember]
        public ScheduledTaskStatus ScheduledTaskStatus { get; set; }
    }
}
