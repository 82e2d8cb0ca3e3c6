using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Lanlavik.Progiciel.Data.Treatment
{
    /// <summary>
    /// Detailles de suppression d'un compte rendu d'execution de traitements.
    /// </summary>
    [DataContract]
    public class TreatmentReportsRemoval
    {
        /// <summary>
        /// Identifiant du domaine.
        /// </summary>
        [DataMember]
        public int DomainId { get; set; }

        /// <summary>
        /// Identifiant du compte rendu e supprimer.
        /// </summary>
        [DataMember]
        public Guid TreatmentReportId { get; set; }

        /// <summary>
        /// Regroupement des comptes rendus.
        /// </summary>
        [DataMember]
        public string Grouping { get; set; }

        /// <summary>
        /// Backing fields carry DataMember so the collections travel with the contract even though
        /// the properties do not.
        /// </summary>
        [DataMember]
        private List<short> _treatmentReportsTypeIds;

        [DataMember]
        private IEnumerable<Guid> _treatmentReportIds;

        /// <summary>
        /// For each domain id, the ids of the reports to delete in that domain.
        /// </summary>
        [DataMember]
        private Dictionary<int, IEnumerable<Guid>> _treatmentReportIdsByDomainIds;

        /// <summary>
        /// Les types des comptes rendus e supprimer.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        [SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        public List<short> TreatmentReportTypeIds
        {
            get
            {
                return _treatmentReportsTypeIds;
            }
            set
            {
                _treatmentReportsTypeIds = value;
            }
        }

        /// <summary>
        /// Les identifiants des comptes rendus e supprimer.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        public IEnumerable<Guid> TreatmentReportIds
        {
            get
            {
                return _treatmentReportIds;
            }
            set
            {
                _treatmentReportIds = value;
            }
        }

        /// <summary>
        /// Les identifiants des comptes rendus e supprimer par identifiants de domaine.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        public Dictionary<int, IEnumerable<Guid>> TreatmentReportIdsByDomainIds
        {
            get
            {
                return _treatmentReportIdsByDomainIds;
            }
            set
            {
                _treatmentReportIdsByDomainIds = value;
            }
        }
    }
}
