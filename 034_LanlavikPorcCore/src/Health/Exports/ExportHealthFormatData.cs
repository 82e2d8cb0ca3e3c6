using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Health.Exports
{
    /// <summary>
    /// Définit les paramètres pour charger des données d'export Streaming
    /// </summary>
    public class ExportHealthFormatData
    {
        #region Filtre

        /// <summary>
        /// Liste des unités de production
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Guid> ProductionUnitIds { get; set; }

        /// <summary>
        /// Date minimum de la date de traitement
        /// </summary>
        public DateTime? StartTreatmentDate { get; set; }

        /// <summary>
        /// Date maximum de la date de traitement
        /// </summary>
        public DateTime? EndTreatmentDate { get; set; }

        /// <summary>
        /// Chemin du fichier contenant les données
        /// </summary>
        public string FormatData { get; set; }

        #endregion
    }
}
