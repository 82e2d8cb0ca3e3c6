using Lanlavik.Data;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Results.GestationFlows
{
    /// <summary>
    /// Classe regroupant les sorties par semaine.
    /// </summary>
    [DataContract]
    public class UIGestationFlowExitWeekGraph
    {
        /// <summary>
        /// Numéro de la semaine.
        /// </summary>
        [DataMember]
        public int WeekOrder { get; set; }
        /// <summary>
        /// Nom du groupe.
        /// </summary>
        [DataMember]
        [Key]
        public string GroupName { get; set; }
        /// <summary>
        /// Nombre de truie dont la sortie est le plus tôt.
        /// </summary>
        [DataMember]
        public int? EarlyExitNumber { get; set; }
        /// <summary>
        /// Taux de sortie associé.
        /// </summary>
        [DataMember]
        public string EarlyExitRateName { get; set; }
        /// <summary>
        /// Nombre de truie dont la sortie est le moyen.
        /// </summary>
        [DataMember]
        public int? MiddleExitNumber { get; set; }
        /// <summary>
        /// Taux de sortie associé.
        /// </summary>
        [DataMember]
        public string MiddleExitRateName { get; set; }
        /// <summary>
        /// Nombre de truie dont la sortie est le plus grand.
        /// </summary>
        [DataMember]
        public int? LateExitNumber { get; set; }
        /// <summary>
        /// Taux de sortie associé.
        /// </summary>
        [DataMember]
        public string LateExitRateName { get; set; }
    }
}
