using System;

namespace Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding
{
    /// <summary>
    /// Motif de départ d'un reproducteur
    /// </summary>
    public class MobileLeavingReason
    {
        /// <summary>
        /// Identifiant de l'élevage
        /// </summary>
        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// Identifiant<remarks> non nullable en table</remarks>
        /// </summary>
        public Int32 Id { get; set; }
        /// <summary>
        /// Libellé<remarks> non nullable en table</remarks>
        /// </summary>
        public String Name { get; set; }
        /// <summary>
        /// Langue<remarks> non nullable en table</remarks>
        /// </summary>
        public String Language { get; set; }
    }
}
