using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Remarks;
using Lanlavik.Data.AdvancedFilter;

namespace Lanlavik.Porc.Core.Breeding.Results
{
    /// <summary>
    /// Présence (les brebis) dont on veut les note(s) de reproduction
    /// </summary>
    [DataContract]
    [KnownType(typeof(RemarkBooleanListValue))]
    public class SowFilterResult
    {
        /// <summary>
        /// Identifiants unité(s) de production desquels les reproductions nous intéressent
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Guid> ProductionUnitIds { get; set; }

        /// <summary>
        /// Doit-on exclure les brebis (nées) maintenant également mortes la note de reproduction contiendra également ces brebis
        /// </summary>
        /// <remarks>
        /// Vide pour ne pas les exclure, date renseignée si on veut les exclure
        /// </remarks>
        [DataMember]
        public DateTime? Today { get; set; }

        /// <summary>
        /// Critère que les brebis recherchées doivent valider pour faire parti du résultat : Numéro d'identification de la brebis contenant la phrase de recherche 
        /// </summary>
        [DataMember]
        public string RegisterNo { get; set; }

        /// <summary>
        /// Critère que les brebis recherchées doivent valider pour faire parti du résultat : Etat de présence SowFilterPresence des brebis
        /// </summary>
        [DataMember]
        public SowFilterPresence Presence { get; set; }

        /// <summary>
        /// Critère que les brebis recherchées doivent valider pour faire parti du résultat : races contenues dans la liste, sachant que la race d'une brebis s'appuie sur ses parents
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Guid> BreedIds { get; set; }

        /// <summary>
        /// Critère que les brebis recherchées doivent valider pour faire parti du résultat : Tiers naisseur parmi la liste
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Guid> BirthThirdIds { get; set; }

        /// <summary>
        /// Critère que les brebis recherchées doivent valider pour faire parti du résultat : Dont l'origine d'entrée correspond aux  tiers de cette liste
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Guid> OriginThirdIds { get; set; }

        /// <summary>
        /// Critère que les brebis recherchées doivent valider pour faire parti du résultat : Numéro d'identification de la mère contenant la phrase de recherche 
        /// </summary>
        [DataMember]
        public string MotherAdditionalNo { get; set; }

        /// <summary>
        /// Critère que les brebis recherchées doivent valider pour faire parti du résultat : Numéro d'identification du père contenant la phrase de recherche 
        /// </summary>
        [DataMember]
        public string FatherAdditionalNo { get; set; }

        /// <summary>
        /// Date minimale d'entrée des brebis dans l'unité de production
        /// </summary>
        [DataMember]
        public DateTime? EntryDateMin { get; set; }

        /// <summary>
        /// Date maximale d'entrée des brebis dans l'unité de production
        /// </summary>
        [DataMember]
        public DateTime? EntryDateMax { get; set; }

        /// <summary>
        /// Type d'Evt sélectionné pour le filtre
        /// </summary>
        [DataMember]
        public BreedingEventKind? EventKind { get; set; }

        /// <summary>
        /// Date minimale d'Evt sélectionnée pour le filtre
        /// </summary>
        [DataMember]
        public DateTime? EventDateMin { get; set; }

        /// <summary>
        /// Date maximale d'Evt sélectionnée pour le filtre
        /// </summary>
        [DataMember]
        public DateTime? EventDateMax { get; set; }

        /// <summary>
        /// Opérateur de comparaison pour le critère de parité des reproductrices
        /// </summary>
        [DataMember]
        public CompareOperator? OperatorParity { get; set; }

        /// <summary>
        /// Parité des reproductrices / Parité min pour l'intervalle
        /// </summary>
        [DataMember]
        public int? Parity { get; set; }

        /// <summary>
        /// Parité max pour l'intervalle
        /// </summary>
        [DataMember]
        public int? ParityMax { get; set; }

        /// <summary>
        /// Remarques sélectionnées pour le filtre
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<FilterElement> Remarks { get; set; }

        /// <summary>
        /// Id du lot sélectionné pour le filtre
        /// </summary>
        [DataMember]
        public Guid? BatchId { get; set; }

        /// <summary>
        /// Localisation ids sélectionnés pour le filtre
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Guid> LocalizationIds { get; set; }

