using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Health.Exports
{
    /// <summary>
    /// Informations subsidiaires nécessaires à l'élaboration des formats de sortie (pour le délégué de conversion)
    /// </summary>
    public class UIExportHealthFormatTaskResult
    {
        /// <summary>
        /// Identifiant du rapport
        /// </summary>
        public Guid TreatmentReportId { get; set; }

        /// <summary>
        /// Liste de données additionnelles supplémentaires
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet UIEntities")]
        public List<ExportHealthFormatData> Datas { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="UIExportHealthFormatTaskResult" /> class.
        /// </summary>
        public UIExportHealthFormatTaskResult()
        {
            // Starts empty so the conversion delegate can add data without a null check. The
            // report id stays Guid.Empty until assigned.
            Datas = new List<ExportHealthFormatData>();
        }
    }
}
