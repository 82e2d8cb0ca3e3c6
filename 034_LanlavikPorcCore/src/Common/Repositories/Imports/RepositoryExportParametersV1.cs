namespace Lanlavik.Porc.Core.Common.Repositories.Imports
{
    using System;
    using System.ServiceModel;
    using Lanlavik.Progiciel.ServiceModel;

    /// <summary>
    /// Paramètres de l'export d'un référentiel par le Back Office Référentiels.
    /// </summary>
    [MessageContract]
    public class RepositoryExportParametersV1
    {
        /// <summary>
        /// Contexte d'appel du Back Office.
        /// </summary>
        [MessageHeader]
        public ExternalContextV1 ExternalContext { get; set; }

        /// <summary>
        /// Identifiant du référentiel à exporter.
        /// </summary>
        [MessageHeader]
        public Guid RepositoryId { get; set; }
    }
}
