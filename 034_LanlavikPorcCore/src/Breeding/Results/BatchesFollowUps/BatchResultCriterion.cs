namespace Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Critère brut de calcul de résultats courants pour une bande
    /// </summary>
    [DataContract]
    public class BatchResultCriterion
    {
        #region Group

        /// <summary>
        /// DA - Identifiant de groupe
        /// </summary>
        [DataMember(Name = ("DA"), EmitDefaultValue = false)]
        public int GroupId { get; set; }

        /// <summary>
        /// DB - Date de début du groupe
        /// </summary>
        [DataMember(Name = ("DB"), EmitDefaultValue = false)]
        public DateTime? StartDate { get; set; }

        /// <summary>
        /// DC - Date de fin du groupe
        /// </summary>
        [DataMember(Name = ("DC"), EmitDefaultValue = false)]
        public DateTime? EndDate { get; set; }

        /// <summary>
        /// DD - Nom du groupe
        /// </summary>
        [DataMember(Name = ("DD"), EmitDefaultValue = false)]
        public string GroupName { get; set; }

        /// <summary>
        /// DE - Nom du groupe pour les graphes
        /// </summary>
        [DataMember(Name = ("DE"), EmitDefaultValue = false)]
        public string GroupNameGraph { get; set; }

        /// <summary>
        /// DF - Identifiant de la bande
        /// </summary>
        [DataMember(Name = ("DF"), EmitDefaultValue = false)]
        public Guid? BatchId { get; set; }

        /// <summary>
        /// DG - Date de la dernière opération concernant la bande
        /// </summary>
        [DataMember(Name = ("DG"), EmitDefaultValue = false)]
        public DateTime? BatchEventDate { get; set; }

        #endregion

        #region Covering

        /// <summary>
        /// AA - Plus petite date des IA répondant aux critères de Covering
        /// </summary>
        [DataMember(Name = ("AA"), EmitDefaultValue = false)]
        public DateTime? CoveringDate { get; set; }

        /// <summary>
        /// AB - Plus petite date de mise bas répondant aux critères de Farrowing
        /// </summary>
        [DataMember(Name = ("AB"), EmitDefaultValue = false)]
        public DateTime? FarrowingDate { get; set; }

        /// <summary>
        /// AC - Plus grande date de sevrage effectif des opérations répondant aux critères de Weaning
        /// </summary>
        [DataMember(Name = ("AC"), EmitDefaultValue = false)]
        public DateTime? LastWeaningDate { get; set; }

        /// <summary>
        /// AD - Date de sevrage théorique
        /// </summary>
        [DataMember(Name = ("AD"), EmitDefaultValue = false)]
        public DateTime? TheoricaleWeaningDate { get; set; }

        /// <summary>
        /// AE - Nombre d'IA pour répondant aux critères de Covering
        /// </summary>
        [DataMember(Name = ("AE"), EmitDefaultValue = false)]
        public int? CoveringNumber { get; set; }

        /// <summary>
        /// AF - Nombre de premières IA pour répondant aux critères de Covering
        /// </summary>
        [DataMember(Name = ("AF"), EmitDefaultValue = false)]
        public int? CoveringGiltNumber { get; set; }

        /// <summary>
        /// AG - Age des primipares pour répondant aux critères de Covering
        /// </summary>
        [DataMember(Name = ("AG"), EmitDefaultValue = false)]
        public decimal? CoveringAverageAgeGilt { get; set; }

        /// <summary>
        /// AH - Taux de valeur pour répondant aux critères de Covering
        /// </summary>
        [DataMember(Name = ("AH"), EmitDefaultValue = false)]
        public decimal? FirstCoveringRate { get; set; }

        /// <summary>
        /// AI - Taux des truies fécondes 
        /// </summary>
        [DataMember(Name = ("AI"), EmitDefaultValue = false)]
        public decimal? FertilizingCoveringRate { get; set; }

        /// <summary>
        /// AJ - Nombre de truies féconde
        /// </summary>
        [DataMember(Name = ("AJ"), EmitDefaultValue = false)]
        public int? FertilizingCoveringNumber { get; set; }

        /// <summary>
        /// AK - Nombre de truies indéfini
        /// </summary>
        [DataMember(Name = ("AK"), EmitDefaultValue = false)]
        public int? UndefinedCoveringNumber { get; set; }

        /// <summary>
        /// AL - Nombre de truies infécondes
        /// </summary>
        [DataMember(Name = ("AL"), EmitDefaultValue = false)]
        public int? NotFertilizingCoveringNumber { get; set; }

        /// <summary>
        /// AM - Nombre de truies en retour en saillie
        /// </summary>
        [DataMember(Name = ("AM"), EmitDefaultValue = false)]
        public int? CoveringOnCoveringNumber { get; set; }

        /// <summary>
        /// AN - Nombre d'échographie vide
        /// </summary>
        [DataMember(Name = ("AN"), EmitDefaultValue = false)]
        public int? EmptyUltrasonographyNumber { get; set; }

        /// <summary>
        /// AO - Nombre de femelles de reformes videes
        /// </summary>
        [DataMember(Name = ("AO"), EmitDefaultValue = false)]
        public int? EmptyReformedFemaleNumber { get; set; }

        /// <summary>
        /// AP - Nombre d'avortements
        /// </summary>
        [DataMember(Name = ("AP"), EmitDefaultValue = false)]
        public int? AbortionNumber { get; set; }
        #endregion

        #region Farrowing
        /// <summary>
        /// AQ - Nombre de mises bas pour répondant aux critères de Farrowing
        /// </summary>
        [DataMember(Name = ("AQ"), EmitDefaultValue = false)]
        public int? FarrowingNumber { get; set; }

        /// <summary>
        /// AR - Nombre de mises bas primipares pour répondant aux critères de Farrowing
        /// </summary>
        [DataMember(Name = ("AR"), EmitDefaultValue = false)]
        public int? FarrowingFirstParityNumber { get; set; }

        /// <summary>
        /// AS - Nbre moyen de total nés pour répondant aux critères de Farrowing sur les mises bas primipares pour répondant aux critères de Farrowing
        /// </summary>
        [DataMember(Name = ("AS"), EmitDefaultValue = false)]
        public decimal? TotalBornByFirstParity { get; set; }

        /// <summary>
        /// AT - Nbre moyen de mort-nés pour répondant aux critères de Farrowing sur les mises bas primipares pour répondant aux critères de Farrowing
        /// </summary>
        [DataMember(Name = ("AT"), EmitDefaultValue = false)]
        public decimal? StillbornByFirstParity { get; set; }

        /// <summary>
        /// AU - Nbre moyen de nés vivants pour répondant aux critères de Farrowing sur les mises bas primipares pour répondant aux critères de Farrowing
        /// </summary>
        [DataMember(Name = ("AU"), EmitDefaultValue = false)]
        public decimal? LivebornByFirstParity { get; set; }

        /// <summary>
        /// AV - Age moyen des nés vivants pour répondant aux critères de Farrowing sur les mises bas primipares pour répondant aux critères de Farrowing 
        /// </summary>
        [DataMember(Name = ("AV"), EmitDefaultValue = false)]
        public decimal? FarrowingAverageAgeFirstParity { get; set; }

        /// <summary>
        /// AW - Taux de mises bas sur les retours en chaleur
        /// </summary>
        [DataMember(Name = ("AW"), EmitDefaultValue = false)]
        public decimal? FarrowingRate { get; set; }

        /// <summary>
        /// AX - Nb de total nés
        /// </summary>
        [DataMember(Name = ("AX"), EmitDefaultValue = false)]
        public int? TotalBornNumber { get; set; }

        /// <summary>
        /// AY - Nb de nés vivants
        /// </summary>
        [DataMember(Name = ("AY"), EmitDefaultValue = false)]
        public int? LivebornNumber { get; set; }

        /// <summary>
        /// AZ - Nb de nés vivants mâles
        /// </summary>
        [DataMember(Name = ("AZ"), EmitDefaultValue = false)]
        public int? MaleLivebornNumber { get; set; }

        /// <summary>
        /// BA - Nb de nés vivants femelles
        /// </summary>
        [DataMember(Name = ("BA"), EmitDefaultValue = false)]
        public int? FemaleLivebornNumber { get; set; }

        /// <summary>
        /// BB - Nb de nés vivants gardés
        /// </summary>
        [DataMember(Name = ("BB"), EmitDefaultValue = false)]
        public int? KeptNumber { get; set; }

        /// <summary>
        /// BC - Nb de mort-nés
        /// </summary>
        [DataMember(Name = ("BC"), EmitDefaultValue = false)]
        public int? StillbornNumber { get; set; }

        /// <summary>
        /// BD - Nb de momifiés
        /// </summary>
        [DataMember(Name = ("BD"), EmitDefaultValue = false)]
        public int? MummifiedNumber { get; set; }

        /// <summary>
        /// BE - Taux de mort-né sur total nés
        /// </summary>
        [DataMember(Name = ("BE"), EmitDefaultValue = false)]
        public decimal? StillbornOnTotalBornRate { get; set; }

        /// <summary>
        /// BF - Taux de déchet précoces sur nés vivants des mises bas pour répondant aux critères de Farrowing 
        /// </summary>
        [DataMember(Name = ("BF"), EmitDefaultValue = false)]
        public decimal? EarlyLossRateOnLiveborn { get; set; }

        /// <summary>
        /// BG - Valeur moyenne des poids des nés vivants ayant un poids renseigné pour les mises bas pour répondant aux critères de Farrowing 
        /// </summary>
        [DataMember(Name = ("BG"), EmitDefaultValue = false)]
        public decimal? LivebornWeightAverageValue { get; set; }

        /// <summary>
        /// BH - Solde adoptifs - épinettes
        /// </summary>
        [DataMember(Name = ("BH"), EmitDefaultValue = false)]
        public int? AdoptedRemovedBalance { get; set; }
        #endregion

        #region Weaning
        /// <summary>
        /// BI - Nb de sevrages
        /// </summary>
        [DataMember(Name = ("BI"), EmitDefaultValue = false)]
        public int? TotalWeaningNumber { get; set; }

        /// <summary>
        /// BJ - Nb de sevrages adoptifs
        /// </summary>
        [DataMember(Name = ("BJ"), EmitDefaultValue = false)]
        public int? AdoptiveWeaningNumber { get; set; }

        /// <summary>
        /// BK - Nb de sevrages artificiels
        /// </summary>
        [DataMember(Name = ("BK"), EmitDefaultValue = false)]
        public int? ArtificialWeaningNumber { get; set; }

        /// <summary>
        /// BL - Nb de sevrés néonat pour les sevrages pour répondant aux critères de Weaning 
        /// </summary>
        [DataMember(Name = ("BL"), EmitDefaultValue = false)]
        public int? WeaningWeanedByNumber { get; set; }

        /// <summary>
        /// BM - Nb de sevrés partiel pour les sevrages pour répondant aux critères de Weaning 
        /// </summary>
        [DataMember(Name = ("BM"), EmitDefaultValue = false)]
        public int? PartialWeaningWeanedByNumber { get; set; }

        /// <summary>
        /// BN - Nb de sevrés moyen pour répondant aux critères de Weaning sur les sevrages pour répondant aux critères de Weaning 
        /// </summary>
        [DataMember(Name = ("BN"), EmitDefaultValue = false)]
        public decimal? WeaningWeanedByFirstParity { get; set; }

        /// <summary>
        /// BO - Total de sevrés
        /// </summary>
        [DataMember(Name = ("BO"), EmitDefaultValue = false)]
        public int? TotalWeanedByNumber { get; set; }

        /// <summary>
        /// BP - Nb de sevrés adoptifs pour les sevrages adoptifs 
        /// </summary>
        [DataMember(Name = ("BP"), EmitDefaultValue = false)]
        public int? AdoptiveWeaningWeanedByNumber { get; set; }

        /// <summary>
        /// BQ - Nb de sevrés artificiels pour les sevrages artificiels 
        /// </summary>
        [DataMember(Name = ("BQ"), EmitDefaultValue = false)]
        public int? ArtificialWeaningWeanedByNumber { get; set; }

        /// <summary>
        /// BR - Taux de déchets sur nés vivants des sevrages pour répondant aux critères de Weaning 
        /// </summary>
        [DataMember(Name = ("BR"), EmitDefaultValue = false)]
        public decimal? LossRateOnLiveborn { get; set; }

        /// <summary>
        /// BS - Taux de déchets sur sevrés artificiels des sevrages pour répondant aux critères de Weaning 
        /// </summary>
        [DataMember(Name = ("BS"), EmitDefaultValue = false)]
        public decimal? LossRateOnArtificialWeaning { get; set; }

        /// <summary>
        /// BT - Taux de déchets sur total nés des sevrages pour répondant aux critères de Weaning 
        /// </summary>
        [DataMember(Name = ("BT"), EmitDefaultValue = false)]
        public decimal? LossRateOnTotalBorn { get; set; }

        /// <summary>
        /// BU - Valeur de l’âge des sevrages
        /// </summary>
        [DataMember(Name = ("BU"), EmitDefaultValue = false)]
        public decimal? WeanedByAgeAverageValue { get; set; }

        /// <summary>
        /// BV - Valeur des poids des sevrages ayant un poids renseigné
        /// </summary>
        [DataMember(Name = ("BV"), EmitDefaultValue = false)]
        public decimal? WeanedByWeightAverageValue { get; set; }

        /// <summary>
        /// BW - Moyenne du nombre de sevrés sur le nombre de truies productives
        /// </summary>
        [DataMember(Name = ("BW"), EmitDefaultValue = false)]
        public decimal? WeanedByByYear { get; set; }

        /// <summary>
        /// BX - Nbre moyen de momifiés sur les femel soignées sur les mises bas taggées sur la période
        /// </summary>
        [DataMember(Name = ("BX"), EmitDefaultValue = false)]
        public decimal? MummifiedByParity { get; set; }

        /// <summary>
        /// BY - Nbre moyen de total nés sur les femel soignées sur les mises bas taggées sur la période
        /// </summary>
        [DataMember(Name = ("BY"), EmitDefaultValue = false)]
        public decimal? TotalBornByParity { get; set; }

        /// <summary>
        /// BZ - Nbre moyen de gardés sur les femel soignées sur les mises bas taggées sur la période
        /// </summary>
        [DataMember(Name = ("BZ"), EmitDefaultValue = false)]
        public decimal? KeptByParity { get; set; }

        /// <summary>
        /// CA - Nbre moyen de mort-nés sur les femel soignées sur les mises bas taggées sur la période
        /// </summary>
        [DataMember(Name = ("CA"), EmitDefaultValue = false)]
        public decimal? StillbornByParity { get; set; }

        /// <summary>
        /// CB - Nbre moyen de nés vivants sur les femel soignées sur les mises bas taggées sur la période
        /// </summary>
        [DataMember(Name = ("CB"), EmitDefaultValue = false)]
        public decimal? LivebornByParity { get; set; }

        /// <summary>
        /// CC - Nbre moyen de sevrés sur les femel soignées sur les mises bas taggées sur la période
        /// </summary>
        [DataMember(Name = ("CC"), EmitDefaultValue = false)]
        public decimal? WeaningWeanedByByParity { get; set; }

        /// <summary>
        /// CD - Nbre moyen de total sevrés sur les femel soignées sur les mises bas taggées sur la période
        /// </summary>
        [DataMember(Name = ("CD"), EmitDefaultValue = false)]
        public decimal? TotalWeanedByByParity { get; set; }

        /// <summary>
        /// CE - Nb de femelles de reformes sur sevrage
        /// </summary>
        [DataMember(Name = ("CE"), EmitDefaultValue = false)]
        public int? ReformedFemalesOnWeaningNumber { get; set; }
        #endregion
    }
}
