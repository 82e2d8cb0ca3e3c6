namespace Lanlavik.Porc.Core.Breeding.Results.BatchesFollowUps
{
    using System;

    /// <summary>
    /// Critère semi-élaboré de calcul de résultats courants pour une bande
    /// </summary>
    public class BatchResultSemiElaboratedCriterion
    {
        /// <summary>
        /// CA - Identifiant de l'unité de production
        /// </summary>
        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// CB - Identifiant de la bande
        /// </summary>
        public Guid? BatchId { get; set; }

        /// <summary>
        /// CC - Date de début de la bande pour répondant aux critères de Covering 
        /// </summary>
        public DateTime? StartDate { get; set; }

        /// <summary>
        /// CD - Date de fin de la bande pour répondant aux critères de Covering 
        /// </summary>
        public DateTime? EndDate { get; set; }

        /// <summary>
        /// CE - Date de la dernière opération concernant la bande
        /// </summary>
        public DateTime? BatchEventDate { get; set; }

        /// <summary>
        /// CF - Date de sevrage théorique
        /// </summary>
        public DateTime? TheoricaleWeaningDate { get; set; }

        /// <summary>
        /// CG - Nom du groupe
        /// </summary>
        public string GroupName { get; set; }

        /// <summary>
        /// CH - Nom du groupe pour les graphes
        /// </summary>
        public string GroupNameGraph { get; set; }

        /// <summary>
        /// CI - Nb de jours de la bande sur la période de Covering (permettant de calculer le nombre maximum d'IA théoriques permet à la période)  
        /// </summary>
        public int? CoveringDays { get; set; }

        /// <summary>
        /// CJ - Nb d'IA pour répondant aux critères de Covering pour la bande en cours 
        /// </summary>
        public int? CoveringNumber { get; set; }

        /// <summary>
        /// CK - Nb de premières IA pour répondant aux critères de Covering  pour la bande en cours
        /// </summary>
        public int? FirstCoveringNumber { get; set; }

        /// <summary>
        /// CL - Nb de IA première des premières IA pour répondant aux critères de Covering  pour la bande en cours
        /// </summary>
        public int? CoveringGiltNumber { get; set; }

        /// <summary>
        /// CM - Somme des âges des premières IA pour répondant aux critères de Covering pour la bande en cours
        /// </summary>
        public int? CoveringGiltAgeSum { get; set; }

        /// <summary>
        /// CN - Nb de premières IA primipares pour répondant aux critères de Covering  pour la bande en cours
        /// </summary>
        public int? QualifiedCoveringNumber { get; set; }

        /// <summary>
        /// CO - Nb d'IA féconde des premières IA pour répondant aux critères de Covering  pour la bande en cours
        /// </summary>
        public int? FertilizingCoveringNumber { get; set; }

        /// <summary>
        /// CP - Nb de premières IA féconde des premières IA pour répondant aux critères de Covering  pour la bande en cours
        /// </summary>
        public int? UnreformedFertilizingCoveringNumber { get; set; }

        /// <summary>
        /// CQ - Nb de premières IA féconde en retour en chaleur des premières IA pour répondant aux critères de Covering  pour la bande en cours
        /// </summary>
        public int? CoveringOnCoveringNumber { get; set; }

        /// <summary>
        /// CR - Nb de premières IA féconde en retour en chaleur des premières IA pour répondant aux critères de Covering  pour la bande en cours 
        /// </summary>
        public int? HeatNumber { get; set; }

        /// <summary>
        /// CS - Nb d'avortement sur les premières IA
        /// </summary>
        public int? AbortionNumber { get; set; }

        /// <summary>
        /// CT - Nb de femelles de reformes vides des premières IA
        /// </summary>
        public int? EmptyReformedFemaleNumber { get; set; }

        /// <summary>
        /// CU - Nb de femelles de reformes autres des premières IA
        /// </summary>
        public int? ReformedOtherFemaleNumber { get; set; }

        /// <summary>
        /// CV - Nb de femelles en échographie vide des premières IA
        /// </summary>
        public int? EmptyUltrasonographyNumber { get; set; }

        /// <summary>
        /// CW - Nombre de jour de la bande sur la période de Farrowing
        /// </summary>
        public int? FarrowingDays { get; set; }

        /// <summary>
        /// CX - Nb de mises bas dans la période de Farrowing
        /// </summary>
        public int? FarrowingNumber { get; set; }

        /// <summary>
        /// CY - Nb de nés vivants dans la période de Farrowing
        /// </summary>
        public int? LivebornNumber { get; set; }

        /// <summary>
        /// CZ - Nb de nés vivants ayant un poids renseigné dans la période de Farrowing
        /// </summary>
        public int? LivebornWithWeightNumber { get; set; }

        /// <summary>
        /// DA - Somme des poids des nés vivants ayant un poids renseigné dans la période de Farrowing 
        /// </summary>
        public decimal? LivebornWeightSum { get; set; }

        /// <summary>
        /// DB - Nb de mises bas ayant des nés vivants mâles dans la période de Farrowing
        /// </summary>
        public int? FarrowingWithMaleLivebornNumber { get; set; }

        /// <summary>
        /// DC - Nb de nés vivants mâles dans la période de Farrowing
        /// </summary>
        public int? MaleLivebornNumber { get; set; }

        /// <summary>
        /// DD - Nb de nés vivants femelles dans la période de Farrowing
        /// </summary>
        public int? FemaleLivebornNumber { get; set; }

        /// <summary>
        /// DE - Nb de mort-nés dans la période de Farrowing
        /// </summary>
        public int? StillbornNumber { get; set; }

        /// <summary>
        /// DF - Nb de mises bas ayant des momifiés dans la période de Farrowing
        /// </summary>
        public int? FarrowingWithMummifiedNumber { get; set; }

        /// <summary>
        /// DG - Nb de momifiés dans la période de Farrowing
        /// </summary>
        public int? MummifiedNumber { get; set; }

        /// <summary>
        /// DH - Nb d'adoptions dans la période de Farrowing
        /// </summary>
        public int? AdoptedNumber { get; set; }

        /// <summary>
        /// DI - Nb d'épinettes dans la période de Farrowing
        /// </summary>
        public int? RemovedNumber { get; set; }

        /// <summary>
        /// DJ - Nb de mises bas ayant des nés vivants gardés dans la période de Farrowing
        /// </summary>
        public int? FarrowingWithKeptNumber { get; set; }

        /// <summary>
        /// DK - Nb de potentiellement nés vivants gardés dans la période de Farrowing (prise en compte des Post sevrages négatfis)  
        /// </summary>
        public int? PotentialKeptNumber { get; set; }

        /// <summary>
        /// DL - Nb de nés vivants gardés dans la période de Farrowing
        /// </summary>
        public int? KeptNumber { get; set; }

        /// <summary>
        /// DM - Nb de mises bas primipares dans la période de Farrowing
        /// </summary>
        public int? FarrowingFirstParityNumber { get; set; }

        /// <summary>
        /// DN - Somme des âges des mises bas primipares dans la période de Farrowing
        /// </summary>
        public int? FarrowingFirstParityAgeSum { get; set; }

        /// <summary>
        /// DO - Nb de mises bas primipares ayant des nés vivants dans la période de Farrowing
        /// </summary>
        public int? LivebornFirstParityNumber { get; set; }

        /// <summary>
        /// DP - Nb de mises bas primipares ayant des mort nés dans la période de Farrowing
        /// </summary>
        public int? StillbornFirstParityNumber { get; set; }

        /// <summary>
        /// DQ - Nb de mises bas pour le(s) quel(s) on a pu calculer un index de mise bas dans la période de Farrowing
        /// </summary>
        public int? FarrowingFarrowingIntervalNumber { get; set; }

        /// <summary>
        /// DR - Somme des jours des index de mise bas dans la période de Farrowing
        /// </summary>
        public int? FarrowingFarrowingIntervalSum { get; set; }

        /// <summary>
        /// DS - Plus grande date de sevrage effectif des opérations de sevrage dans la période de Weaning 
        /// </summary>
        public DateTime? LastWeaningDate { get; set; }

        /// <summary>
        /// DT - Nb de sevrages dans la période de Weaning 
        /// </summary>
        public int? WeaningNumber { get; set; }

        /// <summary>
        /// DU - Nb de sevrages ayant des nés vivants dans la période de Weaning 
        /// </summary>
        public int? WeaningLivebornNumber { get; set; }

        /// <summary>
        /// DV - Nb de sevrages ayant des morts nés dans la période de Weaning 
        /// </summary>
        public int? WeaningStillbornNumber { get; set; }

        /// <summary>
        /// DW - Nb de sevrages ayant des adoptions dans la période de Weaning 
        /// </summary>
        public int? WeaningAdoptedNumber { get; set; }

        /// <summary>
        /// DX - Nb de sevrages ayant des épinettes dans la période de Weaning 
        /// </summary>
        public int? WeaningRemovedNumber { get; set; }

        /// <summary>
        /// DY - Nb d'intermédiaire néonats dans la période de Weaning 
        /// </summary>
        public int? IntermediateWeanedByNumber { get; set; }

        /// <summary>
        /// DZ - Nb de sevrés néonats dans la période de Weaning 
        /// </summary>
        public int? WeaningWeanedByNumber { get; set; }

        /// <summary>
        /// EA - Somme des âges des sevrés dans la période de Weaning 
        /// </summary>
        public int? WeaningWeanedByAgeSum { get; set; }

        /// <summary>
        /// EB - Nb de sevrés néonats ayant un poids renseigné dans la période de Weaning 
        /// </summary>
        public int? WeaningWeanedByWithWeightNumber { get; set; }

        /// <summary>
        /// EC - Somme des poids des sevrés néonats ayant un poids renseigné dans la période de Weaning 
        /// </summary>
        public decimal? WeaningWeanedByWeightSum { get; set; }

        /// <summary>
        /// ED - Nb de sevrages primipares dans la période de Weaning 
        /// </summary>
        public int? WeaningFirstParityNumber { get; set; }

        /// <summary>
        /// EE - Nb de sevrés néonats primipares dans la période de Weaning 
        /// </summary>
        public int? WeaningWeanedByFirstParityNumber { get; set; }

        /// <summary>
        /// EF - Nb de sevrages adoptifs dans la période de Weaning 
        /// </summary>
        public int? AdoptiveWeaningNumber { get; set; }

        /// <summary>
        /// EG - Nb de sevrages adoptifs ayant des adoptions dans la période de Weaning 
        /// </summary>
        public int? AdoptiveWeaningAdoptedNumber { get; set; }

        /// <summary>
        /// EH - Nb de sevrages adoptifs ayant des épinettes dans la période de Weaning 
        /// </summary>
        public int? AdoptiveWeaningRemovedNumber { get; set; }

        /// <summary>
        /// EI - Nb de sevrés adoptifs dans la période de Weaning 
        /// </summary>
        public int? AdoptiveWeaningWeanedByNumber { get; set; }

        /// <summary>
        /// EJ - Somme des âges des sevrés adoptifs dans la période de Weaning 
        /// </summary>
        public int? AdoptiveWeaningWeanedByAgeSum { get; set; }

        /// <summary>
        /// EK - Nb de sevrés adoptifs ayant un poids renseigné dans la période de Weaning 
        /// </summary>
        public int? AdoptiveWeaningWeanedByWithWeightNumber { get; set; }

        /// <summary>
        /// EL - Somme des poids des sevrés adoptifs ayant un poids renseigné dans la période de Weaning 
        /// </summary>
        public decimal? AdoptiveWeaningWeanedByWeightSum { get; set; }

        /// <summary>
        /// EM - Nb de sevrages artificiels dans la période de Weaning 
        /// </summary>
        public int? ArtificialWeaningNumber { get; set; }

        /// <summary>
        /// EN - Nb de sevrages artificiels ayant des adoptions dans la période de Weaning 
        /// </summary>
        public int? ArtificialWeaningAdoptedNumber { get; set; }

        /// <summary>
        /// EO - Nb de sevrages artificiels ayant des épinettes dans la période de Weaning 
        /// </summary>
        public int? ArtificialWeaningRemovedNumber { get; set; }

        /// <summary>
        /// EP - Nb de sevrés artificiels dans la période de Weaning 
        /// </summary>
        public int? ArtificialWeaningWeanedByNumber { get; set; }

        /// <summary>
        /// EQ - Somme des âges des sevrés artificiels dans la période de Weaning 
        /// </summary>
        public int? ArtificialWeaningWeanedByAgeSum { get; set; }

        /// <summary>
        /// ER - Nb de sevrés artificiels ayant un poids renseigné dans la période de Weaning 
        /// </summary>
        public int? ArtificialWeaningWeanedByWithWeightNumber { get; set; }

        /// <summary>
        /// ES - Somme des poids des sevrés artificiels ayant un poids renseigné dans la période de Weaning 
        /// </summary>
        public decimal? ArtificialWeaningWeanedByWeightSum { get; set; }

        /// <summary>
        /// ET - Nb de femelles de reformes sur sevrage
        /// </summary>
        public int? ReformedFemalesOnWeaningNumber { get; set; }

        /// <summary>
        /// EU - Nb de couvertures sur les premières IA pour répondant aux critères de Covering pour la bande des IA pour répondant aux critères de Covering
        /// </summary>
        public int? GroupWithCoveringNumber { get; set; }

        /// <summary>
        /// EV - Nb de premières IA pour répondant aux critères de Covering des premières IA pour répondant aux critères de Covering  pour la bande des IA pour répondant aux critères de Covering
        /// </summary>
        public int? GroupWithCoveringCoveringNumber { get; set; }

        /// <summary>
        /// EW - Nb de IA première des premières IA pour répondant aux critères de Covering des premières IA pour répondant aux critères de Covering  pour la bande des IA pour répondant aux critères de Covering
        /// </summary>
        public int? GroupWithCoveringCoveringGiltNumber { get; set; }

        /// <summary>
        /// EX - Nb de premières IA primipares répondant aux critères de Covering sur les premières IA pour répondant aux critères de Covering  pour la bande des IA pour répondant aux critères de Covering
        /// </summary>
        public int? GroupWithKnownQualifiedCoveringNumber { get; set; }

        /// <summary>
        /// EY - Nb de premières IA infécondes sur les premières IA pour répondant aux critères de Covering pour la bande des IA pour répondant aux critères de Covering
        /// </summary>
        public int? GroupWithKnownQualifiedCoveringNonFertilizingCoveringNumber { get; set; }

        /// <summary>
        /// EZ - Nb de premières IA en retour en chaleur sur les premières IA pour répondant aux critères de Covering  pour la bande des IA pour répondant aux critères de Covering
        /// </summary>
        public int? GroupWithKnownQualifiedCoveringCoveringOnCoveringNumber { get; set; }

        /// <summary>
        /// FA - Nb de femelles en échographie vide des premières IA pour répondant aux critères de Covering  pour la bande des IA pour répondant aux critères de Covering
        /// </summary>
        public int? GroupWithKnownQualifiedCoveringEmptyUltrasonographyNumber { get; set; }

        /// <summary>
        /// FB - Nb de femelles de reformés vides des premières IA pour répondant aux critères de Covering  pour la bande des IA pour répondant aux critères de Covering
        /// </summary>
        public int? GroupWithKnownQualifiedCoveringEmptyReformedFemaleNumber { get; set; }

        /// <summary>
        /// FC - Nb de mises bas sur les IA pour répondant aux critères de Farrowing 
        /// </summary>
        public int? GroupWithKnownFarrowingNumber { get; set; }

        /// <summary>
        /// FD - Nb d’IA des IA pour répondant aux critères de Farrowing  pour la bande des IA pour répondant aux critères de Farrowing
        /// </summary>
        public int? GroupWithKnownFarrowingCoveringNumber { get; set; }

        /// <summary>
        /// FE - Nb de mises bas des IA pour répondant aux critères de Farrowing  pour la bande des IA pour répondant aux critères de Farrowing
        /// </summary>
        public int? GroupWithKnownFarrowingFarrowingNumber { get; set; }

        /// <summary>
        /// FF - Nb d’avortements des IA pour répondant aux critères de Farrowing  pour la bande des IA pour répondant aux critères de Farrowing
        /// </summary>
        public int? GroupWithKnownFarrowingAbortionNumber { get; set; }

        /// <summary>
        /// FG - Nb de total nés des mises bas des IA pour répondant aux critères de Farrowing  pour la bande des IA pour répondant aux critères de Farrowing
        /// </summary>
        public int? GroupWithKnownFarrowingTotalBornNumber { get; set; }

        /// <summary>
        /// FH - Nb de nés vivants des mises bas des IA pour répondant aux critères de Farrowing  pour la bande des IA pour répondant aux critères de Farrowing
        /// </summary>
        public int? GroupWithKnownFarrowingLivebornNumber { get; set; }

        /// <summary>
        /// FI - Nb de nés vivants ayant un sexe renseigné sur les mises bas des IA pour répondant aux critères de Farrowing  pour la bande des IA pour répondant aux critères de Farrowing
        /// </summary>
        public int? GroupWithKnownLivebornSexNumber { get; set; }

        /// <summary>
        /// FJ - Nb de nés vivants mâles sur les mises bas des IA pour répondant aux critères de Farrowing  pour la bande des IA pour répondant aux critères de Farrowing
        /// </summary>
        public int? GroupWithKnownLivebornSexMaleNumber { get; set; }

        /// <summary>
        /// FK - Nb de nés vivants femelles sur les mises bas des IA pour répondant aux critères de Farrowing  pour la bande des IA pour répondant aux critères de Farrowing
        /// </summary>
        public int? GroupWithKnownLivebornSexFemaleNumber { get; set; }

        /// <summary>
        /// FL - Nb de mort-nés des mises bas des IA pour répondant aux critères de Farrowing  pour la bande des IA pour répondant aux critères de Farrowing
        /// </summary>
        public int? GroupWithKnownFarrowingStillbornNumber { get; set; }

        /// <summary>
        /// FM - Nb de mises bas ayant des momifiés sur les IA pour répondant aux critères de Farrowing, informations connues sur la bande des IA pour répondant aux critères de Farrowing 
        /// </summary>
        public int? GroupWithKnownMummifiedNumber { get; set; }

        /// <summary>
        /// FN - Nb de momifiés sur les IA pour répondant aux critères de Farrowing, informations connues sur la bande des IA pour répondant aux critères de Farrowing  
        /// </summary>
        public int? GroupWithKnownMummifiedMummifiedNumber { get; set; }

        /// <summary>
        /// FO - Nb de mises bas ayant des nés vivants gardés sur les IA pour répondant aux critères de Farrowing, informations connues sur la bande des IA pour répondant aux critères de Farrowing 
        /// </summary>
        public int? GroupWithKnownKeptNumber { get; set; }

        /// <summary>
        /// FP - Nb de nés vivants gardés sur les IA pour répondant aux critères de Farrowing, informations connues sur la bande des IA pour répondant aux critères de Farrowing 
        /// </summary>
        public int? GroupWithKnownKeptKeptNumber { get; set; }

        /// <summary>
        /// FQ - Nb de sevrages sur les IA pour répondant aux critères de Weaning informations connues sur la bande des IA pour répondant aux critères de Weaning 
        /// </summary>
        public int? GroupWithKnownWeaningNumber { get; set; }

        /// <summary>
        /// FR - Nb de sevrés sur les IA pour répondant aux critères de Weaning informations connues sur la bande des IA pour répondant aux critères de Weaning 
        /// </summary>
        public int? GroupWithKnownWeaningTotalWeaningsNumber { get; set; }

        /// <summary>
        /// FS - Nb de sevrés sur les IA pour répondant aux critères de Weaning informations connues sur la bande des IA pour répondant aux critères de Weaning 
        /// </summary>
        public int? GroupWithKnownWeaningTotalWeanedByNumber { get; set; }
    }
}
