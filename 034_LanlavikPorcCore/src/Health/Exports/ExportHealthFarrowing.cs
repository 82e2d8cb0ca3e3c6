using System;

namespace Lanlavik.Porc.Core.Health.Exports
{
    /// <summary>
    /// Définit les d'une portée en cours IFIP
    /// </summary>
    public class ExportHealthFarrowing
    {
        /// <summary>
        /// Id
        /// </summary>
        public Guid BreedingEventId { get; set; }

        /// <summary>
        /// Id de la truie
        /// </summary>
        public Guid BreederId { get; set; }

        /// <summary>
        /// Id de l'Unité de production
        /// </summary>
        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// Numéro de portée de la truie
        /// </summary>
        public int Parity { get; set; }

        /// <summary>
        /// Nombre de porcelets vivants
        /// </summary>
        public int Liveborn { get; set; }

        /// <summary>
        /// Nb de porcelets adoptés
        /// </summary>
        public int Adopted { get; set; }

        /// <summary>
        /// Nb de porcelets retirés
        /// </summary>
        public int Removed { get; set; }

        /// <summary>
        /// Nombre de porcelets sevrés partiellement
        /// </summary>
        public int? PartialWeanedBy { get; set; }

        /// <summary>
        /// Date du sevrage partiel
        /// </summary>
        public DateTime? PartialWeaningDate { get; set; }
    }
}