        /// <summary>
        /// OperatorGroup : ET (AND) ou OU (OR)
        /// </summary>
        [DataMember]
        public CompareOperator? OperatorGroup { get; set; }

        /// <summary>
        /// SowGroupIds
        /// </summary>
        [DataMember]
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly", Justification = "Autorisé dans le projet Entities")]
        public List<Guid> SowsGroupIds { get; set; }

        /// <summary>
        /// A réformer 
        /// </summary>
        [DataMember]
        public bool? ToCull { get; set; }

        /// <summary>
        /// Mode d'affichage de l'UP
        /// </summary>
        /// <remarks>
        /// yes/no
        /// </remarks>
        [DataMember]
        public bool ShowProductionUnitSingle { get; set; }

        /// <summary>
        /// Mode d'affichage de l'UP 
        /// </summary>
        /// <remarks>
        /// Code + Nom - Description
        /// </remarks>
        [DataMember]
        public bool ShowProductionUnitExtended { get; set; }

        /// <summary>
        /// Mode d'affichage du numéro d'ID
        /// </summary>
        [DataMember]
        public bool ShowRegisterNo { get; set; }

        /// <summary>
        /// Mode d'affichage des données concernant les parents ID Mère + Race, ID Père + Race
        /// </summary>
        [DataMember]
        public bool ShowParent { get; set; }

        /// <summary>
        /// Mode d'affichage des remarques
        /// </summary>
        [DataMember]
        public bool ShowRemarks { get; set; }

        /// <summary>
        /// Mode d'affichage date d'entrée + origine d'entrée
        /// </summary>
        [DataMember]
        public bool ShowEntryDate { get; set; }

        /// <summary>
        /// Mode d'affichage du dernier événement
        /// </summary>
        [DataMember]
        public bool ShowEvent { get; set; }

        /// <summary>
        /// Mode d'affichage Age en jour + Parité
        /// </summary>
        [DataMember]
        public bool ShowParity { get; set; }

        /// <summary>
        /// Mode d'affichage du lot en cours
        /// </summary>
        [DataMember]
        public bool ShowBatch { get; set; }

        /// <summary>
        /// Mode d'affichage de la localisation
        /// </summary>
        [DataMember]
        public bool ShowLocalization { get; set; }

        /// <summary>
        /// Mode d'affichage du A réformer
        /// </summary>
        [DataMember]
        public bool ShowToCull { get; set; }

        /// <summary>
        /// Constructeur
        /// </summary>
        public SowFilterResult()
        {
            // These defaults only apply to instances built with new. DataContractSerializer does
            // not run this constructor when it deserializes, so a received object keeps whatever
            // the message carried, and members that were never sent stay at their CLR defaults
            // (null lists, false flags, Presence at its zero value).
            Presence = SowFilterPresence.All;
            // The group operator starts as CompareOperator.Equal rather than null, so a filter
            // built here always carries a value for it.
            OperatorGroup = CompareOperator.Equal;
            // Display flags: ShowProductionUnitSingle starts on and ShowProductionUnitExtended
            // starts off, so a fresh filter shows the production unit in its short form only.
            ShowProductionUnitSingle = true;
            ShowProductionUnitExtended = false;
            // The register number column is the only other display flag that starts off; every
            // remaining Show flag below starts on.
            ShowRegisterNo = false;
            ShowParent = true;
            ShowRemarks = true;
            ShowEntryDate = true;
            ShowEvent = true;
            ShowParity = true;
            ShowBatch = true;
            ShowLocalization = true;
            ShowToCull = true;
            // Every list starts empty instead of null, so code working on a freshly built filter
            // can add items or enumerate without a null check. This does not hold for a
            // deserialized filter whose message omitted a list, because the constructor is skipped
            // there.
            ProductionUnitIds = new List<Guid>();
            BreedIds = new List<Guid>();
            BirthThirdIds = new List<Guid>();
            OriginThirdIds = new List<Guid>();
            SowsGroupIds = new List<Guid>();
            LocalizationIds = new List<Guid>();
            // Remarks is a list of FilterElement. Concrete remark values such as
            // RemarkBooleanListValue can be serialized only because the class declares them as
            // known types; any other derived value type stored here would need its own KnownType
            // entry.
            Remarks = new List<FilterElement>();
        }
    }
}
