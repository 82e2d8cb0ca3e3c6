using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.ServiceModel;
using Lanlavik.Porc.Core.Common.Repositories;
using Lanlavik.ServiceModel.Streaming;

namespace Lanlavik.Porc.Core.Genetic.Exports
{
    /// <summary>
    /// Classe définissant les paramètres d'échange pour le chargement de tatouages génétique.
    /// </summary>
    [MessageContract]
    public class ExportGeneticLoadStreamingParameter : ParametersBase
    {
        #region Propriétés

        /// <summary>
        /// Obtient ou définit l'identifiant du groupe d'exploitation.
        /// </summary>
        [MessageHeader]
        public Guid? FarmGroupId { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant de l'exploitation.
        /// </summary>
        [MessageHeader]
        public Guid? FarmId { get; set; }

        /// <summary>
        /// Obtient ou définit la liste d'identifiants des départs
        /// </summary>
        [MessageHeader]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly",
            Justification = "Autorisé dans le projet Entities")]
        public List<Guid> DeliveryIds { get; set; }

        /// <summary>
        /// Obtient ou définit la clé du dépôt de l'export
        /// </summary>
        [MessageHeader]
        public RepositoryConceptEntityKey RepositoryExportKey { get; set; }

        /// <summary>
        /// Obtient or définit l'identifiant unique d'une spécification de dépôt
        /// </summary>
        [MessageHeader]
        public int SpecificationId { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant du rapport de traitement
        /// </summary>
        [MessageHeader]
        public Guid TreatmentReportId { get; set; }
        #endregion

        #region Constructeur

        /// <summary>
        /// Constructeur de la classe ExportGeneticLoadStreamingParameter
        /// </summary>
        public ExportGeneticLoadStreamingParameter()
        {
            // Starts empty, so a parameter that is sent without being filled carries an empty list
            // of deliveries rather than null.
            DeliveryIds = new List<Guid>();
        }
        #endregion
    }
}
