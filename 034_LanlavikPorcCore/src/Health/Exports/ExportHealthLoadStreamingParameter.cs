using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.ServiceModel;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.Porc.Core.Health.Exports
{
    /// <summary>
    /// Définit les paramètres pour charger un flux de données Streaming
    /// </summary>
    [MessageContract(IsWrapped = false)]
    public class ExportHealthLoadStreamingParameter : ParametersBase
    {
        #region Filtre

        /// <summary>
        /// Id du lot
        /// </summary>
        [MessageHeader(Name = "FarmGroupId")]
        public Guid? FarmGroupId { get; set; }

        /// <summary>
        /// Id de la ferme
        /// </summary>
        [MessageHeader(Name = "FarmId")]
        public Guid? FarmId { get; set; }

        /// <summary>
        /// Liste des unités de production
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        [MessageHeader(Name = "ProductionUnitIds")]
        public List<Guid> ProductionUnitIds { get; set; }

        /// <summary>
        /// Date minimum de la date de traitement
        /// </summary>
        [MessageHeader(Name = "StartTreatmentDate")]
        public DateTime? StartTreatmentDate { get; set; }

        /// <summary>
        /// Date maximum de la date de traitement
        /// </summary>
        [MessageHeader(Name = "EndTreatmentDate")]
        public DateTime? EndTreatmentDate { get; set; }

        /// <summary>
        /// Référentiel et données des concepts (spécification)
        /// </summary>
        [MessageHeader(Name = "RepositoryExportKey")]
        public RepositoryConceptEntityKey RepositoryExportKey { get; set; }

        /// <summary>
        /// Spécification d'export
        /// </summary>
        [MessageHeader(Name = "SpecificationId")]
        public int SpecificationId { get; set; }

        /// <summary>
        /// Identifiant du rapport de traitement
        /// </summary>
        [MessageHeader(Name = "TreatmentReportId")]
        public Guid TreatmentReportId { get; set; }

        #endregion
    }
}
