using Lanlavik.Porc.Core.Common.ExportDatas;
using Lanlavik.Porc.Core.Common.Repositories;

namespace Lanlavik.Porc.Core.Genetic.Exports.Deliveries
{
    /// <summary>
    /// Informations pour l'export des évènements de sorties
    /// </summary>
    public class UIExportDelivery
    {
        /// <summary>
        /// Clé permettant l'export
        /// </summary>
        public RepositoryConceptEntityKey RepositoryExportKey { get; set; }

        /// <summary>
        /// Cible de l'export tel que fichier, base, csv etc...
        /// </summary>
        public ExportDataTarget Target { get; set; }

        /// <summary>
        /// Informations du filtre de l'export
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
        public System.Guid TreatmentReportId { get; set; }

        /// <summary>
        /// Identifiant de l'événement de sortie sélectionné
        /// </summary>
        public System.Guid? DeliveryId { get; set; }
    }
}
