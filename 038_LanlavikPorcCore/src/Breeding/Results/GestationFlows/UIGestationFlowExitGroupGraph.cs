using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Results.GestationFlows
{
    /// <summary>
    /// Classe qui représente les sorties de prévision d'un groupe.
    /// </summary>
    public class UIGestationFlowExitGroupGraph
    {

        /// <summary>
        /// Numéro d'ordre du groupe.
        /// </summary>
        public int DisplayIndex { get; set; }
        /// <summary>
        /// Identifiant du groupe.
        /// </summary>
        [Key]
        public int GroupId { get; set; }
        /// <summary>
        /// Nom du groupe.
        /// </summary>
        public string GroupName { get; set; }
        /// <summary>
        /// Nom du taux de sortie associé.
        /// </summary>
        public string ExitRateName { get; set; }
        /// <summary>
        /// Nombre de sortie.
        /// </summary>
        public int? ExitNumber { get; set; }
    }
}
