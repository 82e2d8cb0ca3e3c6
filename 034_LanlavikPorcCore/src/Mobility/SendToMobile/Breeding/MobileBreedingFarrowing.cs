using System;

namespace Lanlavik.Porc.Core.Mobility.SendToMobile.Breeding
{
    /// <summary>
    /// Mise bas des truies en production
    /// </summary>
    public class MobileBreedingFarrowing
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
        /// Nombre de porcelets nés vifs<remarks> non nullable en table</remarks>
        /// </summary>
        public Int32 Liveborn { get; set; }
        /// <summary>
        /// Nombre de porcelets morts-nés<remarks> non nullable en table</remarks>
        /// </summary>
        public Int32 Stillborn { get; set; }
        /// <summary>
        /// Nombre de porcelets momifiés<remarks> nullable en table</remarks>
        /// </summary>
        public Int32? Mummified { get; set; }
        /// <summary>
        /// Nombre de porcelets adoptés<remarks> non nullable en table</remarks>
        /// </summary>
        public Int32 Adopted { get; set; }
        /// <summary>
        /// Nombre de porcelets retirés<remarks> non nullable en table</remarks>
        /// </summary>
        public Int32 Removed { get; set; }
        /// <summary>
        /// Nombre de porcelets conservés<remarks> nullable en table</remarks>
        /// </summary>
        public Int32? Kept { get; set; }
        /// <summary>
        /// Nombre de porcelets morts avant sevrage<remarks> non nullable en table</remarks>
        /// </summary>
        public Int32 Dead { get; set; }
        /// <summary>
        /// Identifiant de lot enfant<remarks> nullable en table</remarks>
        /// </summary>
        public Guid? ChildBreedId { get; set; }

        
    }
}
