using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Porc.Core.Common.ExportDatas;
using Lanlavik.Porc.Core.Common.Repositories;

namespace Lanlavik.Porc.Core.Health.Exports
{
    /// <summary>
    /// Objet UI pour l'export des traitements sanitaires, informations sur les unités de production du référentiel ou l'informations de la progression de l'export des traitements sanitaires
    /// </summary>
    public class UIExportHealth
    {
        /// <summary>
        /// Liste des unités de production du référentiel sélectionné pour l'export des traitements sanitaires
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet UIEntities")]
        public List<ExportHealthProductionUnit> ProductionUnits { get; set; }

        /// <summary>
        /// Identifiant du repository à exporter.
        /// </summary>
        public RepositoryConceptEntityKey RepositoryExportKey { get; set; } 

        /// <summary>
        /// Cible de l'export tel que fichier, base, csv etc... peut être mutualisé avec Traceability et Genetic
        /// </summary>
        public ExportDataTarget Target { get; set; }

        /// <summary>
        /// Filtre chronologique et hiérarchique de l’export.
        /// </summary>
        public ExportDataFilter Filter { get; set; }

        /// <summary>
        /// Libellé de la progression du format
        /// </summary>
        public string ProgressFormatLabel { get; set; }

        /// <summary>
        /// Défini si le serveur a retourné une erreur pendant le traitement
        /// </summary>
        public bool IsError { get; set; }

        /// <summary>
        /// Contient le message d'erreur envoyé par le serveur si tel est le cas
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Identifiant du rapport
        /// </summary>
        public Guid TreatmentReportId { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="UIExportHealth" /> class.
        /// </summary>
        public UIExportHealth()
        {
            // Only ProductionUnits is initialized. Target, Filter and RepositoryExportKey stay at
            // their defaults until the caller fills them.
            ProductionUnits = new List<ExportHealthProductionUnit>();
        }
    }
}
