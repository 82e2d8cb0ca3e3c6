using System;

namespace Lanlavik.Porc.Core.Health.Exports
{
    /// <summary>
    /// Définit les d'un sevrage adoptif
    /// </summary>
    public class ExportHealthAdoptiveWeaning
    {
        /// <summary>
        /// Id
        /// </summary>
        public Guid BreedingEventId { get; set; }

        /// <summary>
        /// Nb de porcelets adoptés
        /// </summary>
        public int Adopted { get; set; }

        /// <summary>
        /// Nb de porcelets retirés
        /// </summary>
        public int Removed { get; set; }
    }
}
