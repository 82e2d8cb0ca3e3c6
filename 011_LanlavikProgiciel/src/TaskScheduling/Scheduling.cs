using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Lanlavik.Progiciel.TaskScheduling;


namespace Lanlavik.Progiciel.TaskScheduling
{
    /// <summary>
    /// Dessription générale d'une tâche, qu'elle soit planifiée ou exécutée par l'utilisateur.
    /// </summary>
    [DataContract]
    public class Scheduling
    {
        /// <summary>
        /// Identifiant de la tâche.
        /// </summary>
        [DataMember]
        public Guid TaskId { get; set; }

        /// <summary>
        /// Identifiant du domaine dans lequel le traitement doit être lancé.
        /// </summary>
        [DataMember]
        public int DomainId { get; set; }

        /// <summary>
        /// Identifiant de l'utilisateur pour lequel la task doit s'exécuter.
        /// Utilisé pour lancer certaines tâches en tant que sécurité.
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Login")]
        public string UserLogin { get; set; }

        /// <summary>
        /// Mot de passe de l'utilisateur.
        /// </summary>
        [DataMember]
        public string UserPassword { get; set; }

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
    }
}
