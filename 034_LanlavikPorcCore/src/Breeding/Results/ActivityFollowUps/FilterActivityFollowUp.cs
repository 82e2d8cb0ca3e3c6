using System;
using System.Runtime.Serialization;

using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Modules;

namespace Lanlavik.Porc.Core.Breeding.Results.ActivityFollowUps
{
    /// <summary>
    /// Représente le filtre de récupération du suivi d'activité.
    /// </summary>
    [DataContract]
    public class FilterActivityFollowUp : IProductionUnit
    {
        /// <summary>
        /// Identifiant de l'unité de production
        /// </summary>
        [DataMember]

        public Guid ProductionUnitId
        {
            // Public getter and setter implement IProductionUnit implicitly, so renaming, retyping
            // or narrowing this property breaks the interface.
            get;
            // The DataMember carries no Name, so the property name is the serialized key; renaming
            // it also breaks clients of the data contract.
            set;
        }

        /// <summary>
        /// Date de la dernière activité.
        /// </summary>
        [DataMember]
        public DateTime? LastActivityDate { get; set; }

        /// <summary>
        /// Nombre de périodes.
        /// </summary>
        [DataMember]
        public int? PeriodNumber { get; set; }

        /// <summary>
        /// Durée des périodes.
        /// </summary>
        [DataMember]
        public ActivityFollowUpPeriodDuration PeriodDuration { get; set; }

        /// <summary>
        /// Nombre de jours.
        /// </summary>
        [DataMember]
        public int? DaysNumber { get; set; }
        
    }
}
