using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Health.Logs.BreederHealthTreatments
{
    /// <summary>
    /// Listes des informations à afficher dans la fenêtre détail des traitements chez les reproducteurs
    /// </summary>
    public class UILogBreederHealthTreatment
    {
        /// <summary>
        /// Liste des traitements chez les reproducteurs
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<LogBreederHealthTreatment> Details { get; set; }

        /// <summary>
        /// Liste des bilans des traitements chez les reproducteurs
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<LogBreederHealthTreatmentGroup> Groups { get; set; }

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="UILogBreederHealthTreatment" />.
        /// </summary>
        public UILogBreederHealthTreatment()
        {
            // Details and Groups start empty, so the detail window can bind both lists even when
            // the log query returns nothing.
            Details = new List<LogBreederHealthTreatment>();
            Groups = new List<LogBreederHealthTreatmentGroup>();
        }
    }
}
