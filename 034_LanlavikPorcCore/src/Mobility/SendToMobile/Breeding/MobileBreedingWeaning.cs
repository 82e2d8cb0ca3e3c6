using System;

namespace Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding
{
    /// <summary>
    /// Sevrage des truies en production
    /// </summary>
    public class MobileBreedingWeaning
    {
        /// <summary>
        /// Identifiant de l'élevage
        /// </summary>
        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// Identifiant du cycle de production<remarks> non nullable en table</remarks>
        /// </summary>
        public Guid BreedingEventId { get; set; }
        /// <summary>
        /// Sevré par<remarks> non nullable en table</remarks>
        /// </summary>
        public Int32 WeanedBy { get; set; }
        /// <summary>
        /// Poids total sevré<remarks> nullable en table</remarks>
        /// </summary>
        public decimal? WeanedTotalWeight { get; set; }
        /// <summary>
        /// Localisation des porcelets<remarks> nullable en table</remarks>
        /// </summary>
        public Guid? PigletsLocalizationId { get; set; }
    }
}
