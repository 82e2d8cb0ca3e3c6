using System;
using System.Runtime.Serialization;

namespace Lanlavik.Data.Task
{
    /// <summary>
    /// Tâche de la file d'attente, telle qu'elle est remise au lanceur de tâches.
    /// </summary>
    [DataContract]
    public class QueueTask
    {
        /// <summary>Identifiant de la tâche dans la file.</summary>
        [DataMember]
        public Guid Id { get; set; }

        /// <summary>Priorité (la plus forte passe en premier, puis la plus ancienne).</summary>
        [DataMember]
        public short Priority { get; set; }

        /// <summary>Commande de lancement.</summary>
        [DataMember]
        public string LaunchingCommand { get; set; }

        /// <summary>Paramètres de lancement.</summary>
        [DataMember]
        public string LaunchingParameters { get; set; }

        /// <summary>Jeton d'authentification de la tâche (chiffré).</summary>
        [DataMember]
        public string Token { get; set; }

        /// <summary>Heure de mise en file.</summary>
        [DataMember]
        public DateTime QueueingTime { get; set; }
    }
}
