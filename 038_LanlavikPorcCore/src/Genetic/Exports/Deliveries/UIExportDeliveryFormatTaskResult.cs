using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Genetic.Exports.Deliveries
{
    /// <summary>
    /// Informations subsidiaires nécessaires à l'élaboration des formats de sortie (pour le délégué de conversion)
    /// </summary>
    public class UIExportDeliveryFormatTaskResult
    {
        /// <summary>
        /// Identifiant du rapport
        /// </summary>
        public Guid TreatmentReportId { get; set; }

        /// <summary>
        /// Liste de données additionnelles supplémentaires
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet UIEntities")]
        public List<ExportDeliveryFormatData> Datas { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="UIExportDeliveryFormatTaskResult" /> class.
        /// </summary>
        public UIExportDeliveryFormatTaskResult()
        {
            // Datas starts empty so results can be appended directly. An unassigned
            // TreatmentReportId remains Guid.Empty.
            Datas = new List<ExportDeliveryFormatData>();
        }
    }
}
