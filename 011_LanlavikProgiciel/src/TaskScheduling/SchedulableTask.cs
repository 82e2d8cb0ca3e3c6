using System;
using System.Runtime.Serialization;
using Lanlavik.Progiciel.TaskScheduling;


namespace Lanlavik.Progiciel.TaskScheduling
{
    /// <summary>
    /// Descripteur de tâche programmable.
    /// </summary>
    [DataContract]
    public class SchedulableTask
    {
        /// <summary>
        /// Nom de l'application.
        /// </summary>
        [DataMember]
        public string ApplicationName { get; set; }

        /// <summary>
        /// Version de la base.
        /// </summary>
        [DataMember]
        public string Version { get; set; }

        /// <summary>
        /// Identifiant de la tâche.
        /// </summary>
        [DataMember]
        public Guid TaskId { get; set; }

        /// <summary>
        /// Libellé du type de tâche.
        /// </summary>
        [DataMember]
        public string TaskTypeLabel { get; set; }

        /// <summary>
        /// Culture dans laquelle le traitement doit s'exécuter.
        /// </summary>
        [DataMember]
        public string Culture { get; set; }

        /// <summary>
        /// Indicateur permettant de savoir si la tâche peut être lancée sur des bases de version inférieure.
        /// </summary>
        [DataMember]
        public bool CanBeUsedOnBasesOfLowerVersion { get; set; }

        /// <summary>
        /// Indicateur permettant de savoir si la tâche peut être lancée sur des bases de même version.
        /// </summary>
        [DataMember]
        public bool CanBeUsedOnBasesOfSameVersion { get; set; }
    }
}
