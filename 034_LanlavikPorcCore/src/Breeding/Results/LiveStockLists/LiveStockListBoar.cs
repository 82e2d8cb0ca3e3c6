namespace Lanlavik.Porc.Core.Breeding.Results.LiveStockLists
{
    using System;
    using System.Runtime.Serialization;
    using Lanlavik.Data;

    /// <summary>
    /// Résultat individuel de la liste d'effectif des verrats.
    /// </summary>
    [DataContract]
    public class LiveStockListBoar
    {
        #region Properties

        /// <summary>
        /// Identifiant du verrat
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
        /// Nom du reproducteur
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Type du verrat
        /// </summary>
        [DataMember]
        public BoarKind Kind { get; set; }

        /// <summary>
        /// Date d'entrée du verrat
        /// </summary>
        [DataMember]
        public DateTime? EntryDate { get; set; }

        /// <summary>
        /// Date de sortie du verrat
        /// </summary>
        [DataMember]
        public DateTime? OutputDate { get; set; }

        /// <summary>
        /// Date d'entrée en production
        /// </summary>
        [DataMember]
        public DateTime? StartProductionDate { get; set; }

        /// <summary>
        /// Date de sortie de production du verrat
        /// </summary>
        [DataMember]
        public DateTime? EndProductionDate { get; set; }

        /// <summary>
        /// Date de naissance du verrat
        /// </summary>
        [DataMember]
        public DateTime? BirthDate { get; set; }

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
        /// Fournisseur du verrat
        /// </summary>
        [DataMember]
        public Guid? BirthThirdId { get; set; }

        /// <summary>
        /// Fournisseur de l'origine du verrat
        /// </summary>
        [DataMember]
        public Guid? OriginThirdId { get; set; }

        /// <summary>
        /// Centre d'IA d'origine du verrat
        /// </summary>
        [DataMember]
        public Guid? CenterAIThirdId { get; set; }

        /// <summary>
        /// Ferme d'IA d'origine du verrat
        /// </summary>
        [DataMember]
        public Guid? FarmAIId { get; set; }

        /// <summary>
        /// Date de la dernière saillie
        /// </summary>
        [DataMember]
        public DateTime? LastCoveringDate { get; set; }
        #endregion
    }
}
