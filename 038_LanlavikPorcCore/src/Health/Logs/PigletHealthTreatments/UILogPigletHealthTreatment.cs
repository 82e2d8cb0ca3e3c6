using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Health.Logs.PigletHealthTreatments
{
    /// <summary>
    /// BOM représentant le regroupement des informations concernant les lignes récupérées dans le log des traitements des porcelets
    /// </summary>
    public class UILogPigletHealthTreatment
    {
        /// <summary>
        /// Liste des lignes du log des traitements des porcelets (détails)
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<LogPigletHealthTreatment> Details { get; set; }

        /// <summary>
        /// Liste des lignes du log des traitements des porcelets (par groupe de porcelets)
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<LogPigletHealthTreatmentGroup> Groups { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="UILogPigletHealthTreatment" /> class.
        /// </summary>
        public UILogPigletHealthTreatment()
        {
            // Both lists start empty, so an empty log gives zero rows rather than a null
            // reference.
            Details = new List<LogPigletHealthTreatment>();
            Groups = new List<LogPigletHealthTreatmentGroup>();
        }
    }
}
