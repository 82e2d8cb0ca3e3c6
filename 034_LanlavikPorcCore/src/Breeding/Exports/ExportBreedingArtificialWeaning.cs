using System;

namespace Lanlavik.Porc.Core.Breeding.Exports
{
    /// <summary>
    /// Évènement d'adoption temporaire
    /// </summary>
    public class ExportBreedingArtificialWeaning
    {
        /// <summary>
        /// Identifiant de l'évènement
        /// </summary>
        public Guid Id { get; set; }
        /// <summary>
        /// Identifiant du local de sevrage artificiel
        /// </summary>
        public Guid NursingRobotId { get; set; }

        /// <summary>
        /// Date d'adoption
        /// </summary>
        public DateTime? AdoptionDate { get; set; }

        /// <summary>
        /// Date de sevrage
        /// </summary>
        public DateTime WeaningDate { get; set; }

        /// <summary>
        /// Identifiant de la bande d'origine
        /// </summary>
        public Guid? BatchId { get; set; }

        /// <summary>
        /// Nombre de porcelet d'adoptés
        /// </summary>
        public int AdoptedNumber { get; set; }

        /// <summary>
        /// Nombre de porcelet retirés
        /// </summary>
        public int RemovedNumber { get; set; }

        /// <summary>
        /// Nombre de porcelet mortés
        /// </summary>
        public int DeadNumber { get; set; }

        /// <summary>
        /// Nombre de porcelet sevrés
        /// </summary>
        public int WeanedByNumber { get; set; }

        /// <summary>
        /// Âge moyen au sevrage
        /// </summary>
        public int WeanedAverageAge { get; set; }

        /// <summary>
        /// Poids total des porcelets sevrés
        /// </summary>
        public decimal? WeanedTotalWeight { get; set; }
    }
}
