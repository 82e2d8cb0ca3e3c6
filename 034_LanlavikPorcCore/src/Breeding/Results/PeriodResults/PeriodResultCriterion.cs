using System;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Breeding.Results.PeriodResults
{
	/// <summary>
	/// Class that represents the query object containing criteria to research the period results.
	/// </summary>
    [DataContract]
    public class PeriodResultCriterion
    {
        /// <summary>
        /// Production Unit Id
        /// </summary>
        [DataMember]
        public Guid? ProductionUnitId { get; set; }

        /// <summary>
        /// Date min period 1
        /// </summary>
        [DataMember]
        public DateTime? StartDate { get; set; }

        /// <summary>
        /// Date max period 2
        /// </summary>
        [DataMember]
        public DateTime? EndDate { get; set; }

        /// <summary>
        /// Classe of AnimalGroup
        /// </summary>
        [DataMember]
        public string Classe { get; set; }

        /// <summary>
        /// Nombre d'entrées de femelles
        /// </summary>
        [DataMember(Name = "AA", EmitDefaultValue = false)]
        public int? NumberEntriesFemale { get; set; }

        /// <summary>
        /// Nombre d'entrées de cochettes
        /// </summary>
        [DataMember(Name = "AB", EmitDefaultValue = false)]
        public int? NumberEntriesGilt { get; set; }

        /// <summary>
        /// Nombre d'entrées de truies
        /// </summary>
        [DataMember(Name = "AC", EmitDefaultValue = false)]
        public int? NumberEntriesSow { get; set; }

        /// <summary>
        /// Taux de rotation annuel
        /// </summary>
        [DataMember(Name = "AD", EmitDefaultValue = false)]
        public decimal? AnnualTurnoverRate { get; set; }

        /// <summary>
        /// Nombre de femelles présentes
        /// </summary>
        [DataMember(Name = "AE", EmitDefaultValue = false)]
        public decimal? NumberOfFemalesPresent { get; set; }

        /// <summary>
        /// Nombre de jour(s) non productif(s) par truie
        /// </summary>
        [DataMember(Name = "AF", EmitDefaultValue = false)]
        public decimal? NumberOfUnproductiveDaysPerSow { get; set; }

        /// <summary>
        /// Nombre de jour(s) non productif(s) par annee calendaire par truie
        /// </summary>
        [DataMember(Name = "AG", EmitDefaultValue = false)]
        public decimal? NumberOfUnproductiveDaysPerSowPerYear { get; set; }

        /// <summary>
        /// Nombre de jour(s) non productif(s) par sevrage
        /// </summary>
        [DataMember(Name = "AH", EmitDefaultValue = false)]
        public decimal? NumberOfUnproductiveDaysPerWeaning { get; set; }

        /// <summary>
        /// Status Nb truies présentes en production
        /// </summary>
        [DataMember(Name = "AI", EmitDefaultValue = false)]
        public bool? StatusNumberOfSowsInProduction { get; set; }

        /// <summary>
        /// Nombre de truies présentes en production
        /// </summary>
        [DataMember(Name = "AJ", EmitDefaultValue = false)]
        public decimal? NumberOfSowsInProduction { get; set; }

        /// <summary>
        /// Taux de truies en production sur truies présentes
        /// </summary>
        [DataMember(Name = "AK", EmitDefaultValue = false)]
        public decimal? SowsInProductionOnFemalesPresentRate { get; set; }

        /// <summary>
        /// Nombre de cochettes présentes
        /// </summary>
        [DataMember(Name = "AL", EmitDefaultValue = false)]
        public decimal? NumberOfGiltsPresent { get; set; }

        /// <summary>
        /// Nombre d'entrées de mâles
        /// </summary>
        [DataMember(Name = "AM", EmitDefaultValue = false)]
        public int? NumberEntriesMale { get; set; }

        /// <summary>
        /// Nombre de mâles présents
        /// </summary>
        [DataMember(Name = "AN", EmitDefaultValue = false)]
        public decimal? NumberOfMalesPresent { get; set; }

        /// <summary>
        /// Status Nb sevrés par truie productive par an
        /// </summary>
        [DataMember(Name = "AO", EmitDefaultValue = false)]
        public bool? StatusNumberWeanedByPerProductiveSowPerYear { get; set; }

        /// <summary>
        /// Nb sevrés par truie productive par an
        /// </summary>
        [DataMember(Name = "AP", EmitDefaultValue = false)]
        public decimal? NumberWeanedByPerProductiveSowPerYear { get; set; }

        /// <summary>
        /// Nombre de sevrages par truie productive par an
        /// </summary>
        [DataMember(Name = "AQ", EmitDefaultValue = false)]
        public decimal? NumberWeaningsPerProductiveSowPerYear { get; set; }

        /// <summary>
        /// Status Nb sevrés par truie présente par an
        /// </summary>
        [DataMember(Name = "AR", EmitDefaultValue = false)]
        public bool? StatusNumberWeanedByPerPresentSowPerYear { get; set; }

        /// <summary>
        /// Nb sevrés par truie présente par an
        /// </summary>
        [DataMember(Name = "AS", EmitDefaultValue = false)]
        public decimal? NumberWeanedByPerPresentSowPerYear { get; set; }

        /// <summary>
        /// Status Nb sevrés par truie en production par an
        /// </summary>
        [DataMember(Name = "AT", EmitDefaultValue = false)]
        public bool? StatusNumberWeanedByPerSowInProductionPerYear { get; set; }

        /// <summary>
        /// Nb sevrés par truie en production par an
        /// </summary>
        [DataMember(Name = "AU", EmitDefaultValue = false)]
        public decimal? NumberWeanedByPerSowInProductionPerYear { get; set; }

        /// <summary>
        /// Nombre de sevrages par truie en production par an
        /// </summary>
        [DataMember(Name = "AV", EmitDefaultValue = false)]
        public decimal? NumberWeaningsPerSowInProductionPerYear { get; set; }

        /// <summary>
        /// Nombre d'avortements precoces
        /// </summary>
        [DataMember(Name = "AW", EmitDefaultValue = false)]
        public int? NumberEarlyAbortions { get; set; }

        /// <summary>
        /// Nombre de renaud(es) par avortement precoce
        /// </summary>
        [DataMember(Name = "AX", EmitDefaultValue = false)]
        public decimal? NumberRuntsPerEarlyAbortion { get; set; }

        /// <summary>
        /// Nombre d'avortements tardifs
        /// </summary>
        [DataMember(Name = "AY", EmitDefaultValue = false)]
        public int? NumberLateAbortions { get; set; }

        /// <summary>
        /// Nombre de renaud(es) par avortement tardif
        /// </summary>
        [DataMember(Name = "AZ", EmitDefaultValue = false)]
        public decimal? NumberRuntsPerLateAbortion { get; set; }

        /// <summary>
        /// Nombre d'avortements  
        /// </summary>
        [DataMember(Name = "BA", EmitDefaultValue = false)]
        public int? NumberAbortions { get; set; }

        /// <summary>
        /// Nombre de renaud(es) par avortement 
        /// </summary>
        [DataMember(Name = "BB", EmitDefaultValue = false)]
        public decimal? NumberRuntsPerAbortion { get; set; }

        /// <summary>
        /// Nombre de mises-bas  
        /// </summary>
        [DataMember(Name = "BC", EmitDefaultValue = false)]
        public int? NumberFarrowings { get; set; }

        /// <summary>
        /// Ordre de portée moyens à MB
        /// </summary>
        [DataMember(Name = "BD", EmitDefaultValue = false)]
        public decimal? FarrowingAverageParity { get; set; }

        /// <summary>
        /// Âge moyen des primipares à MB (J)
        /// </summary>
        [DataMember(Name = "BE", EmitDefaultValue = false)]
        public decimal? FarrowingFirstParityAverageAge { get; set; }

        /// <summary>
        /// Âge moyen des truies portantes à MB (J)
        /// </summary>
        [DataMember(Name = "BF", EmitDefaultValue = false)]
        public decimal? FarrowingParityAverageAge { get; set; }

        /// <summary>
        /// Durée de gestation moyenne (J)
        /// </summary>
        [DataMember(Name = "BG", EmitDefaultValue = false)]
        public decimal? AveragePregnancyDuration { get; set; }

        /// <summary>
        /// Nombre d'intervalles mise-bas à mise-bas
        /// </summary>
        [DataMember(Name = "BH", EmitDefaultValue = false)]
        public int? NumberIntervalFarrowingFarrowing { get; set; }

        /// <summary>
        /// Intervalle moyen entre mises-bas
        /// </summary>
        [DataMember(Name = "BI", EmitDefaultValue = false)]
        public decimal? AverageIntervalFarrowingFarrowing { get; set; }

        /// <summary>
        /// Taux de mises-bas / saillies
        /// </summary>
        [DataMember(Name = "BJ", EmitDefaultValue = false)]
        public decimal? FarrowingsOnCoveringsRate { get; set; }

        /// <summary>
        /// Nombre de nés vivants 
        /// </summary>
        [DataMember(Name = "BK", EmitDefaultValue = false)]
        public int? NumberLiveBorns { get; set; }

        /// <summary>
        /// Taux enregistrement sexe nés viv.
        /// </summary>
        [DataMember(Name = "BL", EmitDefaultValue = false)]
        public decimal? SexLiveBornsRecordingRate { get; set; }

        /// <summary>
        /// Nombre de males nés vivants
        /// </summary>
        [DataMember(Name = "BM", EmitDefaultValue = false)]
        public int? NumberMaleLiveBorns { get; set; }

        /// <summary>
        /// Nombre de femelles nées vivants 
        /// </summary>
        [DataMember(Name = "BN", EmitDefaultValue = false)]
        public int? NumberFemaleLiveBorns { get; set; }

        /// <summary>
        /// Nombre de mort-nés 
        /// </summary>
        [DataMember(Name = "BO", EmitDefaultValue = false)]
        public int? NumberStillBorns { get; set; }

        /// <summary>
        /// Nombre total de nés 
        /// </summary>
        [DataMember(Name = "BP", EmitDefaultValue = false)]
        public decimal? NumberTotalBorns { get; set; }

        /// <summary>
        /// Taux mort-nés / total nés
        /// </summary>
        [DataMember(Name = "BQ", EmitDefaultValue = false)]
        public decimal? StillBornOnTotalBornRate { get; set; }

        /// <summary>
        /// Taux enregistrement momifiés
        /// </summary>
        [DataMember(Name = "BR", EmitDefaultValue = false)]
        public decimal? MummifiedRecordingRate { get; set; }

        /// <summary>
        /// Status Taux enregistrement momifiés
        /// </summary>
        [DataMember(Name = "BS", EmitDefaultValue = false)]
        public bool? StatusMummifiedRecording { get; set; }

        /// <summary>
        /// Nombre de momies
        /// </summary>
        [DataMember(Name = "BT", EmitDefaultValue = false)]
        public int? NumberMummies { get; set; }

        /// <summary>
        /// Prolificité brute mesurée
        /// </summary>
        [DataMember(Name = "BU", EmitDefaultValue = false)]
        public decimal? NumberLiveBornPerFarrowing { get; set; }

        /// <summary>
        /// Nombre moyen de mort-nés
        /// </summary>
        [DataMember(Name = "BV", EmitDefaultValue = false)]
        public decimal? NumberStillBornPerFarrowing { get; set; }

        /// <summary>
        /// Nombre moyen de total nés
        /// </summary>
        [DataMember(Name = "BW", EmitDefaultValue = false)]
        public decimal? NumberTotalBornPerFarrowing { get; set; }

        /// <summary>
        /// Nombre moyen de momifiés
        /// </summary>
        [DataMember(Name = "BX", EmitDefaultValue = false)]
        public decimal? NumberMummifiedPerFarrowing { get; set; }

        /// <summary>
        /// Nombre moyen de nés totaux + momifiés
        /// </summary>
        [DataMember(Name = "BY", EmitDefaultValue = false)]
        public decimal? NumberTotalBornAndMummifiedPerFarrowing { get; set; }

        /// <summary>
        /// Taux enregistrement poids
        /// </summary>
        [DataMember(Name = "BZ", EmitDefaultValue = false)]
        public decimal? LiveBornWeightRecordingRate { get; set; }

        /// <summary>
        /// Poids moyen des nés vivants (kg)
        /// </summary>
        [DataMember(Name = "CA", EmitDefaultValue = false)]
        public decimal? LiveBornAverageWeight { get; set; }

        /// <summary>
        /// Nombre de sevrages
        /// </summary>
        [DataMember(Name = "CB", EmitDefaultValue = false)]
        public decimal? NumberWeanings { get; set; }

        /// <summary>
        /// Nombre de sevrages primipares
        /// </summary>
        [DataMember(Name = "CC", EmitDefaultValue = false)]
        public decimal? NumberFirstParityWeanings { get; set; }

        /// <summary>
        /// Part des primipares parmi les sevrages (%)
        /// </summary>
        [DataMember(Name = "CD", EmitDefaultValue = false)]
        public decimal? FirstParityWeaningsRate { get; set; }

        /// <summary>
        /// Part des Nrd parmi les sevrages (%)
        /// </summary>
        [DataMember(Name = "CE", EmitDefaultValue = false)]
        public decimal? RankNWeaningsRate { get; set; }

        /// <summary>
        /// Nombre de sevrages adoptifs
        /// </summary>
        [DataMember(Name = "CF", EmitDefaultValue = false)]
        public int? NumberAdoptiveWeanings { get; set; }

        /// <summary>
        /// Nombre de sevrages artificiels
        /// </summary>
        [DataMember(Name = "CG", EmitDefaultValue = false)]
        public int? NumberArtificialWeanings { get; set; }

        /// <summary>
        /// Ordre de portée moyens à sevrage
        /// </summary>
        [DataMember(Name = "CH", EmitDefaultValue = false)]
        public decimal? WeaningAverageParity { get; set; }

        /// <summary>
        /// Nombre total de nés sevrés
        /// </summary>
        [DataMember(Name = "CI", EmitDefaultValue = false)]
        public int? NumberTotalWeanedBy { get; set; }

        /// <summary>
        /// Nombre de sevrés suite à sevrage 
        /// </summary>
        [DataMember(Name = "CJ", EmitDefaultValue = false)]
        public int? NumberWeaningWeanedBy { get; set; }

        /// <summary>
        /// Taux sevrés suite à sevrage 
        /// </summary>
        [DataMember(Name = "CK", EmitDefaultValue = false)]
        public decimal? WeaningWeanedByRate { get; set; }

        /// <summary>
        /// Nombre de sevrés suite à sevrage adoptif
        /// </summary>
        [DataMember(Name = "CL", EmitDefaultValue = false)]
        public int? NumberAdoptiveWeaningWeanedBy { get; set; }

        /// <summary>
        /// Taux sevrés suite à sevrage adoptif
        /// </summary>
        [DataMember(Name = "CM", EmitDefaultValue = false)]
        public decimal? AdoptiveWeaningWeanedByRate { get; set; }

        /// <summary>
        /// Nombre de sevrés suite à sevrage artificiel
        /// </summary>
        [DataMember(Name = "CN", EmitDefaultValue = false)]
        public int? NumberArtificialWeaningWeanedBy { get; set; }

        /// <summary>
        /// Taux sevrés suite à sevrage artificiel
        /// </summary>
        [DataMember(Name = "CO", EmitDefaultValue = false)]
        public decimal? ArtificialWeaningWeanedByRate { get; set; }

        /// <summary>
        /// Nombre de sevrés non adoptés extérieurement 
        /// </summary>
        [DataMember(Name = "CP", EmitDefaultValue = false)]
        public int? NumberTotalAdopted { get; set; }

        /// <summary>
        /// Nombre de sevrés adoptés extérieurement 
        /// </summary>
        [DataMember(Name = "CQ", EmitDefaultValue = false)]
        public int? NumberTotalRemoved { get; set; }

        /// <summary>
        /// Solde sevrés > sevrés adoptés
        /// </summary>
        [DataMember(Name = "CR", EmitDefaultValue = false)]
        public int? AdoptedRemovedBalance { get; set; }

        /// <summary>
        /// Part nés sevrés adoptés
        /// </summary>
        [DataMember(Name = "CS", EmitDefaultValue = false)]
        public decimal? AdoptedRemovedBalanceOnWeanedByRate { get; set; }

        /// <summary>
        /// Nombre de nés sevrés par sevrage
        /// </summary>
        [DataMember(Name = "CT", EmitDefaultValue = false)]
        public decimal? NumberTotalWeanedByPerWeaning { get; set; }

        /// <summary>
        /// Nombre de nés sevrés par sevrage suite à sevrage
        /// </summary>
        [DataMember(Name = "CU", EmitDefaultValue = false)]
        public decimal? NumberWeaningWeanedByPerWeaning { get; set; }

        /// <summary>
        /// Nombre de nés sevrés par sevrage suite à sevrage adoptif
        /// </summary>
        [DataMember(Name = "CV", EmitDefaultValue = false)]
        public decimal? NumberAdoptiveWeaningWeanedByPerAdoptiveWeaning { get; set; }

        /// <summary>
        /// Poids moyen des nés sevrés (kg)
        /// </summary>
        [DataMember(Name = "CW", EmitDefaultValue = false)]
        public decimal? TotalWeanedByAverageWeight { get; set; }

        /// <summary>
        /// Âge moyen des nés sevrés (J)
        /// </summary>
        [DataMember(Name = "CX", EmitDefaultValue = false)]
        public decimal? TotalWeanedByAverageAge { get; set; }

        /// <summary>
        /// Durée moyenne de lactation  (J)
        /// </summary>
        [DataMember(Name = "CY", EmitDefaultValue = false)]
        public decimal? AverageLactationDuration { get; set; }

        /// <summary>
        /// Pourcentage de pertes sur nés vivants
        /// </summary>
        [DataMember(Name = "CZ", EmitDefaultValue = false)]
        public decimal? LossPercentageOnLiveBorn { get; set; }

        /// <summary>
        /// Pourcentage de pertes sur nés totaux
        /// </summary>
        [DataMember(Name = "DA", EmitDefaultValue = false)]
        public decimal? LossPercentageOnTotalBorn { get; set; }

        /// <summary>
        /// Pourcentage de pertes sur sevrage artificiel
        /// </summary>
        [DataMember(Name = "DB", EmitDefaultValue = false)]
        public decimal? LossPercentageArtificialWeaning { get; set; }

        /// <summary>
        /// Taux d'enregisrement des saillies
        /// </summary>
        [DataMember(Name = "DC", EmitDefaultValue = false)]
        public decimal? CoveringRecordingRate { get; set; }

        /// <summary>
        /// Status Taux d'enregisrement des saillies
        /// </summary>
        [DataMember(Name = "DD", EmitDefaultValue = false)]
        public bool? StatusCoveringRecording { get; set; }

        /// <summary>
        /// Nb de saillies valides
        /// </summary>
        [DataMember(Name = "DE", EmitDefaultValue = false)]
        public int? NumberCoveringInUP { get; set; }

        /// <summary>
        /// Nb de saillies valides - Status = qualifiée 
        /// </summary>
        [DataMember(Name = "DF", EmitDefaultValue = false)]
        public int? NumberCoveringInUPRealQualified { get; set; }

        /// <summary>
        /// Nb de saillies valides - Status = non fertilisante
        /// </summary>
        [DataMember(Name = "DG", EmitDefaultValue = false)]
        public int? NumberCoveringInUPRealNotFertilizing { get; set; }

        /// <summary>
        /// Nb de saillies valides - Status = fertilisante 
        /// </summary>
        [DataMember(Name = "DH", EmitDefaultValue = false)]
        public int? NumberCoveringInUPRealFertilizing { get; set; }

        /// <summary>
        /// Pourcentage de fertilité vraie
        /// </summary>
        [DataMember(Name = "DI", EmitDefaultValue = false)]
        public decimal? FertilizingCoveringRate { get; set; }

        /// <summary>
        /// Nb de saillies décalées
        /// </summary>
        [DataMember(Name = "DJ", EmitDefaultValue = false)]
        public int? NumberShiftedCovering { get; set; }

        /// <summary>
        /// Nb de premières saillies décalées
        /// </summary>
        [DataMember(Name = "DK", EmitDefaultValue = false)]
        public int? NumberShiftedFirstCovering { get; set; }

        /// <summary>
        /// Nb de premières saillies décalées qualifiées
        /// </summary>
        [DataMember(Name = "DL", EmitDefaultValue = false)]
        public int? NumberQualifiedShiftedFirstCovering { get; set; }

        /// <summary>
        /// Nb de premières saillies décalées fertilisantes
        /// </summary>
        [DataMember(Name = "DM", EmitDefaultValue = false)]
        public int? NumberFertilizingShiftedFirstCovering { get; set; }

        /// <summary>
        /// Pourcentage de fertilité vraie premières saillies décalées
        /// </summary>
        [DataMember(Name = "DN", EmitDefaultValue = false)]
        public decimal? FertilizingShiftedFirstCoveringRate { get; set; }

        /// <summary>
        /// Nb d'intervals sevrage à première saillie
        /// </summary>
        [DataMember(Name = "DO", EmitDefaultValue = false)]
        public int? NumberIntervalWeaningFirstCovering { get; set; }

        /// <summary>
        /// Intervalle moyen sevrage à première saillie
        /// </summary>
        [DataMember(Name = "DP", EmitDefaultValue = false)]
        public decimal? AverageIntervalWeaningFirstCovering { get; set; }

        /// <summary>
        /// Nb d'intervals 1-9 j. sevrage à première saillie
        /// </summary>
        [DataMember(Name = "DQ", EmitDefaultValue = false)]
        public int? NumberIntervalWeaningFirstCoveringRange1 { get; set; }

        /// <summary>
        /// Nb d'intervals 10-18 j. sevrage à première saillie
        /// </summary>
        [DataMember(Name = "DR", EmitDefaultValue = false)]
        public int? NumberIntervalWeaningFirstCoveringRange2 { get; set; }

        /// <summary>
        /// Nb d'intervals >= 19 j. sevrage à première saillie
        /// </summary>
        [DataMember(Name = "DS", EmitDefaultValue = false)]
        public int? NumberIntervalWeaningFirstCoveringRange3 { get; set; }

        /// <summary>
        /// Nb d'intervals sevrage à saillies fertilisantes
        /// </summary>
        [DataMember(Name = "DT", EmitDefaultValue = false)]
        public int? NumberIntervalWeaningFertilizingCovering { get; set; }

        /// <summary>
        /// Intervalle moyen sevrage à saillies fertilisantes
        /// </summary>
        [DataMember(Name = "DU", EmitDefaultValue = false)]
        public decimal? AverageIntervalWeaningFertilizingCovering { get; set; }

        /// <summary>
        /// Nb d'intervals 1-7 j. sevrage à saillies fertilisantes
        /// </summary>
        [DataMember(Name = "DV", EmitDefaultValue = false)]
        public int? NumberIntervalWeaningFertilizingCoveringRange1 { get; set; }

        /// <summary>
        /// Nb d'intervals 8-14 j. sevrage à saillies fertilisantes
        /// </summary>
        [DataMember(Name = "DW", EmitDefaultValue = false)]
        public int? NumberIntervalWeaningFertilizingCoveringRange2 { get; set; }

        /// <summary>
        /// Nb d'intervals 15-21 j. sevrage à saillies fertilisantes
        /// </summary>
        [DataMember(Name = "DX", EmitDefaultValue = false)]
        public int? NumberIntervalWeaningFertilizingCoveringRange3 { get; set; }

        /// <summary>
        /// Nb d'intervals 22-28 j. sevrage à saillies fertilisantes
        /// </summary>
        [DataMember(Name = "DY", EmitDefaultValue = false)]
        public int? NumberIntervalWeaningFertilizingCoveringRange4 { get; set; }

        /// <summary>
        /// Nb d'intervals 29-35 j. sevrage à saillies fertilisantes
        /// </summary>
        [DataMember(Name = "DZ", EmitDefaultValue = false)]
        public int? NumberIntervalWeaningFertilizingCoveringRange5 { get; set; }

        /// <summary>
        /// Nb d'intervals >= 36 j. sevrage à saillies fertilisantes
        /// </summary>
        [DataMember(Name = "EA", EmitDefaultValue = false)]
        public int? NumberIntervalWeaningFertilizingCoveringRange6 { get; set; }

        /// <summary>
        /// Nb d'intervals sevrage à saillies fertilisantes par estimation
        /// </summary>
        [DataMember(Name = "EB", EmitDefaultValue = false)]
        public int? NumberEstimatedIntervalWeaningFertilizingCovering { get; set; }

        /// <summary>
        /// Intervalle moyen sevrage à saillies fertilisantes par estimation
        /// </summary>
        [DataMember(Name = "EC", EmitDefaultValue = false)]
        public decimal? AverageEstimatedIntervalWeaningFertilizingCovering { get; set; }

        /// <summary>
        /// Nb intervalles entrée à première saillie des primipares 
        /// </summary>
        [DataMember(Name = "ED", EmitDefaultValue = false)]
        public int? NumberIntervalEntryFirstCoveringFirstParity { get; set; }
        
        /// <summary>
        /// Intervalle moyen entrée à première saillie des primipares 
        /// </summary>
        [DataMember(Name = "EF", EmitDefaultValue = false)]
        public decimal? IntervalEntryFirstCoveringFirstParity { get; set; }

        /// <summary>
        /// Âge moyen à première saillie des primipares (J)
        /// </summary>
        [DataMember(Name = "EG", EmitDefaultValue = false)]
        public decimal? FirstCoveringFirstParityAverageAge { get; set; }

        /// <summary>
        /// Intervalle moyen entrée à première saillie fertilisante des primipares 
        /// </summary>
        [DataMember(Name = "EH", EmitDefaultValue = false)]
        public decimal? IntervalEntryFertilizingCoveringFirstParity { get; set; }

        /// <summary>
        /// Solde femelles présentes > femelles entrées  
        /// </summary>
        [DataMember(Name = "EI", EmitDefaultValue = false)]
        public int? FemalesEntryOutputBalance { get; set; }

        /// <summary>
        /// Nb de femelles réformées
        /// </summary>
        [DataMember(Name = "EJ", EmitDefaultValue = false)]
        public int? NumberReformedFemales { get; set; }

        /// <summary>
        /// Nb de femelles réformées rejetées 
        /// </summary>
        [DataMember(Name = "EK", EmitDefaultValue = false)]
        public int? NumberReformedFemalesOnEntry { get; set; }

        /// <summary>
        /// Nb de femelles réformées suite à saillie
        /// </summary>
        [DataMember(Name = "EL", EmitDefaultValue = false)]
        public int? NumberReformedFemalesOnCovering { get; set; }

        /// <summary>
        /// Nb de femelles réformées suite à avortement
        /// </summary>
        [DataMember(Name = "EM", EmitDefaultValue = false)]
        public int? NumberReformedFemalesOnAbortion { get; set; }

        /// <summary>
        /// Nb de femelles réformées suite à sevrage
        /// </summary>
        [DataMember(Name = "EN", EmitDefaultValue = false)]
        public int? NumberReformedFemalesOnWeaning { get; set; }

        /// <summary>
        /// Nb de femelles vendues
        /// </summary>
        [DataMember(Name = "EO", EmitDefaultValue = false)]
        public int? NumberSoldFemales { get; set; }

        /// <summary>
        /// Nb de femelles mortes
        /// </summary>
        [DataMember(Name = "EP", EmitDefaultValue = false)]
        public int? NumberDeadFemales { get; set; }

        /// <summary>
        /// Taux de réforme annuel
        /// </summary>
        [DataMember(Name = "EQ", EmitDefaultValue = false)]
        public decimal? AnnualCullingRate { get; set; }

        /// <summary>
        /// Taux de femelles vendues annuel
        /// </summary>
        [DataMember(Name = "ER", EmitDefaultValue = false)]
        public decimal? AnnualSoldFemalesRate { get; set; }

        /// <summary>
        /// Taux de femelles mortes annuel
        /// </summary>
        [DataMember(Name = "ES", EmitDefaultValue = false)]
        public decimal? AnnualDeadFemalesRate { get; set; }

        /// <summary>
        /// Nb de cochettes réformées
        /// </summary>
        [DataMember(Name = "ET", EmitDefaultValue = false)]
        public int? NumberReformedGilts { get; set; }

        /// <summary>
        /// Nb de cochettes mortes
        /// </summary>
        [DataMember(Name = "EU", EmitDefaultValue = false)]
        public int? NumberDeadGilts { get; set; }

        /// <summary>
        /// Nb de truies réformées
        /// </summary>
        [DataMember(Name = "EV", EmitDefaultValue = false)]
        public int? NumberReformedSows { get; set; }

        /// <summary>
        /// Nb de truies mortes
        /// </summary>
        [DataMember(Name = "EW", EmitDefaultValue = false)]
        public int? NumberDeadSows { get; set; }

        /// <summary>
        /// Ordre de portées moyens des femelles réformées
        /// </summary>
        [DataMember(Name = "EX", EmitDefaultValue = false)]
        public decimal? ParityReformedFemales { get; set; }

        /// <summary>
        /// Âge moyens des femelles réformées
        /// </summary>
        [DataMember(Name = "EY", EmitDefaultValue = false)]
        public decimal? AgeReformedFemales { get; set; }

        /// <summary>
        /// Nb de portées par truie réformée
        /// </summary>
        [DataMember(Name = "EZ", EmitDefaultValue = false)]
        public decimal? ParitysNumberPerReformedSow { get; set; }

        /// <summary>
        /// Nb d'avortements par truie réformée
        /// </summary>
        [DataMember(Name = "FA", EmitDefaultValue = false)]
        public decimal? AbortionsNumberPerReformedSow { get; set; }

        /// <summary>
        /// Intervalle moyen sevrage sortie
        /// </summary>
        [DataMember(Name = "FB", EmitDefaultValue = false)]
        public decimal? AverageIntervalWeaningOutput { get; set; }

        /// <summary>
        /// Nb de males sortis
        /// </summary>
        [DataMember(Name = "FC", EmitDefaultValue = false)]
        public int? NumberReformedMales { get; set; }

    }
}
