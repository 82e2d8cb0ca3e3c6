using System;

namespace Lanlavik.Porc.Core.Genetic.Exports.Deliveries
{
    /// <summary>
    /// Informations sur la sortie et le repository
    /// </summary>
    public class UIExportDeliveryFormParam
    {
        /// <summary>
        /// Identifiant du repository
        /// </summary>
        public Guid RepositoryId { get; set; }

        /// <summary>
        /// Identifiant de la sortie
        /// </summary>
        public Guid DeliveryId { get; set; }
    }
}
