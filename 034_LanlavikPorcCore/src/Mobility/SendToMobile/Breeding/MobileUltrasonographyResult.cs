using System;

namespace Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding
{
    /// <summary>
    /// Resultat des diag de gestation
    /// </summary>
    public class MobileUltrasonographyResult
    {
        /// <summary>
        /// Identifiant de l'élevage
        /// </summary>
        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// Identifiant<remarks> non nullable en table</remarks>
        /// </summary>
        public String Id { get; set; }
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
