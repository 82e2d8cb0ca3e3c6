using Lanlavik.Porc.Core.Common.Repositories;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.ServiceModel;

namespace Lanlavik.Porc.Core.Breeding.Exports
{
    /// <summary>
    /// Paramètre du chargement d'un export Breeding
    /// </summary>
    [MessageContract]
    public class ExportBreedingLoadStreamingParameter : Lanlavik.ServiceModel.Streaming.ParametersBase
    {
        /// <summary>
        /// Identifiant de l'utilisateur
        /// </summary>
        [MessageHeader()]
        public Guid UserId { get; set; }
        /// <summary>
        /// Identifiant de profil de l'utilisateur
        /// </summary>
        [MessageHeader()]
        public Guid ProfileId { get; set; }
        /// <summary>
        /// Identifiant du groupe d'exploitation
        /// </summary>
        [MessageHeader]
        public Guid? FarmGroupId { get; set; }
        /// <summary>
        /// Identifiant de l'exploitation
        /// </summary>
        [MessageHeader]
        public Guid? FarmId { get; set; }
        /// <summary>
        /// Liste des identifiants des bandes de production
        /// </summary>
        [MessageHeader]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Guid> ProductionUnitIds { get; set; }
        /// <summary>
        /// Date min pour la sortie
        /// </summary>
        [MessageHeader]
        public DateTime? MinOutputDate { get; set; }
        /// <summary>
        /// À partit de
        /// </summary>
        [MessageHeader]
        public DateTime? DataSinceDate { get; set; }
        /// <summary>
        /// Identifiant dans la bdd repository
        /// </summary>
        [MessageHeader]
        public RepositoryConceptEntityKey RepositoryExportKey { get; set; }
        /// <summary>
        /// int de specification
        /// </summary>
        [MessageHeader]
        public int SpecificationId { get; set; }

        /// <summary>
        /// TreatmentReport Id
        /// </summary>
        [MessageHeader]
        public Guid TreatmentReportId { get; set; }
    }
}
