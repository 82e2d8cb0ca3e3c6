using System;

namespace Lanlavik.Porc.Core.Mobility
{
    /// <summary>
    /// MobileProductionUnitInfo
    /// </summary>
    public class MobileProductionUnitInfo
    {
        #region Properties
        /// <summary>
        ///  Numéro du domaine
        /// </summary>
        public Int32 DomainId { get; set; }
        
        /// <summary>
        /// Nom du domaine
        /// </summary>
        public String DomainName { get; set; }

        /// <summary>
        /// Nom de la ferme
        /// </summary>
        public String FarmName { get; set; }

        /// <summary>
        /// Identifiant de la ferme
        /// </summary>
        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// Nom de la ferme
        /// </summary>
        public String SiteName { get; set; }

        /// <summary>
        /// Numéro de site
        /// </summary>
        public String SiteNumber { get; set; }
        #endregion
    }
}
