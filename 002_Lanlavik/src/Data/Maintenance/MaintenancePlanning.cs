using System;
using System.Runtime.Serialization;

namespace Lanlavik.Data.Maintenance
{
    /// <summary>
    /// Maintenance planifiée de l'application (table IW.MaintenancePlanning) : période prévue, état et type.
    /// </summary>
    [DataContract]
    public class MaintenancePlanning
    {
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public DateTime PlannedBegin { get; set; }

        [DataMember]
        public DateTime PlannedEnd { get; set; }

        /// <summary>Durée prévue, en minutes.</summary>
        [DataMember]
        public int PlannedDuration { get; set; }

        [DataMember]
        public MaintenanceState State { get; set; }

        [DataMember]
        public MaintenanceType Type { get; set; }

        /// <summary>
        /// Clé de ressource du message d'alerte montré aux utilisateurs pendant la maintenance (fin en {2} {3}) : celle de
        /// son type (la table ne garde pas de message), sauf clé donnée.
        /// </summary>
        [DataMember]
        public string AlertMessageId
        {
            get { return _alertMessageId ?? "Maintenance.Alert." + Type; }
            set { _alertMessageId = value; }
        }

        private string _alertMessageId;
    }
}
