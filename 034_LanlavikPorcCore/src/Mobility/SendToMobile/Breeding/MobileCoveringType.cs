using System;

namespace Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding
{
    /// <summary>
    /// Type de saillies
    /// </summary>
    public class MobileCoveringType
    {
        /// <summary>
        /// Identifiant de l'élevage
        /// </summary>
        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// Identifiant<remarks> non nullable en table</remarks>
        /// </summary>
        public Guid Id { get; set; }
        /// <summary>
        /// Code<remarks> non nullable en table</remarks>
        /// </summary>
        public String Code { get; set; }
        /// <summary>
        /// Libellé<remarks> non nullable en table</remarks>
        /// </summary>
        public String Name { get; set; }
        /// <summary>
        /// IA issue du centre de production<remarks> non nullable en table</remarks>
        /// </summary>
        public Boolean ProductionUnitOrigin { get; set; }
        /// <summary>
        /// IA en provenance d'un centre d'insémination<remarks> non nullable en table</remarks>
        /// </summary>
        public Boolean AiCenterOrigin { get; set; }
        /// <summary>
        /// IA sur semence congelée<remarks> non nullable en table</remarks>
        /// </summary>
        public Boolean FrozenSemen { get; set; }
        /// <summary>
        /// Tri<remarks> non nullable en table</remarks>
        /// </summary>
        public Int32 Sort { get; set; }
        /// <summary>
        /// Visibilité<remarks> non nullable en table</remarks>
        /// </summary>
        public Boolean Visible { get; set; }
    }
}
