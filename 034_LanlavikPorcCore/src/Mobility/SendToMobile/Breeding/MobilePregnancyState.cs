using System;

namespace Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding
{
    /// <summary>
    /// Etat de gestation de la truie
    /// </summary>
    public class MobilePregnancyState
    {
        /// <summary>
        /// Identifiant de l'élevage
        /// </summary>
        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// Code<remarks> non nullable en table</remarks>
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
