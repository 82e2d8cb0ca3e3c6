namespace Lanlavik.Porc.Core.Common.Results
{
    /// <summary>
    /// Liste des résultats
    /// </summary>
    public enum Result
    {
        /// <summary>
        /// PERIODE Nombre d'entrées en lot primipares
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 100)]
        PeriodNumberEntriesFemale,

        /// <summary>
        /// PERIODE Taux de rotation annuel
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 101)]
        PeriodAnnualTurnoverRate,

        /// <summary>
        /// PERIODE Nombre de femelles présentes
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 102)]
        PeriodNumberOfFemalesPresent,

        /// <summary>
        /// PERIODE Nombre de jours non productifs par truie
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 103)]
        PeriodNumberOfUnproductiveDaysPerSow,

        /// <summary>
        /// PERIODE Nombre de jours non productifs par truie par an
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 104)]
        PeriodNumberOfUnproductiveDaysPerSowPerYear,
        
        /// <summary>
        /// PERIODE Nombre de jours non productifs par sevrage
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 105)]
        PeriodNumberOfUnproductiveDaysPerWeaning,

        /// <summary>
        /// PERIODE Statut du nombre de truies en production - Description fonctionnelle : 
        ///     - Réponse = Oui : Calcul effectué
        ///     - Réponse = Non : Conditions non réunies pour le calcul
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 106)]
        PeriodStatusNumberOfSowsInProduction,

        /// <summary>
        /// PERIODE Nombre de truies en production
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 107)]
        PeriodNumberOfSowsInProduction,

        /// <summary>
        /// PERIODE Nombre de témoins présentes
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 108)]
        PeriodNumberOfGiltsPresent,
        
        /// <summary>
        /// PERIODE Nombre d'entrées en lot de verrats
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 224)]
        PeriodNumberEntriesMale, 

        /// <summary>
        /// PERIODE Nombre de verrats présents
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 110)]
        PeriodNumberOfMalesPresent,

        /// <summary>
        /// PERIODE Statut du nombre de sevrés par truie productive par an - Description fonctionnelle : 
        ///     - Réponse = Oui : Calcul effectué
        ///     - Réponse = Non : Conditions non réunies pour le calcul
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 111)]
        PeriodStatusNumberWeanedByPerProductiveSowPerYear,

        /// <summary>
        /// PERIODE Nombre de sevrés par truie productive par an
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 112)]
        PeriodNumberWeanedByPerProductiveSowPerYear,

        /// <summary>
        ///  PERIODE Nombre de sevrages par truie productive par an
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 113)]
        PeriodNumberWeaningsPerProductiveSowPerYear,

        /// <summary>
        /// PERIODE Statut du nombre de sevrés par truie présente par an - Description fonctionnelle : 
        ///     - Réponse = Oui : Calcul effectué
        ///     - Réponse = Non : Conditions non réunies pour le calcul
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 114)]
        PeriodStatusNumberWeanedByPerPresentSowPerYear,

        /// <summary>
        /// PERIODE Nombre de sevrés par truie présente par an
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 115)]
        PeriodNumberWeanedByPerPresentSowPerYear,
        
        /// <summary>
        /// PERIODE Statut du nombre de sevrés par truie en production par an - Description fonctionnelle : 
        ///     - Réponse = Oui : Calcul effectué
        ///     - Réponse = Non : Conditions non réunies pour le calcul
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 116)]
        PeriodStatusNumberWeanedByPerSowInProductionPerYear,

        /// <summary>
        /// PERIODE Nombre de sevrés par truie en production par an
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 117)]
        PeriodNumberWeanedByPerSowInProductionPerYear,

        /// <summary>
        /// PERIODE Nombre de sevrages par truie en production par an
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 118)]
        PeriodNumberWeaningsPerSowInProductionPerYear,

        /// <summary>
        /// PERIODE Nombre d'avortements
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 119)]
        PeriodNumberAbortions,
        
        /// <summary>
        /// PERIODE Nombre de nais-momifiés par avortement
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 120)]
        PeriodNumberRuntsPerAbortion,

        /// <summary>
        /// PERIODE Nombre de mises-bas
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 121)]
        PeriodNumberFarrowings,

        /// <summary>
        /// PERIODE Rang moyen de femelle à la mise-bas
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 122)]
        PeriodFarrowingAverageParity,      
        
        /// <summary>
        /// PERIODE Age moyen à la mise-bas des premipares
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 123)]
        PeriodFarrowingFirstParityAverageAge, 
        
        /// <summary>
        /// PERIODE Age moyen à la mise-bas de femelle
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 124)]
        PeriodFarrowingParityAverageAge,

        /// <summary>
        /// PERIODE Durée moyenne de gestation
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 125)]
        PeriodAveragePregnancyDuration,  

        /// <summary>
        /// PERIODE Nombre d'intervalles mise-bas/mise-bas
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 126)]
        PeriodNumberIntervalFarrowingFarrowing,

        /// <summary>
        /// PERIODE Intervalle moyen mise-bas/mise-bas
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 127)]
        PeriodAverageIntervalFarrowingFarrowing,
        
        /// <summary>
        /// PERIODE Taux de mises-bas sur saillies
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 128)]
        PeriodFarrowingsOnCoveringsRate,   

        /// <summary>
        /// PERIODE Nombre de nés-vivants
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 129)]
        PeriodNumberLiveBorns, 

        /// <summary>
        /// PERIODE Taux d'enregistrement du sexe des nés-vivants
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 130)]
        PeriodSexLiveBornsRecordingRate,

        /// <summary>
        /// PERIODE Nombre de nés-vivants mâles
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 131)]
        PeriodNumberMaleLiveBorns,

        /// <summary>
        /// PERIODE Nombre de nés-vivants femelles
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 132)]
        PeriodNumberFemaleLiveBorns,

        /// <summary>
        /// PERIODE Nombre de nés-morts
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 133)]
        PeriodNumberStillBorns,

        /// <summary>
        /// PERIODE Nombre de nés totaux
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 134)]
        PeriodNumberTotalBorns,

        /// <summary>
        /// PERIODE Pourcentage de nés-morts sur nés-totaux
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 135)]
        PeriodStillBornOnTotalBornRate,
        
        /// <summary>
        /// PERIODE Taux d'enregistrement des nais-momifiés
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 136)]
        PeriodMummifiedRecordingRate, 

        /// <summary>
        /// PERIODE Statut de l'enregistrement des nais-momifiés - Description fonctionnelle : 
        /// 	- Réponse = Oui : Calcul effectué
        /// 	- Réponse = Non : Conditions non réunies pour le calcul
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 137)]
        PeriodStatusMummifiedRecording,

        /// <summary>
        /// PERIODE Nombre de nais-momifiés
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 138)]
        PeriodNumberMummies,

        /// <summary>
        /// PERIODE Nombre de nés-vivants par mise-bas
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 139)]
        PeriodNumberLiveBornPerFarrowing,

        /// <summary>
        /// PERIODE Nombre de nés-morts par mise-bas
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 140)]
        PeriodNumberStillBornPerFarrowing,

        /// <summary>
        /// PERIODE Nombre de nés-totaux par mise-bas
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 141)]
        PeriodNumberTotalBornPerFarrowing,

        /// <summary>
        /// PERIODE Nombre de nais-momifiés par mise-bas
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 142)]
        PeriodNumberMummifiedPerFarrowing,
    
        /// <summary>
        /// PERIODE Nombre de nés-totaux et de nais-momifiés par mise-bas
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 143)]
        PeriodNumberTotalBornAndMummifiedPerFarrowing,

        /// <summary>
        /// PERIODE Taux d'enregistrement du poids des nés-vivants
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 144)]
        PeriodLiveBornWeightRecordingRate,

        /// <summary>
        /// PERIODE Poids moyen des nés-vivants
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 145)]
        PeriodLiveBornAverageWeight,

        /// <summary>
        /// PERIODE Nombre de sevrages
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 146)]
        PeriodNumberWeanings,

        /// <summary>
        /// PERIODE Pourcentage de sevrages de primipares
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 147)]
        PeriodFirstParityWeaningsRate,

        /// <summary>
        /// PERIODE Nombre de sevrages adoptifs
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 148)]
        PeriodNumberAdoptiveWeanings,

        /// <summary>
        /// PERIODE Nombre de sevrages artificiels
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 149)]
        PeriodNumberArtificialWeanings,

        /// <summary>
        /// PERIODE Rang moyen à la sortie
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 150)]
        PeriodWeaningAverageParity,

        /// <summary>
        /// PERIODE Nombre de sevrés
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 151)]
        PeriodNumberTotalWeanedBy,

        /// <summary>
        /// PERIODE Nombre de sevrés aux sevrages
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 152)]
        PeriodNumberWeaningWeanedBy,

        /// <summary>
        /// PERIODE Pourcentage de sevrés aux sevrages
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 153)]
        PeriodWeaningWeanedByRate,

        /// <summary>
        /// PERIODE Nombre de sevrés aux sevrages adoptifs
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 154)]
        PeriodNumberAdoptiveWeaningWeanedBy,

        /// <summary>
        /// PERIODE Pourcentage de sevrés aux sevrages adoptifs
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 155)]
        PeriodAdoptiveWeaningWeanedByRate,

        /// <summary>
        /// PERIODE Nombre de sevrés aux sevrages artificiels
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 156)]
        PeriodNumberArtificialWeaningWeanedBy,

        /// <summary>
        /// PERIODE Pourcentage de sevrés aux sevrages artificiels
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 157)]
        PeriodArtificialWeaningWeanedByRate,

        /// <summary>
        /// PERIODE Nombre d'adoptés
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 158)]
        PeriodNumberTotalAdopted,

        /// <summary>
        /// PERIODE Nombre de retirés
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 159)]
        PeriodNumberTotalRemoved,

        /// <summary>
        /// PERIODE Solde adoptés-retires
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 160)]
        PeriodAdoptedRemovedBalance,

        /// <summary>
        /// PERIODE Solde adoptés-retires sur pourcentage de sevrés
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 161)]
        PeriodAdoptedRemovedBalanceOnWeanedByRate,

        /// <summary>
        /// PERIODE Nombre moyen de sevrés par sevrage (tous)
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 162)]
        PeriodNumberTotalWeanedByPerWeaning,

        /// <summary>
        /// PERIODE Nombre moyen de sevrés par sevrage (sevrages naturel)
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 163)]
        PeriodNumberWeaningWeanedByPerWeaning,

        /// <summary>
        /// PERIODE Nombre moyen de sevrés par sevrage (sevrages adoptifs)
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 164)]
        PeriodNumberAdoptiveWeaningWeanedByPerAdoptiveWeaning,

        /// <summary>
        /// PERIODE Poids moyen des sevrés
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 165)]
        PeriodTotalWeanedByAverageWeight,

        /// <summary>
        /// PERIODE Age moyen des sevrés
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 166)]
        PeriodTotalWeanedByAverageAge,

        /// <summary>
        /// PERIODE Durée moyenne de lactation
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 167)]
        PeriodAverageLactationDuration,

        /// <summary>
        /// PERIODE Pertes d'élevage sur les nés-vivants (%)
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 168)]
        PeriodLossPercentageOnLiveBorn,
        
        /// <summary>
        /// PERIODE Pertes d'élevage sur les nés-totaux (%)
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 169)]
        PeriodLossPercentageOnTotalBorn,
        
        /// <summary>
        /// PERIODE Taux d'enregistrement des saillies
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 170)]
        PeriodCoveringRecordingRate,

        /// <summary>
        /// PERIODE Statut des saillies - Description fonctionnelle : 
        /// 	- Réponse = Oui : Calcul effectué
        /// 	- Réponse = Non : Conditions non réunies pour le calcul
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 171)]
        PeriodStatusCoveringRecording,

        /// <summary>
        /// PERIODE Nombre de saillies en UP réelle qualifiées
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 172)]
        PeriodNumberCoveringInUPRealQualified,

        /// <summary>
        /// PERIODE Nombre de saillies en UP réelle non fécondantes
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 173)]
        PeriodNumberCoveringInUPRealNotFertilizing,

        /// <summary>
        /// PERIODE Nombre de saillies en UP réelle fécondantes
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 174)]
        PeriodNumberCoveringInUPRealFertilizing,

        /// <summary>
        /// PERIODE Taux de saillies fécondantes
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 175)]
        PeriodFertilizingCoveringRate,

        /// <summary>
        /// PERIODE Nombre de saillies de retour
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 176)]
        PeriodNumberShiftedCovering,

        /// <summary>
        /// PERIODE Nombre de saillies de retour ayant suivi immédiatement le sevrage précédent
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 177)]
        PeriodNumberShiftedFirstCovering,

        /// <summary>
        /// PERIODE Nombre de saillies de retour ayant suivi immédiatement le sevrage précédent qualifiées
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 178)]
        PeriodNumberQualifiedShiftedFirstCovering,

        /// <summary>
        /// PERIODE Nombre de saillies de retour ayant suivi immédiatement le sevrage précédent fécondantes
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 179)]
        PeriodNumberFertilizingShiftedFirstCovering,

        /// <summary>
        /// PERIODE Pourcentage de saillies de retour ayant suivi immédiatement le sevrage précédent fécondantes
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 180)]
        PeriodFertilizingShiftedFirstCoveringRate,

        /// <summary>
        /// PERIODE Nombre d'entervalles sevrage/saillie de retour
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 181)]
        PeriodNumberIntervalWeaningFirstCovering,

        /// <summary>
        /// PERIODE Intervalle moyen sevrage/saillie de retour
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 182)]
        PeriodAverageIntervalWeaningFirstCovering,

        /// <summary>
        /// PERIODE Nombre d'entervalles sevrage/saillie de retour en tranche [5, 6]
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 183)]
        PeriodNumberIntervalWeaningFirstCoveringRange1,

        /// <summary>
        /// PERIODE Nombre d'entervalles sevrage/saillie de retour en tranche [7, 11]
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 184)]
        PeriodNumberIntervalWeaningFirstCoveringRange2,

        /// <summary>
        /// PERIODE Nombre d'entervalles sevrage/saillie de retour sup? à 11 jours
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 185)]
        PeriodNumberIntervalWeaningFirstCoveringRange3,
        
        /// <summary>
        /// PERIODE Nombre d'entervalles sevrage/saillie de retour fécondant
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 186)]
        PeriodNumberIntervalWeaningFertilizingCovering,
        
        /// <summary>
        /// PERIODE Intervalle moyen sevrage/saillie de retour fécondant
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 187)]
        PeriodAverageIntervalWeaningFertilizingCovering,

        /// <summary>
        /// PERIODE Nombre d'entervalles sevrage/saillie de retour fécondant en tranche [3; 7]
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 188)]
        PeriodNumberIntervalWeaningFertilizingCoveringRange1,

        /// <summary>
        /// PERIODE Nombre d'entervalles sevrage/saillie de retour fécondant en tranche [8; 13[
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 189)]
        PeriodNumberIntervalWeaningFertilizingCoveringRange2,

        /// <summary>
        /// PERIODE Nombre d'entervalles sevrage/saillie de retour fécondant en tranche [13; 21]
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 190)]
        PeriodNumberIntervalWeaningFertilizingCoveringRange3,

        /// <summary>
        /// PERIODE Nombre d'entervalles sevrage/saillie de retour fécondant en tranche [21; 28]
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 191)]
        PeriodNumberIntervalWeaningFertilizingCoveringRange4,

        /// <summary>
        /// PERIODE Nombre d'entervalles sevrage/saillie de retour fécondant en tranche [28; 34]
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 192)]
        PeriodNumberIntervalWeaningFertilizingCoveringRange5,

        /// <summary>
        /// PERIODE Nombre d'entervalles sevrage/saillie de retour fécondant sup? à 34
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 193)]
        PeriodNumberIntervalWeaningFertilizingCoveringRange6,

        /// <summary>
        /// PERIODE Nombre d'entervalles sevrage/saillie de retour fécondant estimé
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 194)]
        PeriodNumberEstimatedIntervalWeaningFertilizingCovering,
        
        /// <summary>
        /// PERIODE Intervalle moyen sevrage/saillie de retour fécondant estimé
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 195)]
        PeriodAverageEstimatedIntervalWeaningFertilizingCovering,

        /// <summary>
        /// PERIODE Nombre d'entervalles entrée - première saillie sur première parité
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 196)]
        PeriodNumberIntervalEntryFirstCoveringFirstParity,
        
        /// <summary>
        /// PERIODE Intervalle entrée - première saillie sur première parité
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 197)]
        PeriodIntervalEntryFirstCoveringFirstParity,

        /// <summary>
        /// PERIODE Age moyen à la première saillie sur première parité
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 198)]
        PeriodFirstCoveringFirstParityAverageAge,
        
        /// <summary>
        /// PERIODE Solde entrées-sorties de femelles
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 199)]
        PeriodFemalesEntryOutputBalance,

        /// <summary>
        /// PERIODE Nombre de femelles de réforme
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 200)]
        PeriodNumberReformedFemales,

        /// <summary>
        /// PERIODE Nombre de femelles de réforme à l'entrée
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 201)]
        PeriodNumberReformedFemalesOnEntry,

        /// <summary>
        /// PERIODE Nombre de femelles de réforme à la saillie
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 202)]
        PeriodNumberReformedFemalesOnCovering,

        /// <summary>
        /// PERIODE Nombre de femelles de réforme à l'avortement
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 203)]
        PeriodNumberReformedFemalesOnAbortion,

        /// <summary>
        /// PERIODE Nombre de femelles de réforme au sevrage
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 204)]
        PeriodNumberReformedFemalesOnWeaning,

        /// <summary>
        /// PERIODE Nombre de femelles vendues
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 205)]
        PeriodNumberSoldFemales, 

        /// <summary>
        /// PERIODE Nombre de femelles mortes
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 206)]
        PeriodNumberDeadFemales,

        /// <summary>
        /// PERIODE Taux annuel de reforme des femelles
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 207)]
        PeriodAnnualCullingRate,

        /// <summary>
        /// PERIODE Taux annuel de deces de femelles vendues
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 208)]
        PeriodAnnualSoldFemalesRate,

        /// <summary>
        /// PERIODE Taux annuel de deces de femelles mortes
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 209)]
        PeriodAnnualDeadFemalesRate,
        
        /// <summary>
        /// PERIODE Nombre  de témoins de réforme
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 210)]
        PeriodNumberReformedGilts,
        
        /// <summary>
        /// PERIODE Nombre de témoins mortes
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 211)]
        PeriodNumberDeadGilts,

        /// <summary>
        /// PERIODE Nombre de truies de réforme
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 212)]
        PeriodNumberReformedSows,

        /// <summary>
        /// PERIODE Nombre de truies mortes
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 213)]
        PeriodNumberDeadSows,

        /// <summary>
        /// PERIODE Rang moyen des femelles de réforme
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 214)]
        PeriodParityReformedFemales,

        /// <summary>
        /// PERIODE Age moyen des femelles de réforme
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 215)]
        PeriodAgeReformedFemales,

        /// <summary>
        /// PERIODE Nombre moyen de mises-bas par truie de réforme
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 216)]
        PeriodParitysNumberPerReformedSow,

        /// <summary>
        /// PERIODE Nombre moyen d'avortements par truie de réforme
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 217)]
        PeriodAbortionsNumberPerReformedSow,

        /// <summary>
        /// PERIODE Intervalle moyen entre le dernier sevrage des truies réformées et la sortie
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 218)]
        PeriodAverageIntervalWeaningOutput,

        /// <summary>
        /// PERIODE Nombre de sevrages sur primipares (rang = 1)
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 219)]
        PeriodNumberFirstParityWeanings,

        /// <summary>
        /// PERIODE Pourcentage de sevrages de rang >= paramètre
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 220)]
        PeriodRankNWeaningsRate, 
        
        /// <summary>
        /// PERIODE Nombre de truies en UP
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 221)]
        PeriodNumberCoveringInUP,
        
        /// <summary>
        /// PERIODE Nombre d'avortements précoces
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 222)]
        PeriodNumberEarlyAbortions,

        /// <summary>
        /// PERIODE Nombre d'avortements tardifs
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 223)]
        PeriodNumberLateAbortions,

        /// <summary>
        /// PERIODE Nombre de verrats de réforme
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 225)]
        PeriodNumberReformedMales,

        /// <summary>
        /// PERIODE Nombre d'entrées (témoins)
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 226)]
        PeriodNumberEntriesGilt,

        /// <summary>
        /// PERIODE Nombre d'entrées (truies)
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 227)]
        PeriodNumberEntriesSow,

        /// <summary>
        /// PERIODE Pourcentage des truies en production sur les femelles présentes
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 228)]
        PeriodSowsInProductionOnFemalesPresentRate,

        /// <summary>
        /// PERIODE Pertes d'élevage sur les sevrés artificiels (%)
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 229)]
        PeriodLossPercentageArtificialWeaning,

        /// <summary>
        /// PERIODE Intervalle d'entrée - saillie prolifique sur première parité
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 230)]
        PeriodIntervalEntryFertilizingCoveringFirstParity,

        #region Carrière

        /// <summary>
        /// CARRIERE Nombre de saillies
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 300)]
        CareerCoveringNumber,

        /// <summary>
        /// CARRIERE Nombre de saillies par rang
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 301)]
        CareerCoveringNumberByParity,

        /// <summary>
        /// CARRIERE Taux de fécondité (%)
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 302)]
        CareerFertilityRate,

        /// <summary>
        /// CARRIERE Intervalle moyen sevrage-saillie de retour fécondant
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 348)]
        CareerAverageIntervalWeaningFirstCovering,

        /// <summary>
        /// CARRIERE Intervalle sevrage-saillie de retour fécondant
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 303)]
        CareerIntervalWeaningFirstCovering,
    
        /// <summary>
        /// CARRIERE Intervalle moyen sevrage-saillie de retour fécondant
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 349)]
        CareerAverageIntervalWeaningFertilizingCovering,

        /// <summary>
        /// CARRIERE Intervalle sevrage-saillie de retour fécondant
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 304)]
        CareerIntervalWeaningFertilizingCovering,
        
        /// <summary>
        /// CARRIERE Intervalle moyen entrée-première saillie sur première parité
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 350)]
        CareerIntervalEntryFirstCoveringFirstParity,

        /// <summary>
        /// CARRIERE Intervalle moyen entrée-saillie fécondante sur première parité
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 351)]
        CareerIntervalEntryFertilizingCoveringFirstParity,
        
        /// <summary>
        /// CARRIERE Age moyen à la première saillie sur première parité
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 352)]
        CareerFirstCoveringFirstParityAge,
        
        /// <summary>
        /// CARRIERE Sortie avortée (N° de rang de la femelle en tardif)
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 353)]
        CareerLateAbortionParityNumber,

        /// <summary>
        /// CARRIERE Sortie avortée (N° de rang de la femelle en mise-bas)
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 305)]
        CareerFarrowingParityNumber,
        
        /// <summary>
        /// CARRIERE Taux de mise-bas
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 306)]
        CareerFarrowingRate,
        
        /// <summary>
        /// CARRIERE Age moyen à la première mise-bas sur première parité
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 354)]
        CareerFarrowingFirstParityAge,
        
        /// <summary>
        /// CARRIERE Age moyen à la mise bas de la femelle
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 355)]
        CareerFarrowingParityAge,
        
        /// <summary>
        /// CARRIERE Durée moyenne de gestation
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 356)]
        CareerAveragePregnancyDuration,
        
        /// <summary>
        /// CARRIERE Durée de gestation
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 357)]
        CareerPregnancyDuration,
        
        /// <summary>
        /// CARRIERE Durée moyenne de lactation
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 358)]
        CareerAverageLactationDuration,

        /// <summary>
        /// CARRIERE Durée de lactation
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 359)]
        CareerLactationDuration,

        /// <summary>
        /// CARRIERE Intervalle moyen mise-bas-mise-bas suivante
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 360)]
        CareerAverageIntervalBetweenFarrowings,

        /// <summary>
        /// CARRIERE Intervalle mise-bas-mise-bas suivante
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 307)]
        CareerIntervalBetweenFarrowings,

        /// <summary>
        /// CARRIERE Nombre de nés-vivants
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 344)]
        CareerLiveBornNumber,

        /// <summary>
        /// CARRIERE Nombre de nés-vivants par rang
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 308)]
        CareerLivebornByParity,

        /// <summary>
        /// CARRIERE pourcentage de nés-vivants à poids enregistré
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 309)]
        CareerPercentageOfLiveBornWithWeight,

        /// <summary>
        /// CARRIERE Valeur moyenne du poids des nés-vivants
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 310)]
        CareerLiveBornWeightAverageValue,
        
        /// <summary>
        /// CARRIERE Taux d'enregistrement du sexe des nés-vivants
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 311)]
        CareerRecordingRateLiveBornSex,
        
        /// <summary>
        /// CARRIERE Nombre de nés-vivants mâles
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 340)]
        CareerMaleLiveBornNumber,

        /// <summary>
        /// CARRIERE Nombre de nés-vivants mâles par rang
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 312)]
        CareerMaleLiveBornByParity,

        /// <summary>
        /// CARRIERE Nombre de nés-vivants femelles
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 341)]
        CareerFemaleLiveBornNumber,

        /// <summary>
        /// CARRIERE Nombre de nés-vivants femelles par rang
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 313)]
        CareerFemaleLiveBornByParity,
        
        /// <summary>
        /// CARRIERE Taux d'enregistrement des nés nés-gardés
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 361)]
        CareerRecordingRateKept,
        
        /// <summary>
        /// CARRIERE Nombre de nés-gardés
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 342)]
        CareerKeptNumber,

        /// <summary>
        /// CARRIERE Nombre de nés-gardés par rang
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 318)]
        CareerKeptByParity,

        /// <summary>
        /// CARRIERE Nombre de nés-morts
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 343)]
        CareerStillBornNumber,

        /// <summary>
        /// CARRIERE Nombre de nés-morts par rang
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 314)]
        CareerStillBornByParity,

        /// <summary>
        /// CARRIERE Taux d'enregistrement des nais-momifiés
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 315)]
        CareerRecordingRateMummified,

        /// <summary>
        /// CARRIERE Nombre de nais-momifiés 
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 317)]
        CareerMummifiedNumber,

        /// <summary>
        /// CARRIERE Nombre de nais-momifiés par rang
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 316)]
        CareerMummifiedByParity,
        
        /// <summary>
        /// CARRIERE Nombre de nés totaux 
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 345)]
        CareerTotalBornNumber,

        /// <summary>
        /// CARRIERE Nombre de nés-totaux par rang
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 320)]
        CareerTotalBornByParity,
        
        /// <summary>
        /// CARRIERE Pourcentage de nés-morts sur nés-totaux
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 321)]
        CareerPercentageOfStillBornOnTotalBorn,
        
        /// <summary>
        /// CARRIERE Nombre de sevrages
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 322)]
        CareerWeaningParityNumber,
        
        /// <summary>
        /// CARRIERE Solde adoptés-retires sur nombre de sevrages naturels
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 362)]
        CareerWeaningAdoptedRemovedBalance,

        /// <summary>
        /// CARRIERE Solde adoptés-retires sur nombre de sevrages adoptifs
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 363)]
        CareerAdoptiveWeaningAdoptedRemovedBalance,
        
        /// <summary>
        /// CARRIERE Solde adoptés-retires sur nombre de sevrés
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 364)]
        CareerAdoptedRemovedTotalBalance,
        
        /// <summary>
        /// CARRIERE Nombre de sevrés aux sevrages
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 365)]
        CareerWeaningWeanedByNumber,
        
        /// <summary>
        /// CARRIERE Nombre de sevrés aux sevrages adoptifs
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 366)]
        CareerAdoptiveWeaningWeanedByNumber,
        
        /// <summary>
        /// CARRIERE Nombre de sevrés total
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 367)]
        CareerWeanedByTotalNumber,

        /// <summary>
        /// CARRIERE Nombre de sevrés par rang
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 323)]
        CareerWeanedByByParity,

        /// <summary>
        /// CARRIERE Age moyen des sevrés
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 324)]
        CareerWeanedByAgeAverageValue,

        /// <summary>
        /// CARRIERE Poids moyen des sevrés
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 325)]
        CareerWeanedByWeightAverageValue,
        
        /// <summary>
        /// CARRIERE Pertes d'élevage sur nés vivants
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 368)]
        CareerEarlyLossRateOnLiveBorn,

        /// <summary>
        /// CARRIERE Pertes d'élevage sur nés vivants artificiels (%)
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 326)]
        CareerLossRateOnLiveBorn,

        /// <summary>
        /// CARRIERE Pertes d'élevage sur nés vivants artificiels (%)
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 327)]
        CareerLossRateOnTotalBorn,

        /// <summary>
        /// CARRIERE Nombre de mises-bas par année
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 328)]
        CareerParitysByYear,

        /// <summary>
        /// CARRIERE Nombre de nés-vivants par année
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 329)]
        CareerLiveBornByYear,

        /// <summary>
        /// CARRIERE Nombre de nés-totaux par année
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 330)]
        CareerTotalBornByYear,

        /// <summary>
        /// CARRIERE Nombre de sevrés par année
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 331)]
        CareerWeanedByByYear,

        /// <summary>
        /// CARRIERE Age à la sortie
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 369)]
        CareerOutputAge,

        /// <summary>
        /// CARRIERE Rang à la sortie
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 370)]
        CareerOutputParity,
        
        /// <summary>
        /// CARRIERE Interval entre le dernier sevrage et la sortie
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 347)]
        CareerIntervalLastWeaningOutput,
        
        /// <summary>
        /// CARRIERE Nombre de jours de production
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 332)]
        CareerPeriodProductionDays,

        /// <summary>
        /// CARRIERE Nombre de jours avant première saillie
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 333)]
        CareerPeriodBeforeFirstCoveringDays,

        /// <summary>
        /// CARRIERE Nombre de jours avant première saillie
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 334)]
        CareerPeriodBeforeFertilizingCoveringDays,

        /// <summary>
        /// CARRIERE Nombre de jours de gestation atrophique
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 335)]
        CareerPeriodAbortionPregnancyDays,

        /// <summary>
        /// CARRIERE Nombre de jours de gestation
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 336)]
        CareerPeriodPregnancyDays,

        /// <summary>
        /// CARRIERE Nombre de jours de lactation 
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 337)]
        CareerPeriodLactationDays,

        /// <summary>
        /// CARRIERE Nombre de jours d'attente de saillie
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 338)]
        CareerPeriodWaitingCoveringDays,

        /// <summary>
        /// CARRIERE Nombre de jours avant la sortie
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 339)]
        CareerPeriodBeforeOutPutDays,

        /// <summary>
        /// CARRIERE Nombre de jours productifs
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 371)]
        CareerProductiveDaysNumber,
        
        /// <summary>
        /// CARRIERE Nombre de jours non productifs
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 346)]
        CareerUnproductiveDaysNumber,

        /// <summary>
        /// CARRIERE Nombre de jours non productifs par rang
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 319)]
        CareerUnproductiveDaysByParity,

        /// <summary>
        /// CARRIERE Nombre de calamiteux par rang
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 372)]
        CareerDeadByParity,
        
        /// <summary>
        /// CARRIERE Nombre de calamiteux
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 373)]
        CareerDeadTotalNumber,

        /// <summary>
        /// CARRIERE Nombre de sevrés calamiteux au sevrage
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 374)]
        CareerWeaningDeadNumber,

        /// <summary>
        /// CARRIERE Nombre de sevrés calamiteux aux sevrages adoptifs
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 375)]
        CareerAdoptiveWeaningDeadNumber,
        
        /// <summary>
        /// CARRIERE Age du geniteur
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 376)]
        CareerBreederAge,

        #endregion

        #region Lot

        /// <summary>
        /// LOT Date des saillies
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 500)]
        BatchCoveringDate,

        /// <summary>
        /// LOT Date des mises bas
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 501)]
        BatchFarrowingDate,

        /// <summary>
        /// LOT Date des derniers sevrages
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 502)]
        BatchLastWeaningDate,

        /// <summary>
        /// LOT Date théorique du sevrage
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 562)]
        BatchTheoricalWeaningDate,

        /// <summary>
        /// LOT Nombre de saillies
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 503)]
        BatchCoveringNumber,
        
        /// <summary>
        /// LOT Nombre de saillies de têmoins
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 504)]
        BatchCoveringGiltNumber,

        /// <summary>
        /// LOT Age moyen à la saillie
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 505)]
        BatchCoveringAverageAgeGilt,

        /// <summary>
        /// LOT Taux de premières saillies
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 506)]
        BatchFirstCoveringRate,

        /// <summary>
        /// LOT Taux de saillies fécondantes
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 507)]
        BatchFertilizingCoveringRate,

        /// <summary>
        /// LOT Nombre de saillies fécondantes
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 508)]
        BatchFertilizingCoveringNumber,

        /// <summary>
        /// LOT Nombre de saillies douteuse
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 509)]
        BatchUndefinedCoveringNumber,

        /// <summary>
        /// LOT Nombre de saillies non fécondantes
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 510)]
        BatchNotFertilizingCoveringNumber,

        /// <summary>
        /// LOT Nombre de saillies en cours d'évaluation
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 511)]
        BatchCoveringOnCoveringNumber,

        /// <summary>
        /// LOT Nombre d'échographies vides
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 512)]
        BatchEmptyUltrasonographyNumber,

        /// <summary>
        /// LOT Nombre de réforme pour échographie vide
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 513)]
        BatchEmptyReformedFemaleNumber,

        /// <summary>
        /// LOT Nombre d'avortements
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 516)]
        BatchAbortionNumber,

        /// <summary>
        /// LOT Nombre de mise-bas
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 517)]
        BatchFarrowingNumber,

        /// <summary>
        /// LOT Nombre de mises-bas de premipares
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 518)]
        BatchFarrowingFirstParityNumber,

        /// <summary>
        /// LOT Nombre de nés totaux de premipares
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 519)]
        BatchTotalBornByFirstParity,

        /// <summary>
        /// LOT Nombre de nés morts de premipares
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 520)]
        BatchStillbornByFirstParity,

        /// <summary>
        /// LOT Nombre de nés-vivants de premipares
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 521)]
        BatchLivebornByFirstParity,

        /// <summary>
        /// LOT Age moyen à la mise-bas de premipares
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 522)]
        BatchFarrowingAverageAgeFirstParity,

        /// <summary>
        /// LOT Taux de mises-bas
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 523)]
        BatchFarrowingRate,

        /// <summary>
        /// LOT Nombre de nés totaux
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 526)]
        BatchTotalBornNumber,

        /// <summary>
        /// LOT Nombre de nés-vivants
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 527)]
        BatchLivebornNumber,

        /// <summary>
        /// LOT Nombre de nés-vivants mâles
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 528)]
        BatchMaleLivebornNumber,

        /// <summary>
        /// LOT Nombre de nés-vivants femelles
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 529)]
        BatchFemaleLivebornNumber,

        /// <summary>
        /// LOT NOmbre de nés-gardés
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 530)]
        BatchKeptNumber,

        /// <summary>
        /// LOT Nombre de nés-morts
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 531)]
        BatchStillbornNumber,

        /// <summary>
        /// LOT Nombre de nais-momifiés
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 532)]
        BatchMummifiedNumber,

        /// <summary>
        /// LOT Pourcentage de nés-morts sur nés-totaux
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 533)]
        BatchStillbornOnTotalBornRate,

        /// <summary>
        /// LOT Pertes d'élevage sur nés-vivants artificiels
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 534)]
        BatchEarlyLossRateOnLiveborn,

        /// <summary>
        /// LOT Poids moyen à la naissance
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 535)]
        BatchLivebornWeightAverageValue,

        /// <summary>
        /// LOT Solde adoptés-retirés
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 537)]
        BatchAdoptedRemovedBalance,

        /// <summary>
        /// LOT Nombre de sevrés totaux
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 564)]
        BatchTotalWeaningNumber,

        /// <summary>
        /// LOT Nombre de sevrages
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 538)]
        BatchWeaningNumber,

        /// <summary>
        /// LOT Nombre de sevrages adoptifs
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 539)]
        BatchAdoptiveWeaningNumber,

        /// <summary>
        /// LOT Nombre de sevrages artificiels
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 540)]
        BatchArtificialWeaningNumber,

        /// <summary>
        /// LOT Nombre de sevrés aux sevrages
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 541)]
        BatchWeaningWeanedByNumber,

        /// <summary>
        /// LOT Nombre de sevrés aux sevrages adoptifs
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 542)]
        BatchPartialWeaningWeanedByNumber,

        /// <summary>
        /// LOT Nombre de sevrés sur sevrages de primipares
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 543)]
        BatchWeaningWeanedByFirstParity,

        /// <summary>
        /// LOT Nombre de sevrés 
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 544)]
        BatchTotalWeanedByNumber,

        /// <summary>
        /// LOT Nombre de sevrés aux sevrages artificiels
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 545)]
        BatchAdoptiveWeaningWeanedByNumber,

        /// <summary>
        /// LOT Nombre de sevrés aux sevrages artificiels
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 546)]
        BatchArtificialWeaningWeanedByNumber,

        /// <summary>
        /// LOT Pertes d'élevage sur nés-vivants
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 547)]
        BatchLossRateOnLiveborn,

        /// <summary>
        /// LOT Pertes d'élevage sur sevrés artificiels
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 548)]
        BatchLossRateOnArtificialWeaning,
        
        /// <summary>
        /// LOT Pertes d'élevage sur nés-totaux
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 549)]
        BatchLossRateOnTotalBorn,

        /// <summary>
        /// LOT Age moyen des sevrés
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 550)]
        BatchWeanedByAgeAverageValue,

        /// <summary>
        /// LOT Poids moyen des sevrés
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 551)]
        BatchWeanedByWeightAverageValue,

        /// <summary>
        /// LOT Nombre de sevrés par année
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 554)]
        BatchWeanedByByYear,

        /// <summary>
        /// LOT Nombre de nais-momifiés par rang
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 555)]
        BatchMummifiedByParity,

        /// <summary>
        /// LOT Nombre de nés totaux par rang
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 556)]
        BatchTotalBornByParity,

        /// <summary>
        /// LOT Nombre de nés-morts par rang
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 557)]
        BatchStillbornByParity,

        /// <summary>
        /// LOT Nombre de nés-vivants par rang
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 558)]
        BatchLivebornByParity,
        
        /// <summary>
        /// LOT Nombre de nés-gardés par rang
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 563)]
        BatchKeptByParity,

        /// <summary>
        /// LOT Nombre de sevrés par rang
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 559)]
        BatchWeaningWeanedByByParity,

        /// <summary>
        /// LOT Nombre de sevrés par rang
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 560)]
        BatchTotalWeanedByByParity,

        /// <summary>
        /// LOT Nombre de femmelles de réforme aux sevrages
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 561)]
        BatchReformedFemalesOnWeaningNumber,

        #endregion

        #region Retour de mises-bas

        /// <summary>
        /// Analyse des retours de mise bas - Nombre total de saillies
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 600)]
        ReturnAnalysisCoveringNumber,

        /// <summary>
        /// Analyse des retours de mise bas - Nombre de saillies fécondantes ayant suivi immédiatement le sevrage
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 601)]
        ReturnAnalysisQualifiedCoveringNumber,

        /// <summary>
        /// Analyse des retours de mise bas - Nombre de saillies de retour
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 602)]
        ReturnAnalysisCoveringOnCoveringNumber,

        /// <summary>
        /// Analyse des retours de mise bas - Pourcentage de saillies de retour
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 603)]
        ReturnAnalysisCoveringOnCoveringRate,

        /// <summary>
        /// Analyse des retours de mise bas - Pourcentage de saillies de retour
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 604)]
        ReturnAnalysisCoveringOnCoveringPercentage,

        /// <summary>
        /// Analyse des retours de mise bas - Nombre d'intervalles sevrage/saillie de retour
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 605)]
        ReturnAnalysisCoveringOnCoveringInterval,

        /// <summary>
        /// Analyse des retours de mise bas - Intervalle sevrage/saillie de retour
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 606)]
        ReturnAnalysisCoveringOnCoveringAverageInterval,

        /// <summary>
        /// Analyse des retours de mise bas - Pourcentage de saillies régulières/irrégulières
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 607)]
        ReturnAnalysisRegularOnIrregularRate,

        /// <summary>
        /// Analyse des retours de mise bas - Pourcentage de saillies régulières de 21 jours/saillies régulières de 42 jours
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 608)]
        ReturnAnalysisRegular21OnRegular42Rate,

        /// <summary>
        /// Analyse des retours de mise bas - Nombre de premières saillies
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 609)]
        ReturnAnalysisCoveringOnFirstCoveringNumber,

        /// <summary>
        /// Analyse des retours de mise bas - Intervalle de retour en première saillie
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 610)]
        ReturnAnalysisWeaningFirstCoveringInterval,

        /// <summary>
        /// Analyse des retours de mise bas - Intervalle moyen de retour en première saillie
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 611)]
        ReturnAnalysisWeaningFirstCoveringAverageInterval,

        #endregion

        /// <summary>
        /// Suivi d'activité - Nombre de saillies
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 700)]
        ActivityFollowUpCoveringNumber,

        /// <summary>
        /// Suivi d'activité - Nombre de saillies en truie
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 701)]
        ActivityFollowUpCoveringSowNumber,

        /// <summary>
        /// Suivi d'activité - Nombre de saillies en témoin
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 702)]
        ActivityFollowUpCoveringGiltNumber,

        /// <summary>
        /// Suivi d'activité - Intervalle moyen sevrage/saillie de retour fécondant
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 703)]
        ActivityFollowUpIntervalWeaningFirstCovering,

        /// <summary>
        /// Suivi d'activité - Pourcentage de retour
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 704)]
        ActivityFollowUpReturn,

        /// <summary>
        /// Suivi d'activité - Pourcentage de saillies fécondantes
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 705)]
        ActivityFollowUpFertilizingCoveringRate,

        /// <summary>
        /// Suivi d'activité - Nombre d'avortements
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 706)]
        ActivityFollowUpAbortionNumber,

        /// <summary>
        /// Suivi d'activité - Nombre de mise-bas
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 707)]
        ActivityFollowUpFarrowingNumber,

        /// <summary>
        /// Suivi d'activité - Pourcentage de mises-bas sur saillies
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 708)]
        ActivityFollowUpFarrowingsOnCoveringsRate,

        /// <summary>
        /// Suivi d'activité - Nombre de nés totaux
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 709)]
        ActivityFollowUpTotalBornNumber,

        /// <summary>
        /// Suivi d'activité - Nombre de nés totaux par mise-bas
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 710)]
        ActivityFollowUpTotalBornPerFarrowing,

        /// <summary>
        /// Suivi d'activité - Nombre de nés-vivants
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 711)]
        ActivityFollowUpLiveBornNumber,

        /// <summary>
        /// Suivi d'activité - Nombre de nés-vivants par mise-bas
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 712)]
        ActivityFollowUpLiveBornPerFarrowing,

        /// <summary>
        /// Suivi d'activité - Nombre de nés-morts
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 713)]
        ActivityFollowUpStillBornNumber,

        /// <summary>
        /// Suivi d'activité - Nombre de nés-morts par mise-bas
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 714)]
        ActivityFollowUpStillBornPerFarrowing,

        /// <summary>
        /// Suivi d'activité - Pourcentage nés-morts sur nés-totaux
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 715)]
        ActivityFollowUpStillBornOnTotalBornRate,

        /// <summary>
        /// Suivi d'activité - Nombre de nais-momifiés
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 716)]
        ActivityFollowUpMummiesNumber,

        /// <summary>
        /// Suivi d'activité - Nombre de nais-momifiés par mise-bas
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 717)]
        ActivityFollowUpMummifiedPerFarrowing,

        /// <summary>
        /// Suivi d'activité - Nombre de nés-gardés
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 718)]
        ActivityFollowUpKeptNumber,

        /// <summary>
        /// Suivi d'activité - Nombre de nés-gardés par mise-bas
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 719)]
        ActivityFollowUpKeptByParity,

        /// <summary>
        /// Suivi d'activité - Nombre de morts en lactation
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 720)]
        ActivityFollowUpDeadNumber,

        /// <summary>
        /// Suivi d'activité - Nombre de sevrages
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 721)]
        ActivityFollowUpWeaningNumber,

        /// <summary>
        /// Suivi d'activité - Nombre de sevrages adoptifs
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 722)]
        ActivityFollowUpAdoptiveWeaningNumber,

        /// <summary>
        /// Suivi d'activité - Nombre de sevrages artificiels
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 729)]
        ActivityFollowUpArtificialWeaningNumber,

        /// <summary>
        /// Suivi d'activité - Nombre de sevrés
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 723)]
        ActivityFollowUpWeanedByNumber,

        /// <summary>
        /// Suivi d'activité - Nombre de sevrés par mise-bas
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 724)]
        ActivityFollowUpTotalWeanedByPerWeaning,

        /// <summary>
        /// Suivi d'activité - Pertes d'élevage sur les nés-vivants
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 725)]
        ActivityFollowUpLossPercentageOnLiveBorn,

        /// <summary>
        /// Suivi d'activité - Nombre cumulé de sevrés
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 726)]
        ActivityFollowUpCumulativeWeanedBy,

        /// <summary>
        /// Suivi d'activité - Nombre cumulé de sevrés - Objectif
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 727)]
        ActivityFollowUpCumulativeWeanedByTarget,

        /// <summary>
        /// Suivi d'activité - Nombre de sevrés - Ecart
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 728)]
        ActivityFollowUpWeanedByGap,

        /// <summary>
        /// Suivi d'activité - Femelles en lot
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 730)]
        ActivityFollowUpLiveStockFemaleNumber,

        /// <summary>
        /// Suivi d'activité - Entrées en lot
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 731)]
        ActivityFollowUpEntryFemaleNumber,

        /// <summary>
        /// Suivi d'activité - Sorties en lot
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 732)]
        ActivityFollowUpOutputFemaleNumber,

        /// <summary>
        /// Suivi d'activité - Sorties mortes en lot
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 733)]
        ActivityFollowUpOutputFemaleDeadNumber,

        /// <summary>
        /// Suivi de localisation des truies - Nombre de saillies
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 800)]
        LocalizationFollowUpCoveringNumber,

        /// <summary>
        /// Suivi de localisation des truies - Nombre de saillies en truie
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 801)]
        LocalizationFollowUpCoveringSowNumber,

        /// <summary>
        /// Suivi de localisation des truies - Nombre de saillies en témoin
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 802)]
        LocalizationFollowUpCoveringGiltNumber,

        /// <summary>
        /// Suivi de localisation des truies - Intervalle moyen sevrage/saillie de retour fécondant
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 803)]
        LocalizationFollowUpIntervalWeaningFirstCovering,

        /// <summary>
        /// Suivi de localisation des truies - Pourcentage de retour
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 804)]
        LocalizationFollowUpReturn,

        /// <summary>
        /// Suivi de localisation des truies - Pourcentage de saillies fécondantes
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 805)]
        LocalizationFollowUpFertilizingCoveringRate,

        /// <summary>
        /// Suivi de localisation des truies - Nombre d'avortements
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 806)]
        LocalizationFollowUpAbortionNumber,

        /// <summary>
        /// Suivi de localisation des truies - Nombre de mise-bas
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 807)]
        LocalizationFollowUpFarrowingNumber,

        /// <summary>
        /// Suivi de localisation des truies - Pourcentage de mises-bas sur saillies
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 808)]
        LocalizationFollowUpFarrowingsOnCoveringsRate,

        /// <summary>
        /// Suivi de localisation des truies - Nombre de nés totaux
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 809)]
        LocalizationFollowUpTotalBornNumber,

        /// <summary>
        /// Suivi de localisation des truies - Nombre de nés totaux par mise-bas
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 810)]
        LocalizationFollowUpTotalBornPerFarrowing,

        /// <summary>
        /// Suivi de localisation des truies - Nombre de nés-vivants
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 811)]
        LocalizationFollowUpLiveBornNumber,

        /// <summary>
        /// Suivi de localisation des truies - Nombre de nés-vivants par mise-bas
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 812)]
        LocalizationFollowUpLiveBornPerFarrowing,

        /// <summary>
        /// Suivi de localisation des truies - Nombre de nés-morts
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 813)]
        LocalizationFollowUpStillBornNumber,

        /// <summary>
        /// Suivi de localisation des truies - Nombre de nés-morts par mise-bas
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 814)]
        LocalizationFollowUpStillBornPerFarrowing,

        /// <summary>
        /// Suivi de localisation des truies - Pourcentage nés-morts sur nés-totaux
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 815)]
        LocalizationFollowUpStillBornOnTotalBornRate,

        /// <summary>
        /// Suivi de localisation des truies - Nombre de nais-momifiés
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 816)]
        LocalizationFollowUpMummiesNumber,

        /// <summary>
        /// Suivi de localisation des truies - Nombre de nais-momifiés par mise-bas
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 817)]
        LocalizationFollowUpMummifiedPerFarrowing,

        /// <summary>
        /// Suivi de localisation des truies - Nombre de nés-gardés
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 818)]
        LocalizationFollowUpKeptNumber,

        /// <summary>
        /// Suivi de localisation des truies - Nombre de nés-gardés par mise-bas
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 819)]
        LocalizationFollowUpKeptByParity,

        /// <summary>
        /// Suivi de localisation des truies - Nombre de morts en lactation
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 820)]
        LocalizationFollowUpDeadNumber,

        /// <summary>
        /// Suivi de localisation des truies - Nombre de sevrages
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 821)]
        LocalizationFollowUpWeaningNumber,
        
        /// <summary>
        /// Suivi de localisation des truies - Nombre de sevrages adoptifs
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 822)]
        LocalizationFollowUpAdoptiveWeaningNumber,

        /// <summary>
        /// Suivi de localisation des truies - Nombre de sevrages artificiels
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 829)]
        LocalizationFollowUpArtificialWeaningNumber,
        
        /// <summary>
        /// Suivi de localisation des truies - Nombre de sevrés
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 823)]
        LocalizationFollowUpWeanedByNumber,

        /// <summary>
        /// Suivi de localisation des truies - Nombre de sevrés par mise-bas
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 824)]
        LocalizationFollowUpTotalWeanedByPerWeaning,

        /// <summary>
        /// Suivi de localisation des truies - Pertes d'élevage sur les nés-vivants
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 825)]
        LocalizationFollowUpLossPercentageOnLiveBorn,

        /// <summary>
        /// Suivi de localisation des truies - Nombre cumulé de sevrés
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 826)]
        LocalizationFollowUpCumulativeWeanedBy,

        /// <summary>
        /// Suivi de localisation des truies - Nombre cumulé de sevrés - Objectif
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 827)]
        LocalizationFollowUpCumulativeWeanedByTarget,

        /// <summary>
        /// Suivi de localisation des truies - Nombre de sevrés - Ecart
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 828)]
        LocalizationFollowUpWeanedByGap,

        /// <summary>
        /// Analyse de la fécondité - Nombre de saillies
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 900)]
        FertilityAnalysisCoveringNumber,

        /// <summary>
        /// Analyse de la fécondité - Nombre de saillies 1
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 901)]
        FertilityAnalysisCovering1Number,

        /// <summary>
        /// Analyse de la fécondité - Nombre de saillies 2
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 902)]
        FertilityAnalysisCovering2Number,

        /// <summary>
        /// Analyse de la fécondité - Nombre de saillies 3
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 903)]
        FertilityAnalysisCovering3Number,

        /// <summary>
        /// Analyse de la fécondité - Nombre de saillies fécondantes
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 904)]
        FertilityAnalysisFertilizingCoveringNumber,

        /// <summary>
        /// Analyse de la fécondité - Nombre d'échographies positives
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 905)]
        FertilityAnalysisPositiveUltrasonographyNumber,

        /// <summary>
        /// Analyse de la fécondité - Nombre de réforme pour gestation
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 906)]
        FertilityAnalysisPregnantReformedNumber,

        /// <summary>
        /// Analyse de la fécondité - Nombre d'avortements
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 907)]
        FertilityAnalysisAbortionNumber,

        /// <summary>
        /// Analyse de la fécondité - Nombre de mise-bas
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 908)]
        FertilityAnalysisFarrowingNumber,

        /// <summary>
        /// Analyse de la fécondité - Nombre de truies considérées gestantes
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 909)]
        FertilityAnalysisSowConsideredPregnantNumber,

        /// <summary>
        /// Analyse de la fécondité - Nombre de saillies non fécondantes
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 910)]
        FertilityAnalysisNotFertilizingCoveringNumber,

        /// <summary>
        /// Analyse de la fécondité - Nombre de réforme pour échographie vide
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 911)]
        FertilityAnalysisEmptyReformedNumber,

        /// <summary>
        /// Analyse de la fécondité - Saillies régulières de 21 jours
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 912)]
        FertilityAnalysisCoveringOnCovering21Number,

        /// <summary>
        /// Analyse de la fécondité - Saillies régulières de 42 jours
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 913)]
        FertilityAnalysisCoveringOnCovering42Number,

        /// <summary>
        /// Analyse de la fécondité - Autres saillies régulières
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 914)]
        FertilityAnalysisCoveringOnCoveringXNumber,

        /// <summary>
        /// Analyse de la fécondité - Nombre de saillies non qualifiées
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 915)]
        FertilityAnalysisNotQualifiedCoveringNumber,

        /// <summary>
        /// Analyse de la fécondité - Intervalle sevrage saillie fertilisante
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 916)]
        FertilityAnalysisIntervalWeaningFirstCovering,

        /// <summary>
        /// Analyse de la fécondité - Taux de réussite à la saillie
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 917)]
        FertilityAnalysisFertilizingCoveringRate,

        /// <summary>
        /// Analyse de la fécondité - Taux de réussite en 1 saillie
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 918)]
        FertilityAnalysisFertilizingCovering1Rate,

        /// <summary>
        /// Analyse de la fécondité - Taux de réussite en 2 saillies
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 919)]
        FertilityAnalysisFertilizingCovering2Rate,

        /// <summary>
        /// Analyse de la fécondité - Taux de réussite en 3 saillies
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 920)]
        FertilityAnalysisFertilizingCovering3Rate,

        /// <summary>
        /// Analyse de la fécondité - Taux de mise-bas
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 921)]
        FertilityAnalysisFarrowingRate,

        /// <summary>
        /// Analyse de la fécondité - Nombre de nés-totaux par rang
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 922)]
        FertilityAnalysisTotalBornByParity,

        /// <summary>
        /// Analyse de la fécondité - Nombre de nés-morts par rang
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 923)]
        FertilityAnalysisStillBornByParity,

        /// <summary>
        /// Analyse de la fécondité - Nombre de nés-vivants par rang
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 924)]
        FertilityAnalysisLiveBornByParity,

        /// <summary>
        /// Analyse de la fécondité - Nombre d'adoptés
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 925)]
        FertilityAnalysisAdoptedNumber,

        /// <summary>
        /// Analyse de la fécondité - Nombre de retirés
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 926)]
        FertilityAnalysisRemovedNumber,

        /// <summary>
        /// Analyse de la fécondité - Nombre de sevrés
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 927)]
        FertilityAnalysisWeaningNumber,

        /// <summary>
        /// Analyse de la fécondité - Nombre moyen de sevres par rang
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 928)]
        FertilityAnalysisWeanedByByParity,

        /// <summary>
        /// Analyse de la fécondité - Pourcentage de nés-morts sur nés-totaux
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 929)]
        FertilityAnalysisStillBornOnTotalBornRate,

        /// <summary>
        /// Analyse de la fécondité - Pertes d'élevage sur nés-vivants
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 930)]
        FertilityAnalysisLossRateOnLiveBorn,

        /// <summary>
        /// Résultat du traitement des femelles en sortie du quai de mise-bas - Titre bilan de la productivité des truies
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 1000)]
        PeriodProductivityTitle,

        /// <summary>
        /// Résultat du traitement des femelles en sortie du quai de mise-bas - Titre bilan par rang des résultats des truies
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 1001)]
        PeriodParityTitle,

        /// <summary>
        /// Résultat du traitement des femelles en sortie du quai de mise-bas - Titre bilan des résultats de saillies
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 1002)]
        PeriodBreedingTitle,

        /// <summary>
        /// Résultat du traitement des femelles en sortie du quai de mise-bas - Titre bilan des retours de sevrage
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 1003)]
        PeriodReturnTitle,
        
        /// <summary>
        /// Résultat du traitement des femelles en sortie du quai de mise-bas - Titre bilan des mouvements des femelles
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 1004)]
        PeriodRenewalTitle,
        
        /// <summary>
        /// Résultat du traitement des femelles en sortie du quai de mise-bas - Titre analyse des sorties
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 1005)]
        PeriodOutputTitle,
        
        /// <summary>
        /// Résultat du traitement des femelles en sortie du quai de mise-bas - Titre bilan du nombre de sevrés par sevrage
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 1006)]
        PeriodNumberTitle,
        
        /// <summary>
        /// Résultat du traitement des femelles en sortie du quai de mise-bas - Titre bilan des saillies
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 1007)]
        PeriodCoveringTitle,
        
        /// <summary>
        /// Résultat du traitement des femelles en sortie du quai de mise-bas - Titre bilan des mise-bas
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 1008)]
        PeriodFarrowingTitle,
        
        /// <summary>
        /// Résultat du traitement des femelles en sortie du quai de mise-bas - Titre bilan des sevrages
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 1009)]
        PeriodWeaningTitle,

        /// <summary>
        /// Résultat du traitement des femelles en sortie du quai de mise-bas - Titre bilan des saillies par lot
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 1010)]
        BatchCoveringTitle,

        /// <summary>
        /// Résultat du traitement des femelles en sortie du quai de mise-bas - Titre bilan des mises-bas par lot
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 1011)]
        BatchFarrowingTitle,

        /// <summary>
        /// Résultat du traitement des femelles en sortie du quai de mise-bas - Titre bilan des sevrages par lot
        /// </summary>
        [Lanlavik.Data.EnumValueDescriptionAttribute("", 1012)]
        BatchWeaningTitle,
        NumberOfCoveringAnalyzed = ReturnAnalysisCoveringNumber,
        NumberOfQualifiedCovering = ReturnAnalysisQualifiedCoveringNumber,
        NumberOfCoveringOnCovering = ReturnAnalysisCoveringOnCoveringNumber,
        RateOfReturnOnCoveringByParityAndByElevageByDate = ReturnAnalysisCoveringOnCoveringRate,
        RateOfReturnOnCoveringByParityAndByBreedEvent = ReturnAnalysisCoveringOnCoveringPercentage,
        IntervalBetweenCoveringOnCovering = ReturnAnalysisCoveringOnCoveringInterval,
        AverageIntervalBetweenCoveringOnCovering = ReturnAnalysisCoveringOnCoveringAverageInterval,
        RatioOfRegularOnIrregularCoveringOnCovering = ReturnAnalysisRegularOnIrregularRate,
        RatioOfRegular21OnRegular42CoveringOnCovering = ReturnAnalysisRegular21OnRegular42Rate,
        NumberOfFollowUpToCoveringOnCovering = ReturnAnalysisCoveringOnFirstCoveringNumber,
        NumberOfFollowUpToCoveringOnCoveringKnowIntervalWeaningFirstCovering = ReturnAnalysisWeaningFirstCoveringInterval,
        AverageInterval = ReturnAnalysisWeaningFirstCoveringAverageInterval,
        ListSowMovementsForFertilityAnalysisTypeCoveringCoveringAction = FertilityAnalysisCoveringNumber,
        ListSowMovementsForFertilityAnalysisTypeCovering1CoveringAction = FertilityAnalysisCovering1Number,
        ListSowMovementsForFertilityAnalysisTypeCovering2CoveringAction = FertilityAnalysisCovering2Number,
        ListSowMovementsForFertilityAnalysisTypeCovering3CoveringAction = FertilityAnalysisCovering3Number,
        ListSowMovementsForFertilityAnalysisTypeFertilizingCoveringCoveringAction = FertilityAnalysisFertilizingCoveringNumber,
        ListSowMovementsForFertilityAnalysisTypePositiveUltrasonographyPregnancyCheckAction = FertilityAnalysisPositiveUltrasonographyNumber,
        ListSowMovementsForFertilityAnalysisTypeReformedPregnantPregnancyCheckAction = FertilityAnalysisPregnantReformedNumber,
        ListSowMovementsForFertilityAnalysisTypeAbortionPregnancyCheckAction = FertilityAnalysisAbortionNumber,
        ListSowMovementsForFertilityAnalysisTypeFarrowingFarrowingAction = FertilityAnalysisFarrowingNumber,
        ListSowMovementsForFertilityAnalysisTypeConsideredPregnantSowConsideredPregnantAction = FertilityAnalysisSowConsideredPregnantNumber,
        ListSowMovementsForFertilityAnalysisTypeNotFertilizingCoveringCoveringAction = FertilityAnalysisNotFertilizingCoveringNumber,
        ListSowMovementsForFertilityAnalysisTypeEmptyReformedPregnancyCheckAction = FertilityAnalysisEmptyReformedNumber,
        ListSowMovementsForFertilityAnalysisTypeCoveringOnCovering21CoveringAction = FertilityAnalysisCoveringOnCovering21Number,
        ListSowMovementsForFertilityAnalysisTypeCoveringOnCovering42CoveringAction = FertilityAnalysisCoveringOnCovering42Number,
        ListSowMovementsForFertilityAnalysisTypeOtherReasonCoveringAction = FertilityAnalysisCoveringOnCoveringXNumber,
        ListSowMovementsForFertilityAnalysisTypeNotQualifiedCoveringCoveringAction = FertilityAnalysisNotQualifiedCoveringNumber,
        ListSowMovementsFertilityTargetPerFertilizingCovering = FertilityAnalysisFertilizingCoveringRate,
        ListSowMovementsFertilityTargetPerIACovering = FertilityAnalysisFertilizingCovering1Rate,
        ListSowMovementsFertilityTargetPerIISCovering = FertilityAnalysisFertilizingCovering2Rate,
        ListSowMovementsFertilityTargetPerIIICovering = FertilityAnalysisFertilizingCovering3Rate,
        ListSowMovementsAnalysisFertileFarrowingRate = FertilityAnalysisFarrowingRate,
        CheckBornByParityFarrowingNumberDetailTotalBorn = FertilityAnalysisTotalBornByParity,
        CheckBornByParityFarrowingNumberDetailStillBornNumber = FertilityAnalysisStillBornByParity,
        CheckBornByParityFarrowingNumberDetailLiveBornNumber = FertilityAnalysisLiveBornByParity,
        WeaningBornByParityNumber = FertilityAnalysisWeaningNumber,
        WeaningBornByParityNumberPerSow = FertilityAnalysisWeanedByByParity,
        CheckBornByParityStillBornOnTotalBornPercent = FertilityAnalysisStillBornOnTotalBornRate,
        CheckBornByParityCalculatedStillBornRatio = FertilityAnalysisLossRateOnLiveBorn,
        CoveringNumber = ActivityFollowUpCoveringNumber,
        CoveringGiltNumber = ActivityFollowUpCoveringGiltNumber,
        CoveringOnCoveringNumber = ActivityFollowUpReturn,
        FertilizingCoveringRate = ActivityFollowUpFertilizingCoveringRate,
        AbortionNumber = ActivityFollowUpAbortionNumber,
        FarrowingNumber = ActivityFollowUpFarrowingNumber,
        TotalBornNumber = ActivityFollowUpTotalBornNumber,
        LiveBornNumber = ActivityFollowUpLiveBornNumber,
        LiveBornByParity = ActivityFollowUpLiveBornPerFarrowing,
        StillBornNumber = ActivityFollowUpStillBornNumber,
        StillBornOnTotalBornRate = ActivityFollowUpStillBornOnTotalBornRate,
        MummifiedNumber = ActivityFollowUpMummiesNumber,
        MummifiedByParity = ActivityFollowUpMummifiedPerFarrowing,
        KeptNumber = ActivityFollowUpKeptNumber,
        KeptByParity = ActivityFollowUpKeptByParity,
        PigletMortalityNumber = ActivityFollowUpDeadNumber,
        TotalWeaningsNumber = ActivityFollowUpWeaningNumber,
        AdoptiveWeaningNumber = ActivityFollowUpAdoptiveWeaningNumber,
        ArtificialWeaningNumber = ActivityFollowUpArtificialWeaningNumber,
        TotalWeanedByNumber = ActivityFollowUpWeanedByNumber,
        TotalWeanedByByParity = ActivityFollowUpTotalWeanedByPerWeaning,
        LiveStockFemaleNumber = ActivityFollowUpLiveStockFemaleNumber,
        EntryFemaleNumber = ActivityFollowUpEntryFemaleNumber,
        OutputFemaleNumber = ActivityFollowUpOutputFemaleNumber,
        OutputFemaleDeadNumber = ActivityFollowUpOutputFemaleDeadNumber,
        // Cockpit : graphes de période (leurs titres nomment ces critères).
        TauxSevrageParVerracheParAnParPortee = PeriodNumberWeanedByPerProductiveSowPerYear,
        TauxFecondationParPortee = PeriodFertilizingCoveringRate,
        TauxNesVivantParPortee = PeriodNumberLiveBornPerFarrowing,
        TauxPerteSurNesVivant = PeriodLossPercentageOnLiveBorn,
        EffectifSevreTgeParPortee = PeriodNumberTotalWeanedByPerWeaning,
        // Cockpit : graphes de suivi des lots (critère de la série que chacun légende).
        TauxProductiviteParMille = BatchCoveringNumber,
        NombreNesTotauxParMille = BatchFarrowingNumber,
        NombreNesVivantsParMille = BatchFertilizingCoveringRate,
        NombreDePorceletsSevresDansSonPropreEffectif = BatchFarrowingRate,
        TauxDeProductiviteBrut = BatchTotalBornByParity,
        MiseBasTotaux = BatchLivebornByParity,
        MiseBasNesVivants = BatchTotalWeanedByByParity,
        TauxDeProductiviteSevrage = BatchLossRateOnLiveborn,
        TauxDeSurviePorcelet = BatchStillbornOnTotalBornRate,
        EffectifDeSortie = BatchTotalWeanedByNumber,
        // Cockpit : graphes de suivi d'activité (critère de la série que chacun légende).
        DureeCycleReproduction = ActivityFollowUpCoveringGiltNumber,
        TauxPertesElevageChezNullipares = ActivityFollowUpCoveringSowNumber,
        DureeCyclePourAuditSemaine14 = ActivityFollowUpLiveBornNumber,
        TauxEliminationNulliparesSemaine14 = ActivityFollowUpStillBornNumber,
        ProductionPorceletAnnuelleSemaine14Std52 = ActivityFollowUpLiveBornPerFarrowing,
        NombreDeTruiesEnSemaine14 = ActivityFollowUpDeadNumber,
        NombreDeTruiesEnProduction = ActivityFollowUpWeanedByNumber,
        CapaciteddAccueilEffectif = ActivityFollowUpTotalWeanedByPerWeaning,
        IntervalleSevragePositionnementAvecAbortement = ActivityFollowUpIntervalWeaningFirstCovering,
        Toxicity = 385,
        BodyConditionTotalAverageCull = 386,
        BodyConditionMinP2NoCull = 387,
        BodyConditionMinP2Culled = 388,
        BodyConditionBackFatThickNoCull = 389,
        BodyConditionBackFatThickCull = 390,
        BodyConditionMinP3Culled = 391,
        BodyConditionClassWeightGain = 392,
        BodyConditionMinP3 = 393,
        // Criteria the period and batch result screens test by id (display conditions) and that no
        // stored criterion above stands for: next free values, no stored number.
        SowingRate,
        AccomplishmentPercentage,
        ChargeRate,
        Ichs,
        FarrowingRate,
        CompletionPercentage,
        AverageWeight,
        AverageNumberWeighedUnits,
        AverageInWeight,
        AverageWeightGrowThChange,
        AverageNumberUnits,
        AverageStayDurationDays,
        AverageAgeOfDaysDeath,
        AverageAgeOfDaysDisposals,
        AverageAgeOfDaysDiscard,
        AverageModifiedAgeOfDaysDeath,
        AverageModifiedAgeOfDaysDisposal,
        AverageModifiedAgeOfDaysDiscard,
        AverageLitterAgeOfDaysDeath,
        AverageLitterAgeOfDaysDisposal,
        AverageLitterAgeOfDaysDiscard,
        AverageGestationAgeDays,
        AverageSuckerAgeDays,
        AverageNoSuckerAgeDays,
        AverageSpringingAgeDays,
        AverageModifiedAgeOfSow,
        AverageMedfiedAgeOfGilt,
        AverageWeaningAgeDays,
        AverageWeightGrowThChangeOnPigGroup,
        AverageWeightWeaning,
        AverageWeightWeaningOnLitters,
        RatioLiveNumberNumberTot,
        SowAndBreedingGilt,
        RatioLivebornBootyUntilWeaning,
        RatioBornBootyUntilWeaningLiveborn,
        RatioLivebornNumberBirthPreviousCurrent,
        RatioBootyUntilWeaningNumberBirthPreviousCurrent,
        RatioLivebornNumberBirthCurrentNext,
        Leffectifnv,
        WeaningKept,
        AverageMumificationDay,
        TotalMumificationDay,
        TotalMummiesDay,
        AdoptiveWeaningKept,
        AdoptiveAverageWeaningAge,
        AverageMummiesDay,
    }
}
