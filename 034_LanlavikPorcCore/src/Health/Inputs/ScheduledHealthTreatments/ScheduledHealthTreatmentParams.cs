using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Health.Lists;

namespace Lanlavik.Porc.Core.Health.Inputs.ScheduledHealthTreatments
{
    /// <summary>
    /// Paramètres pour la sélection des traitements prévus
    /// </summary>
    [DataContract(Name = "ScheduledHealthTreatmentParams", Namespace = HealthConstants.NAMESPACE_ENTITIES)]
    public class ScheduledHealthTreatmentParams
    {
        /// <summary>
        /// Id de l'unité de production
        /// </summary>
        [DataMember(Name = "ProductionUnitId", Order = 101)]
        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// Le traitement est-il réservé aux reproductrices ou aux porcelets ?
        /// </summary>
        [DataMember(Name = "IsBreeder", Order = 102)]
        public bool IsBreeder { get; set; }

        /// <summary>
        /// Date de début du traitement (obligatoire)
        /// </summary>
        [DataMember(Name = "TreatmentStartDate", Order = 103)]
        public DateTime TreatmentStartDate { get; set; }

        /// <summary>
        /// Date de fin du traitement (obligatoire)
        /// </summary>
        [DataMember(Name = "TreatmentEndDate", Order = 104)]
        public DateTime TreatmentEndDate { get; set; }

        /// <summary>
        /// Les vaccins sont-ils pris en compte dans le traitement ?
        /// </summary>
        [DataMember(Name = "IsVaccine", Order = 105)]
        public bool IsVaccine { get; set; }

        /// <summary>
        /// Les traitements sont-ils pris en compte dans le traitement ?
        /// </summary>
        [DataMember(Name = "IsTreatment", Order = 106)]
        public bool IsTreatment { get; set; }

        /// <summary>
        /// Ids des protocoles sélectionnés
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        [DataMember(Name = "ProtocolIds", Order = 201)]
        public List<Guid> ProtocolIds { get; set; }

        /// <summary>
        /// Ids des produits sélectionnés
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        [DataMember(Name = "VeterinaryProductIds", Order = 202)]
        public List<Guid> VeterinaryProductIds { get; set; }

        /// <summary>
        /// Id de la bande
        /// </summary>
        [DataMember(Name = "BatchId", Order = 203)]
        public Guid? BatchId { get; set; }

        /// <summary>
        /// Opérateur de comparaison des groupes de truies
        /// </summary>
        [DataMember(Name = "OperatorGroup", Order = 204)]
        public CompareOperator? OperatorGroup { get; set; }

        /// <summary>
        /// Liste des identifiants des groupes de truies
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        [DataMember(Name = "SowsGroupIds", Order = 205)]
        public List<Guid> SowsGroupIds { get; set; }

        /// <summary>
        /// Liste des localisations à exclure
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        [DataMember(Name = "LocalizationIds", Order = 206)]
        public List<Guid> LocalizationIds { get; set; }

        /// <summary>
        /// Liste des populations de truies sélectionnées
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        [DataMember(Name = "Populations", Order = 301)]
        public List<HealthProtocolPopulation> Populations { get; set; }

        /// <summary>
        /// Exclure les truies à réformer?
        /// </summary>
        [DataMember(Name = "ExcludeToCull", Order = 107)]
        public bool ExcludeToCull { get; set; } 

        /// <summary>
        /// Date d'entrée en truie (début période)
        /// </summary>
        [DataMember(Name = "EntryStartDate", Order = 108)]
        public DateTime? EntryStartDate { get; set; }

        /// <summary>
        /// Date d'entrée en truie (fin période)
        /// </summary>
        [DataMember(Name = "EntryEndDate", Order = 109)]
        public DateTime? EntryEndDate { get; set; }

        /// <summary>
        /// Constructeur
        /// </summary>
        public ScheduledHealthTreatmentParams()
        {
            // Every list starts empty so that an unset filter is sent as an empty list, not null,
            // and callers can add to it without a check.
            ProtocolIds = new List<Guid>();
            VeterinaryProductIds = new List<Guid>();
            SowsGroupIds = new List<Guid>();
            LocalizationIds = new List<Guid>();
            // The Populations DataMember has Order 301, after the 200-range lists. Fields declared
            // further down (107 to 109) are serialised earlier, because the wire order follows
            // Order, not the order of declaration.
            Populations = new List<HealthProtocolPopulation>();
        }
    }

}
