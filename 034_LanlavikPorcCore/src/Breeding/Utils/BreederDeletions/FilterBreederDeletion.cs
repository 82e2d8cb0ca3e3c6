using System;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Utils.BreederDeletions
{
    /// <summary>
    /// Entité utilisée pour le filtre de l'écran de purges de livret
    /// </summary>
    [DataContract]
    public class FilterBreederDeletion
    {
        /// <summary>
        /// Flag indiquant si le filtre porte sur les truies
        /// </summary>
        [DataMember]
        public bool IsSow { get; set; }

        /// <summary>
        /// Flag indiquant si le filtre porte sur les verrats
        /// </summary>
        [DataMember]
        public bool IsBoar { get; set; }

        /// <summary>
        /// Identifiant de l'unité de procution
        /// </summary>
        [DataMember]
        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// Etat de sortie de la bête
        /// </summary>
        [DataMember]
        public OutputState OutputState { get; set; }

        /// <summary>
        /// Sorti depuis X années
        /// </summary>
        [DataMember]
        public int OutputSince { get; set; }

        /// <summary>
        /// Statut de la bête dans l'élevage
        /// </summary>
        [DataMember]
        public Utilization Utilization { get; set; }
    }
}
