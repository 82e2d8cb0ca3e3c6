using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Health.Exports
{
    /// <summary>
    /// Définit les paramètres pour charger des données d'export
    /// </summary>
    public class ExportHealthLoadParameter
    {
        /// <summary>
        /// Liste des unités de production
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Guid> ProductionUnits { get; set; }

        /// <summary>
        /// Date minimum de la date de traitement
        /// </summary>
        public DateTime? StartTreatmentDate { get; set; }

        /// <summary>
        /// Date maximum de la date de traitement
        /// </summary>
        public DateTime? EndTreatmentDate { get; set; }

        /// <summary>
        /// Constructeur
        /// </summary>
        public ExportHealthLoadParameter()
        {
            // ProductionUnits starts empty so that units can be added without a null check.
            // Whether an empty list means all units or none depends on the loader.
            ProductionUnits = new List<Guid>();
        }
    }
}
