using Lanlavik.Porc.Core.Common.Repositories;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Exports
{
    /// <summary>
    /// Paramètres d'export Breeding
    /// </summary>
    [DataContract()]
    public class ExportBreedingTaskParameter
    {
        /// <summary>
        /// Identifiant du groupe d'exploitation (facultatif)
        /// </summary>
        [DataMember()]
        public Guid?
            FarmGroupId
        { get; set; }
        /// <summary>
        /// Identifiant de l'exploitation (facultatif)
        /// </summary>
        [DataMember()]
        public Guid?
            FarmId
        { get; set; }
        /// <summary>
        /// Liste des identifiants des bandes de production concernées
        /// </summary>
        [DataMember()]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Guid>
            ProductionUnitIds
        { get; set; }
        /// <summary>
        /// Utilisateur demandeur de l'export
        /// </summary>
        [DataMember()]
        public Guid
            UserId
        { get; set; }
        /// <summary>
        /// Profil de l'utilisateur ayant demandé l'export
        /// </summary>
        [DataMember()]
        public Guid ProfileId
        { get; set; }
        /// <summary>
        /// Identifiant dans la bdd repository
        /// </summary>
        [DataMember()]
        public RepositoryConceptEntityKey RepositoryId { get; set; }
        /// <summary>
        /// Date min pour la sortie
        /// </summary>
        [DataMember()]
        public DateTime? MinOutputDate { get; set; }
        /// <summary>
        /// À partit de
        /// </summary>
        [DataMember()]
        public DateTime? DataSinceDate { get; set; }
        /// <summary>
        /// TreatmentReport Id
        /// </summary>
        [DataMember()]
        public Guid TreatmentReportId { get; set; }
        /// <summary>
        /// int de specification
        /// </summary>
        [DataMember()]
        public int SpecificationId { get; set; }

    }
}
