using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Modules;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Health.Logs.PigletHealthTreatments
{
    /// <summary>Contient les éléments pour le filtre de la HEALTH_TREATMENT_VETERINARY_LOADED</summary>
    [DataContract]
    public class FilterLogPigletHealthTreatment : IProductionUnit
    {
        /// <summary>ID unité de production</summary>
        [DataMember]
        public Guid ProductionUnitId { get; set; }

        /// <summary>Période du</summary>
        [DataMember]
        public DateTime? DateFrom { get; set; }

        /// <summary>Période au</summary>
        [DataMember]
        public DateTime? DateTo { get; set; }

        /// <summary>Liste d'ID de motifs de traitement</summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<Guid> HealthReasonIds { get; set; }

        /// <summary>Liste d'ID de produits vétérinaires</summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<Guid> VeterinaryProductIds { get; set; }

        /// <summary>N° Boucle Truie</summary>
        [DataMember]
        public string RegisterNo { get; set; }

        /// <summary>Liste des differents protocole</summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<TreatmentKind> TreatmentKinds { get; set; }

        /// <summary>Liste d'ID de lots</summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<Guid> BatchIds { get; set; }

        /// <summary>Liste d'ID de lots de truies</summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<Guid> SowsGroupIds { get; set; }

        /// <summary>Liste d'ID de localisations</summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<Guid> LocalizationIds { get; set; }

        /// <summary>Liste d'ID de classe thérapeutiques</summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<string> TherapeuticClasseIds { get; set; }

        /// <summary>Liste d'ID de famille de motifs de traitement</summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<string> HealthReasonFamilyIds { get; set; }

        /// <summary>Rechercher uniquement les traitements sans motifs</summary>
        [DataMember]
        public bool OnlyWithoutHealthReasonFamily { get; set; }

        /// <summary>Constructeur</summary>
        public FilterLogPigletHealthTreatment()
        {
            // Every list filter starts empty, not null, so code building the query can enumerate
            // it without a null check on a locally created filter. Once the filter is received
            // over WCF the constructor has not run, and a list can be null.
            HealthReasonIds = new List<Guid>();
            VeterinaryProductIds = new List<Guid>();
            // TreatmentKinds holds enum values, not ids. An empty list leaves the choice of
            // whether kinds are filtered to the query code.
            TreatmentKinds = new List<TreatmentKind>();
            BatchIds = new List<Guid>();
            SowsGroupIds = new List<Guid>();
            LocalizationIds = new List<Guid>();
            // Therapeutic class and reason family ids are strings, unlike the Guid lists. Values
            // must match the string keys exactly.
            TherapeuticClasseIds = new List<string>();
            // OnlyWithoutHealthReasonFamily is a separate flag from this list. How the two combine
            // is decided by the query that uses the filter.
            HealthReasonFamilyIds = new List<string>();
        }

    }
}
