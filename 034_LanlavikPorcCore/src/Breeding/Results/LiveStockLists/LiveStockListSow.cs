namespace Lanlavik.Porc.Core.Breeding.Results.LiveStockLists
{
    using System;
    using System.Runtime.Serialization;
    using Lanlavik.Data;

    /// <summary>
    /// Résultat individuel de la liste d'effectif des truies.
    /// </summary>
    [DataContract]
    public class LiveStockListSow
    {
        #region Properties

        /// <summary>
        /// Identifiant de la truie
        /// </summary>
        [DataMember]
        [Key]
        public Guid BreederId { get; set; }

        /// <summary>
        /// Numéro interne d'enregistrement
        /// </summary>
        [DataMember]
        public string RegisterNo { get; set; }

        /// <summary>
        /// N° additionnel
        /// </summary>
        [DataMember]
        public string AdditionalNo { get; set; }

        /// <summary>
        /// N° de boucle
        /// </summary>
        [DataMember]
        public string EarTagNo { get; set; }

        /// <summary>
        /// Numéro spécifique
        /// </summary>
        [DataMember]
        public string SpecificNo { get; set; }

        /// <summary>
        /// N° d’origine du reproducteur
        /// </summary>
        [DataMember]
        public string OriginNo { get; set; }

        /// <summary>
        /// Date de naissance de la truie
        /// </summary>
        [DataMember]
        public DateTime? BirthDate { get; set; }

        /// <summary>
        /// Date d'entrée de la truie
        /// </summary>
        [DataMember]
        public DateTime EntryDate { get; set; }

        /// <summary>
        /// Parité à l'entrée en production
        /// </summary>
        [DataMember]
        public int EntryParity { get; set; }

        /// <summary>
        /// Date de sortie de la truie
        /// </summary>
        [DataMember]
        public DateTime? OutputDate { get; set; }

        /// <summary>
        /// Nature de la sortie
        /// </summary>
        [DataMember]
        public BreedingEventNature? OutputNature { get; set; }

        /// <summary>
        /// Identifiant de la race
        /// </summary>
        [DataMember]
        public Guid? BreedId { get; set; }

        /// <summary>
        /// N° additionnel du père
        /// </summary>
        [DataMember]
        public string AdditionalNoFather { get; set; }

        /// <summary>
        /// N° additionnel de la mère
        /// </summary>
        [DataMember]
        public string AdditionalNoMother { get; set; }

        /// <summary>
        /// Fournisseur de la truie
        /// </summary>
        [DataMember]
        public Guid? BirthThirdId { get; set; }

        /// <summary>
        /// Fournisseur de l'origine de la truie
        /// </summary>
        [DataMember]
        public Guid? OriginThirdId { get; set; }

        /// <summary>
        /// Parité du dernier évènement
        /// </summary>
        [DataMember]
        public int? EventParity { get; set; }

        /// <summary>
        /// Type du dernier évènement
        /// </summary>
        [DataMember]
        public BreedingEventKind? EventKind { get; set; }

        /// <summary>
        /// Nature du dernier évènement
        /// </summary>
        [DataMember]
        public BreedingEventNature? EventNature { get; set; }

        /// <summary>
        /// Date du dernier évènement
        /// </summary>
        [DataMember]
        public DateTime? EventDate { get; set; }

        /// <summary>
        /// Troupeau physiologique de la truie
        /// </summary>
        [DataMember]
        public PhysiologicalHerd? PhysiologicalHerd { get; set; }

        /// <summary>
        /// Statut de la truie
        /// </summary>
        [DataMember]
        public GiltStatus? GiltStatus { get; set; }

        /// <summary>
        /// Identifiant du lot de truie
        /// </summary>
        [DataMember]
        public Guid? BatchId { get; set; }

        /// <summary>
        /// Identifiant du local 
        /// </summary>
        [DataMember]
        public Guid? LocalizationId { get; set; }

        /// <summary>
        /// Nombre de mamelles
        /// </summary>
        [DataMember]
        public int? TeatsNumber { get; set; }

        #endregion
    }
}
