using Lanlavik.Data;
using Lanlavik.Porc.Core.Common.Remarks;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.WorkSheets.Gilts
{
    /// <summary>
    /// Description de la fiche de travail des cochettes
    /// </summary>
    [DataContract]
    public class WorkSheetGilt : IWorkSheet
    {
        /// <summary>
        /// Identifiant de la cochette
        /// </summary>
        [DataMember(Name = "A", EmitDefaultValue = false)]
        [Key]
        public Guid SowId { get; set; }

        /// <summary>
        /// Code de la cochette
        /// </summary>
        [DataMember(Name = "B", EmitDefaultValue = false)]
        public string RegisterNo { get; set; }

        /// <summary>
        /// Clé externe de la cochette
        /// </summary>
        [DataMember(Name = "C", EmitDefaultValue = false)]
        public string AdditionalNo { get; set; }

        /// <summary>
        /// Code race de la truie
        /// </summary>
        [DataMember(Name = "D", EmitDefaultValue = false)]
        public string BreedCode { get; set; }

        /// <summary>
        /// Date de naissance de la truie
        /// </summary>
        [DataMember(Name = "E", EmitDefaultValue = false)]
        public System.Nullable<DateTime> BirthDate { get; set; }

        /// <summary>
        /// Date d'entrée de la truie dans le lot d'origine
        /// </summary>
        [DataMember(Name = "F", EmitDefaultValue = false)]
        public System.Nullable<DateTime> EntryDate { get; set; }

        /// <summary>
        /// Identifiant de l'entrée de la truie dans le lot d'origine
        /// </summary>
        [DataMember(Name = "G", EmitDefaultValue = false)]
        public Guid EntryId { get; set; }

        /// <summary>
        /// Parité de l'entrée de la truie
        /// </summary>
        [DataMember(Name = "H", EmitDefaultValue = false)]
        public int EntryParity { get; set; }

        /// <summary>
        /// Parité du dernier événement de la cochette
        /// </summary>
        [DataMember(Name = "I", EmitDefaultValue = false)]
        public System.Nullable<int> LastEventParity { get; set; }

        /// <summary>
        /// conteneur des valeurs des remarques des entrées de cochettes
        /// </summary>
        [DataMember(Name = "J", EmitDefaultValue = false)]
        public RemarkValues EntryRemarkValues { get; set; }
        
        /// <summary>
        /// conteneur des valeurs des remarques des cochettes
        /// </summary>
        [DataMember(Name = "K", EmitDefaultValue = false)]
        public RemarkValues BreederRemarkValues { get; set; }
        
        /// <summary>
        /// Nom du tiers Naissance
        /// </summary>
        [DataMember(Name = "L", EmitDefaultValue = false)]
        public string BirthThirdName { get; set; }
        
        /// <summary>
        /// Nom du tiers entrée de la truie dans le lot d'origine
        /// </summary>
        [DataMember(Name = "M", EmitDefaultValue = false)]
        public string OriginThirdName { get; set; }

        /// <summary>
        /// Date de chaleur
        /// </summary>
        [DataMember(Name = "N", EmitDefaultValue = false)]
        public System.Nullable<DateTime> HeatDate { get; set; }

        /// <summary>
        /// Liste des identifiants des groupes de cochettes
        /// </summary>
        [DataMember(Name = "O", EmitDefaultValue = false)]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Projet Entities")]
        public List<Guid> SowsGroupIds { get; set; }

        /// <summary>
        /// Date de filtrage des remarques
        /// </summary>
        [DataMember(Name = "P", EmitDefaultValue = false)]
        public System.Nullable<DateTime> FilterDate { get; set; }

        #region FreeLine
        /// <summary>
        /// Utilisé en interne pour forcer la ligne libre en position n° 2
        /// </summary>
        [DataMember(Name = "Q", EmitDefaultValue = false)]
        public int SortFreeLine { get; set; }

        /// <summary>
        /// Support de l'emplacement de la mère
        /// </summary>
        [DataMember(Name = "R", EmitDefaultValue = false)]
        public Guid? LocalizationId { get; set; }
        #endregion
       
        /// <summary>
        /// Builds a gilt row whose collections and remark containers are never null, so callers can
        /// add to them without a null check. A DataContractSerializer does not run this constructor
        /// when it reads the row back, so on the receiving side these members are null whenever the
        /// sender omitted them.
        /// </summary>
        public WorkSheetGilt()
        {
            // Starts empty rather than null. With EmitDefaultValue = false, a null list is left
            // out of the message entirely, while an empty list is still written as an empty
            // element.
            this.SowsGroupIds = new List<Guid>();
            // Entry remarks are tagged as Event / Entry so the remark values are matched to the
            // gilt's entry event. Changing either kind would attach the values to a different
            // remark concept.
            EntryRemarkValues = new RemarkValues()
            {
                ConceptKind = RemarkConceptKind.Event,
                SubConceptKind = RemarkSubConceptKind.Entry,
                Values = new List<RemarkValue>()
            };
            // Breeder remarks are tagged Breeder / Sow, unlike the entry remarks, which are tagged
            // as an event. Both containers start with an empty Values list, so a gilt with no
            // remarks still carries both containers.
            BreederRemarkValues = new RemarkValues()
            {
                ConceptKind = RemarkConceptKind.Breeder,
                SubConceptKind = RemarkSubConceptKind.Sow,
                Values = new List<RemarkValue>()
            };
        }
    }
}
