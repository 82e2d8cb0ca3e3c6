namespace Lanlavik.Porc.Core.Common
{
    #region using directives

    using Lanlavik.Data;

    #endregion using directives

    /// <summary>
    /// Preference application.
    /// </summary>
    public enum Preference
    {
        /// <summary>
        /// None.
        /// </summary>
        None = 0,

        // USER

        #region General

        /* General */

        #region Ultrason-Coverage

        /// <summary>
        /// Minimum delay between a ultrason and a coverage.
        /// </summary>
        CoveringUltrasonIntervalMin = 4,

        /// <summary>
        /// Maximum delay between a ultrason and a coverage.
        /// </summary>
        CoveringUltrasonIntervalMax = 5,

        #endregion Ultrason-Coverage

        #region Coverage-Abortion=NewParity

        /// <summary>
        /// Minimum delay between a abortion and a coverage (new parity).
        /// </summary>
        CoveringAbortionNewParityIntervalMin = 6,

        #endregion Coverage-Abortion=NewParity       

        #region Coverage-Farrowing

        /// <summary>
        /// Minimum delay between a coverage and a farrowing.
        /// </summary>
        CoveringFarrowingIntervalMin = 8,

        /// <summary>
        /// Maximum delay between a coverage and a farrowing.
        /// </summary>
        CoveringFarrowingIntervalMax = 9,

        #endregion Coverage-Farrowing

        #region Coverage-Coverage

        /// <summary>
        /// Valeur maximale de l'intervalle max entre deux saillies pour les avertissements.
        /// </summary>
        BetweenTwoCoveringsIntervalMaxWarning = 11,

        /// <summary>
        /// Maximum delay between two coverages.
        /// </summary>
        EventCoveringIntervalMax = 12,

        /// <summary>
        /// Minimum interval between two coverings.
        /// </summary>
        BetweenTwoCoveringsIntervalMin = 13,

        /// <summary>
        /// Maximum interval between two coverings.
        /// </summary>
        BetweenTwoCoveringsIntervalMax = 14,

        #endregion Coverage-Coverage

        #region Farrowing-Farrowing

        /// <summary>
        /// Minimum interval between two farrowings.
        /// </summary>
        BetweenTwoFarrowingsIntervalMin = 15,

        /// <summary>
        /// The maximum interval between two farrowings for warning.
        /// </summary>
        BetweenTwoFarrowingsIntervalMaxWarning = 16,

        #endregion Farrowing-Farrowing

        /// <summary>
        /// Maximum lactation duration.
        /// </summary>
        LactationDurationMax = 20,

        /// <summary>
        /// Minimum delay between an abortion and a coverage (abortion of type 'coverage').
        /// </summary>
        CoveringAbortionIntervalMin = 21,

        /// <summary>
        /// Maximum number of cycles of a sow.
        /// </summary>
        CyclesMaxNumber = 22,

        /// <summary>
        /// Maximum number of adopted or removed piglets.
        /// </summary>
        AdoptedOrRemovedNumberMax = 24,

        /// <summary>
        /// Maximum number of piglets adopted.
        /// </summary>
        WeanedByMaxNumber = 25,

        /// <summary>
        /// Minimum age at reformation.
        /// </summary>
        BreederEntryAgeMin = 26,

        /// <summary>
        /// Maximum age at reformation.
        /// </summary>
        BreederEntryAgeMax = 27,

        /// <summary>
        /// Minimum age for the gilt first covering.
        /// </summary>
        GiltFirstCoveringAgeMin = 28,

        /// <summary>
        /// Minimum age for the boar first covering.
        /// </summary>
        BoarFirstCoveringAgeMin = 29,

        /// <summary>
        /// Minimum age of the first farrowing.
        /// </summary>
        FirstFarrowingAgeMin = 30,

        /// <summary>
        /// Maximum age of the first farrowing.
        /// </summary>
        FirstFarrowingAgeMax = 31,

        /// <summary>
        /// Maximum age of piglets at weaning.
        /// </summary>
        WeaningPigletsAgeMax = 33,

        /// <summary>
        /// Minimum weight of a gilt at reformation.
        /// </summary>
        GiltEntryWeightMin = 36,

        /// <summary>
        /// Maximum weight of a gilt at reformation.
        /// </summary>
        GiltEntryWeightMax = 37,

        /// <summary>
        /// Minimum weight of a boar at reformation.
        /// </summary>
        BoarEntryWeightMin = 38,

        /// <summary>
        /// Maximum weight of a boar at reformation.
        /// </summary>
        BoarEntryWeightMax = 39,

        /// <summary>
        /// Minimum weight of a sow at output.
        /// </summary>
        CullSowWeightMin = 40,

        /// <summary>
        /// Maximum weight of a sow at output.
        /// </summary>
        CullSowWeightMax = 41,

        /// <summary>
        /// Minimum weight of a boar at output.
        /// </summary>
        CullBoarWeightMin = 42,

        /// <summary>
        /// Maximum weight of a boar at output.
        /// </summary>
        CullBoarWeightMax = 43,

        /// <summary>
        /// Maximum weight of liveborn.
        /// </summary>
        LivebornWeightMax = 45,

        /// <summary>
        /// Maximum weight of weaned.
        /// </summary>
        WeanedWeightMax = 47,

        /// <summary>
        /// Maximum number of coverage per parity.
        /// </summary>
        CoveringsByParityMaxNumber = 49,

        /// <summary>
        /// The minimum interval between a coverage and a farrowing for warning.
        /// </summary>
        CoveringFarrowingIntervalMinWarning = 50,

        /// <summary>
        /// The maximum interval between a coverage and a farrowing for warning.
        /// </summary>
        CoveringFarrowingIntervalMaxWarning = 51,

        /// <summary>
        /// Maximum number of iivebirth and mummified.
        /// </summary>
        TotalBornAndMummifiedNumberMax = 52,

        /// <summary>
        /// The numéro maximum of liveborn for warning.
        /// </summary>
        LivebornNumberMaxWarning = 53,

        /// <summary>
        /// The numéro maximum of stillbirth for warning.
        /// </summary>
        StillbornNumberMaxWarning = 54,

        /// <summary>
        /// The numéro maximum of adopted for warning.
        /// </summary>
        WeanedByMaxNumberWarning = 55,

        /// <summary>
        /// The weight minimum of liveborn for warning.
        /// </summary>
        LivebornWeightMinWarning = 56,

        /// <summary>
        /// The weight maximum of liveborn for warning.
        /// </summary>
        LivebornWeightMaxWarning = 57,

        /// <summary>
        /// The weight minimum of weaned for warning.
        /// </summary>
        WeanedWeightMinWarning = 58,

        /// <summary>
        /// The weight maximum of weaned for warning.
        /// </summary>
        WeanedWeightMaxWarning = 59,

        /// <summary>
        /// Minimum delay between an abortion and a coverage (abortion of type 'adoption').
        /// </summary>
        CoveringAbortionForAdoptionIntervalMin = 60,

        /// <summary>
        /// Maximum delay between an abortion and a coverage (abortion of type 'coverage').
        /// </summary>
        CoveringAbortionIntervalMax = 61,

        /// <summary>
        /// Numbers of days to consider a sow pregnant.
        /// </summary>
        NumberOfDaysToSowConsideredPregnantMin = 62,

        /// <summary>
        /// Tattoo - Minimum Teats number for warning.
        /// </summary>
        TattooingTeatsNumberMin = 63,

        /// <summary>
        /// Tattoo - Maximum Teats number for warning.
        /// </summary>
        TattooingTeatsNumberMax = 64,

        /// <summary>
        /// Delivery - Minimum Age for warning.
        /// </summary>
        DeliveryAgeMin = 65,

        /// <summary>
        /// Delivery - Maximum Age for warning.
        /// </summary>
        DeliveryAgeMax = 66,

        #endregion General

        #region Farm Target - Objective

        /// <summary>
        /// Target - Farm - Age at First Farrowing.
        /// </summary>
        FarmFirstFarrowingAgeTarget = 100,

        /// <summary>
        /// Target - Farm - Annual Turnover Rate.
        /// </summary>
        FarmAnnualTurnoverRateTarget = 101,

        /// <summary>
        /// Target - Farm - First Weanings Rate.
        /// </summary>
        FarmFirstWeaningsRateTarget = 102,

        /// <summary>
        /// Target - Farm - Entry-first Interval for Covering.
        /// </summary>
        FarmEntryFirstCoveringIntervalTarget = 103,

        /// <summary>
        /// Target - Farm - Annual Rate of Output.
        /// </summary>
        FarmAnnualOutputRateTarget = 104,

        /// <summary>
        /// Target - Farm - Number of Parities per Sow.
        /// </summary>
        FarmParitiesNumberPerReformedSowTarget = 105,

        /// <summary>
        /// Target - Farm - Interval Last Weaning - Output.
        /// </summary>
        FarmLastWeaningOutputIntervalTarget = 106,

        /// <summary>
        /// Alert - Farm - Interval Last Weaning - Output.
        /// </summary>
        FarmLastWeaningOutputIntervalAlert = 107,

        /// <summary>
        /// Target - Farm - Fertilizing Shifted First Covering Rate.
        /// </summary>
        FarmFertilizingShiftedFirstCoveringRateTarget = 108,

        #endregion Farm Target - Objective

        #region Batch Target - Objective

        /// <summary>
        /// Target - Batch - Number of days.
        /// </summary>
        BatchPeriod = 600,

        /// <summary>
        /// Target - Batch - Covering Number.
        /// </summary>
        BatchCoveringNumberTarget = 601,

        /// <summary>
        /// Target - Batch - Covered Gilts Number ().
        /// </summary>
        BatchCoveredGiltsNumberTarget = 602,

        /// <summary>
        /// Target - Batch - InPig Sows Number ().
        /// </summary>
        BatchInPigSowsNumberTarget = 603,

        /// <summary>
        /// Target - Batch - Returns To Heat Number ().
        /// </summary>
        BatchReturnsToHeatNumberTarget = 604,

        /// <summary>
        /// Target - Batch - Farrowing Number.
        /// </summary>
        BatchFarrowingNumberTarget = 605,

        /// <summary>
        /// Target - Batch - Covered Sows Number.
        /// </summary>
        BatchCoveredSowsNumberTarget = 611,

        /// <summary>
        /// Target - Batch - Fertility Rate.
        /// </summary>
        BatchFertilityRateTarget = 612,

        /// <summary>
        /// Target - Batch - Returns To Heat Rate ().
        /// </summary>
        BatchReturnsToHeatRateTarget = 613,

        /// <summary>
        /// Target - Batch - Farrowing Rate.
        /// </summary>
        BatchFarrowingRateTarget = 614,

        /// <summary>
        /// Target - Batch - Liveborn Number.
        /// </summary>
        BatchLivebornNumberTarget = 615,

        /// <summary>
        /// Target - Batch - Total Born Number.
        /// </summary>
        BatchTotalBornNumberTarget = 617,

        /// <summary>
        /// Target - Batch - Stillborn Rate On Total Born.
        /// </summary>
        BatchStillbornRateOnTotalBornTarget = 619,

        /// <summary>
        /// Target - Batch - MortalityRate On Liveborn.
        /// </summary>
        BatchMortalityRateOnLivebornTarget = 621,

        /// <summary>
        /// Target - Batch - MortalityRate On TotalBorn.
        /// </summary>
        BatchMortalityRateOnTotalBornTarget = 622,

        /// <summary>
        /// Target - Batch - Weaned Piglets Number ().
        /// </summary>
        BatchWeanedPigletsNumberTarget = 623,

        /// <summary>
        /// Target - Batch - Weaned Number By Year ().
        /// </summary>
        BatchWeanedNumberByYearTarget = 624,

        /// <summary>
        /// Target - Batch - Weaned Sow Number By Year ().
        /// </summary>
        BatchWeanedSowNumberByYearTarget = 625,

        #endregion Batch Target - Objective

        #region Career Target - Objective

        /// <summary>
        /// Target - Career - Weaning - 1st coverage interval.
        /// </summary>
        CareerWeaning1stCoveringIntervalTarget = 700,

        /// <summary>
        /// Alert - Career - Weaning - 1st coverage interval.
        /// </summary>
        CareerWeaning1stCoveringIntervalAlert = 701,

        /// <summary>
        /// Target - Career - Weaning - Fert coverage interval.
        /// </summary>
        CareerWeaningFertCoveringIntervalTarget = 702,

        /// <summary>
        /// Alert - Career - Weaning - Fert coverage interval.
        /// </summary>
        CareerWeaningFertCoveringIntervalAlert = 703,

        /// <summary>
        /// Target - Career - Between two farrowings interval.
        /// </summary>
        CareerBetweenTwoFarrowingsIntervalTarget = 704,

        /// <summary>
        /// Alert - Career - Between two farrowings interval.
        /// </summary>
        CareerBetweenTwoFarrowingsIntervalAlert = 705,

        /// <summary>
        /// Target - Career - Total born number by litter (by parity).
        /// </summary>
        CareerTotalBornNumberByLitterTarget = 706,

        /// <summary>
        /// Alert - Career - Total born number by litter (by parity).
        /// </summary>
        CareerTotalBornNumberByLitterAlert = 707,

        /// <summary>
        /// Target - Career - Liveborn number by litter (by parity).
        /// </summary>
        CareerLivebornNumberByLitterTarget = 708,

        /// <summary>
        /// Alert - Career - Liveborn number by litter (by parity)..
        /// </summary>
        CareerLivebornNumberByLitterAlert = 709,

        /// <summary>
        /// Target - Career - Weaned piglets number by litter (by parity).
        /// </summary>
        CareerWeanedPigletsNumberByLitterTarget = 710,

        /// <summary>
        /// Alert - Career - Weaned piglets number by litter (by parity).
        /// </summary>
        CareerWeanedPigletsNumberByLitterAlert = 711,

        /// <summary>
        /// Target - Career - Average weight of weaned piglet.
        /// </summary>
        CareerAverageWeightWeanedPigletTarget = 712,

        /// <summary>
        /// Alert - Career - Average weight of weaned piglet.
        /// </summary>
        CareerAverageWeightWeanedPigletAlert = 713,

        /// <summary>
        /// Target - Career - Stillborn number by litter (by parity).
        /// </summary>
        CareerStillbornNumberByLitterTarget = 714,

        /// <summary>
        /// Alert - Career - Stillborn number by litter (by parity).
        /// </summary>
        CareerStillbornNumberByLitterAlert = 715,

        /// <summary>
        /// Target - Career - Fertility rate.
        /// </summary>
        CareerFertilityRateTarget = 716,

        /// <summary>
        /// Alert - Career - Fertility rate.
        /// </summary>
        CareerFertilityRateAlert = 717,

        /// <summary>
        /// Target - Career - Stillborn rate on total born.
        /// </summary>
        CareerStillbornRateOnTotalBornTarget = 718,

        /// <summary>
        /// Alert - Career - Stillborn rate on total born.
        /// </summary>
        CareerStillbornRateOnTotalBornAlert = 719,

        /// <summary>
        /// Target - Career - Mortality rate on liveborn.
        /// </summary>
        CareerMortalityRateOnLivebornTarget = 720,

        /// <summary>
        /// Alert - Career - Mortality rate on liveborn.
        /// </summary>
        CareerMortalityRateOnLivebornAlert = 721,

        /// <summary>
        /// Target - Career - Mortality rate on total born.
        /// </summary>
        CareerMortalityRateOnTotalBornTarget = 722,

        /// <summary>
        /// Alert - Career - Mortality rate on total born.
        /// </summary>
        CareerMortalityRateOnTotalBornAlert = 723,

        /// <summary>
        /// Target - Career - Weaned number by sow by year.
        /// </summary>
        CareerWeanedNumberBySowByYearTarget = 724,

        /// <summary>
        /// Alert - Career - Weaned number by sow by year.
        /// </summary>
        CareerWeanedNumberBySowByYearAlert = 725,

        #endregion Career Target - Objective

        #region Server

        /// <summary>
        /// Effectuer la saisie des repères, évènements industriels et mouvements repards.
        /// </summary>
        IsInputAdditionalNo = 301,

        /// <summary>
        /// Définit le matricule naissance.
        /// </summary>
        IdentificationKind = 312,

        /// <summary>
        /// Activer la saisie du matricule naissance.
        /// </summary>
        IsInputOriginNo = 302,

        /// <summary>
        /// Activer la saisie du mouvement repard à l'entrée.
        /// </summary>
        IsInputTransfer = 306,

        /// <summary>
        /// Activer la saisie du matricule alternatif.
        /// </summary>
        IsInputSpecificNo = 307,

        /// <summary>
        /// Activer la saisie de la ferme de naissance.
        /// </summary>
        IsInputStockFarmOfBirth = 303,

        /// <summary>
        /// Activer la saisie de la ferme de provenance.
        /// </summary>
        IsInputStockFarmOfOrigin = 304,

        /// <summary>
        /// Activer la saisie de la race.
        /// </summary>
        IsInputBreed = 305,

        /// <summary>
        /// Activer la saisie de la date de naissance.
        /// </summary>
        IsInputBirthDate = 313,

        /// <summary>
        /// Activer la saisie de la généalogie.
        /// </summary>
        IsInputGenealogy = 314,

        /// <summary>
        /// Activer la saisie de la truie pleine à l'entrée.
        /// </summary>
        IsInputFullSowAtEntry = 315,

        /// <summary>
        /// Activer la saisie de la parité à l'entrée.
        /// </summary>
        IsInputParityAtEntry = 316,

        /// <summary>
        /// Activer la saisie des caractéristiques d'un lot de truies.
        /// </summary>
        IsInputDeliveryInformation = 317,

        /// <summary>
        /// Activer la saisie de la localisation.
        /// </summary>
        IsInputLocalization = 318,

        /// <summary>
        /// Activer la saisie du lot de truie.
        /// </summary>
        IsInputSowGroup = 319,

        /// <summary>
        /// Activer la saisie du poids des truies.
        /// </summary>
        IsInputBreederWeight = 320,

        /// <summary>
        /// Activer la saisie du mouvement repard à la sortie.
        /// </summary>
        IsInputDepartureInformation = 323,

        /// <summary>
        /// Permettre la création des matricules.
        /// </summary>
        RegisterNoCreationMode = 324,

        /// <summary>
        /// Définir la longueur d'un matricule.
        /// </summary>
        RegisterNoLength = 325,

        /// <summary>
        /// Activer la saisie des nomenclatures d'évènements avec opérateur.
        /// </summary>
        IsInputEventOperator = 327,

        /// <summary>
        /// Afficher la Date de saillie.
        /// </summary>
        IsInputCoveringEvent = 328,

        /// <summary>
        /// Etre possible de recalculer la date de saillie à partir de la date de mise bas.
        /// </summary>
        IsCoveringDateRecalculateFromFarrowingDate = 329,

        /// <summary>
        /// Activer la saisie de l'heure de la saillie.
        /// </summary>
        IsInputCoveringMoment = 330,

        /// <summary>
        /// Activer la saisie de la Campagne des retours en chaleur.
        /// </summary>
        IsInputHeatManaging = 331,

        /// <summary>
        /// Activer la saisie des porcelets génétiquement sevrés.
        /// </summary>
        IsInputGeneticWeaned = 311,

        /// <summary>
        /// Activer la saisie de nb de porcelets morts-nés.
        /// </summary>
        IsInputStillborn = 332,

        /// <summary>
        /// Activer la saisie du nb de porcelet nés vifs mâles.
        /// </summary>
        IsInputMaleLiveborn = 333,

        /// <summary>
        /// Activer la saisie du nb de porcelets momifiés.
        /// </summary>
        IsInputMummified = 334,

        /// <summary>
        /// Activer la saisie du nb de porcelets nés vifs élevés.
        /// </summary>
        IsInputKept = 335,

        /// <summary>
        /// Définir le mode de saisie des porcelets adoptés ou enlevés et mortalités du jour.
        /// </summary>
        AdoptedRemovedDeadInputMode = 336,

        /// <summary>
        /// Activer la saisie du poids des porcelets nés vifs.
        /// </summary>
        IsInputLivebornWeight = 337,

        /// <summary>
        /// Activer la saisie des porcelets morts non sevrés.
        /// </summary>
        IsInputDeadPiglets = 339,

        /// <summary>
        /// IsTatooingWithoutCrossBreed représentant si le croisé doit être généré.
        /// </summary>
        IsTattooingWithoutCrossBreed = 340,

        /// <summary>
        /// Gets InputFormTattooings.
        /// </summary>
        InputFormTattooings = 341,

        /// <summary>
        /// Unite de production principal.
        /// </summary>
        BreedingProductionUnit = 400,

        /// <summary>
        /// Active l'affichage automatique.
        /// </summary>
        CockpitAutomaticLaunch = 401,

        /// <summary>
        /// Activer l'incrementation des lignes de fiche du jour.
        /// </summary>
        ReportWorkSheetLinesIncrease = 402,

        /// <summary>
        /// Active l'affichage automatique.
        /// </summary>
        FormAutomaticLaunch = 403,

        #endregion Server

        /* Exploitation */

        #region Client

        #region Automatic Calculation

        /// <summary>
        /// Valeur moyenne à ne pas dépasser pour le critère âge moyen à l'entrée.
        /// </summary>
        AverageAgeInTheEntry = 500,

        /// <summary>
        /// Valeur moyenne à ne pas dépasser pour le critère intervalle saillie-mise-bas.
        /// </summary>
        CoveringFarrowingAverageValue = 501,

        /// <summary>
        /// Valeur moyenne à ne pas dépasser pour le critère âge moyen au sevrage.
        /// </summary>
        AverageAgeInTheWeaning = 502,

        /// <summary>
        /// Valeur moyenne à ne pas dépasser pour le critère intervalle entrée-saillie.
        /// </summary>
        EntryCoveringIntervalAverageValue = 507,

        /// <summary>
        /// Valeur moyenne à ne pas dépasser pour le critère intervalle saillie-saillie.
        /// </summary>
        CoveringCoveringIntervalAverageValue = 508,

        /// <summary>
        /// Valeur moyenne à ne pas dépasser pour le critère intervalle saillie-échographie.
        /// </summary>
        CoveringUltrasonIntervalAverageValue = 509,

        /// <summary>
        /// Valeur moyenne à ne pas dépasser pour le critère intervalle sevrage-1ère saillie.
        /// </summary>
        Weaning1stCoveringIntervalAverageValue = 510,

        /// <summary>
        /// Valeur moyenne à ne pas dépasser pour le critère intervalle sevrage-saillie fécondante.
        /// </summary>
        WeaningFertCoveringIntervalAverageValue = 511,

        /// <summary>
        /// Valeur moyenne à ne pas dépasser pour le critère intervalle saillie-1ère échographie doutueuse.
        /// </summary>
        DoubtfulUltrasonUltrasonIntervalAverageValue = 512,

        /// <summary>
        /// Durée moyenne de la gestation utilisée dans le calcul du critère NI estimé.
        /// </summary>
        PregnancyDurationForEstimatedWFSICalculation = 514,

        /// <summary>
        /// Valeur moyenne à ne pas dépasser pour le critère poids moyen au sevrage.
        /// </summary>
        AverageWeightInTheWeaning = 515,

        #endregion Automatic Calculation

        #region Manager

        /// <summary>
        /// Définir les lots pour la consultation des résultats.
        /// </summary>
        BatchesManagementMode = 551,

        #endregion Manager

        #region Control

        /// <summary>
        /// Ecart max des dates d'entrée.
        /// </summary>
        EntryDateToleranceMax = 800,

        /// <summary>
        /// Ecart max des dates d'entrée pour les avertissement.
        /// </summary>
        EntryDateToleranceMaxWarning = 801,

        /// <summary>
        /// Ecart max des dates de retour en chaleur.
        /// </summary>
        HeatDateToleranceMax = 802,

        /// <summary>
        /// Ecart max des dates de retour en chaleur pour les avertissement.
        /// </summary>
        HeatDateToleranceMaxWarning = 803,

        /// <summary>
        /// Ecart max des dates de saillie.
        /// </summary>
        CoveringDateToleranceMax = 804,

        /// <summary>
        /// Ecart max des dates de saillie pour les avertissement.
        /// </summary>
        CoveringDateToleranceMaxWarning = 805,

        /// <summary>
        /// Ecart max des dates d'échographie.
        /// </summary>
        UltrasonographyDateToleranceMax = 806,

        /// <summary>
        /// Ecart max des dates d'échographie pour les avertissements.
        /// </summary>
        UltrasonographyDateToleranceMaxWarning = 807,

        /// <summary>
        /// Ecart max des dates de mise-bas.
        /// </summary>
        FarrowingDateToleranceMax = 808,

        /// <summary>
        /// Ecart max des dates de mise-bas pour les avertissements.
        /// </summary>
        FarrowingDateToleranceMaxWarning = 809,

        /// <summary>
        /// Ecart max des dates d'avortement.
        /// </summary>
        AbortionDateToleranceMax = 810,

        /// <summary>
        /// Ecart max des dates d'avortement pour les avertissements.
        /// </summary>
        AbortionDateToleranceMaxWarning = 811,

        /// <summary>
        /// Ecart max des dates de sevrage.
        /// </summary>
        WeaningDateToleranceMax = 812,

        /// <summary>
        /// Ecart max des dates de sevrage pour les avertissements.
        /// </summary>
        WeaningDateToleranceMaxWarning = 813,

        /// <summary>
        /// Ecart max des dates de sortie.
        /// </summary>
        OutputDateToleranceMax = 814,

        /// <summary>
        /// Ecart max des dates de sortie pour les avertissements.
        /// </summary>
        OutputDateToleranceMaxWarning = 815,

        /// <summary>
        /// Ecart max des dates de naissance.
        /// </summary>
        BirthDateToleranceMax = 816,

        /// <summary>
        /// Ecart max des dates de naissance pour les avertissements.
        /// </summary>
        BirthDateToleranceMaxWarning = 817,

        /// <summary>
        /// Ecart max des dates de livraison.
        /// </summary>
        DeliveryDateToleranceMax = 818,

        /// <summary>
        /// Ecart max des dates de livraison pour les avertissements.
        /// </summary>
        DeliveryDateToleranceMaxWarning = 819,

        /// <summary>
        /// Ecart max des dates de naissance (verrat IA).
        /// </summary>
        BoarAIBirthDateToleranceMax = 820,

        /// <summary>
        /// Ecart max des dates de naissance (verrat IA) pour les avertissements.
        /// </summary>
        BoarAIBirthDateToleranceMaxWarning = 821,

        /// <summary>
        /// Ecart max des dates de début de production (verrat IA).
        /// </summary>
        BoarAIStartProductionDateToleranceMax = 822,

        /// <summary>
        /// Ecart max des dates de début de production (verrat IA) pour les avertissements.
        /// </summary>
        BoarAIStartProductionDateToleranceMaxWarning = 823,

        /// <summary>
        /// Ecart max des dates de fin de production (verrat IA).
        /// </summary>
        BoarAIEndProductionDateToleranceMax = 824,

        /// <summary>
        /// Ecart max des dates de fin de production (verrat IA) pour les avertissements.
        /// </summary>
        BoarAIEndProductionDateToleranceMaxWarning = 825,

        /// <summary>
        /// Ecart max des dates des mortalités des porcelets.
        /// </summary>
        PigletMortalityDateToleranceMax = 826,

        /// <summary>
        /// Ecart max des dates des mortalités des porcelets pour les avertissements.
        /// </summary>
        PigletMortalityDateToleranceMaxWarning = 827,

        /// <summary>
        /// Ecart max des dates des adoptions des porcelets.
        /// </summary>
        AdoptionDateToleranceMax = 828,

        /// <summary>
        /// Ecart max des dates des adoptions des porcelets pour les avertissements.
        /// </summary>
        AdoptionDateToleranceMaxWarning = 829,

        /// <summary>
        /// Ecart max des dates des repards des porcelets.
        /// </summary>
        TransferDateToleranceMax = 830,

        /// <summary>
        /// Ecart max des dates des repards des porcelets pour les avertissements.
        /// </summary>
        TransferDateToleranceMaxWarning = 831,

        /// <summary>
        /// Ecart max des dates des traitements sanitaires.
        /// </summary>
        HealthTreatmentDateToleranceMax = 832,

        /// <summary>
        /// Ecart max des dates des traitements sanitaires pour les avertissements.
        /// </summary>
        HealthTreatmentDateToleranceMaxWarning = 833,

        #endregion Control

        #region Veterinary Treatment

        /// <summary>
        /// Activer la saisie du prescripteur des traitements sanitaires.
        /// </summary>
        IsInputPrescriber = 900,

        /// <summary>
        /// Activer la saisie du numéro d'ordonnance des traitements sanitaires.
        /// </summary>
        IsInputPrescriptionNo = 901,

        /// <summary>
        /// Activer la saisie du délai d'attente chimique des traitements sanitaires.
        /// </summary>
        IsInputChineWithdrawalPeriod = 902,

        /// <summary>
        /// Nombre de jours pour que la vaccine prenne effet.
        /// </summary>
        VaccineDay = 903,

        #endregion Veterinary Treatment

        #region Tattooing

        /// <summary>
        /// IsActivateTatooingMaskIncrementOrder représentant l'activation de la règle de l'incrémentation du marquage.
        /// </summary>
        IsInputTattooingMaskIncrementOrder = 1000,
        ImportExport301 = IsInputAdditionalNo,
        PreferenceEventDateCalculation = 1010,
        PreferenceShowOnlyTheFirstSowInputBetweenTwoWeaningsInSowBreedingResultsScreen = 1011,

        #endregion Tattooing

        #endregion Client
        CanMissingLoss = 1001,
        CanOutcomeLoss = 1002,
        CanOutputLoss = 1003,
        CanPurchaseLoss = 1004,
        FeedConsumption = 1005,
        FeedPrice = 1006,
        FeedWaste = 1007,
        IntervalEntryAgePerLifeStage = BreederEntryAgeMin,
        ParityMax = CyclesMaxNumber,
        CoveringNumber = CoveringsByParityMaxNumber,
        IntervalCoveringCoveringMinInDay = BetweenTwoCoveringsIntervalMin,
        IntervalCoveringCoveringMaxInDay = BetweenTwoCoveringsIntervalMax,
        IntervalCoveringUltrasonographyMinInDay = CoveringUltrasonIntervalMin,
        IntervalCoveringUltrasonographyMaxInDay = CoveringUltrasonIntervalMax,
        IntervalCoveringAbortionMinInDay = CoveringAbortionIntervalMin,
        IntervalCoveringAbortionMaxInDay = CoveringAbortionIntervalMax,
        IntervalCoveringFarrowingMinInDay = CoveringFarrowingIntervalMin,
        IntervalCoveringFarrowingMaxInDay = CoveringFarrowingIntervalMax,
        NursingSowLengthMax = LactationDurationMax,
        FirstCoveringAge = GiltFirstCoveringAgeMin,
        IntervalWeaningCoveringInDay = Weaning1stCoveringIntervalAverageValue,
        /// <summary>Contrôle du système d'identification lié aux unités de production à la création d'un animal.</summary>
        IdeopathCheckSelectedIdentificationSystemLinkedWithProductionUnitsAtAnimalCreation = 1007,
        /// <summary>Indicateur laboratoire alpha.</summary>
        IndicatorLaboAlpha = 1008,
        /// <summary>Saisie de la généalogie.</summary>
        InputGenealogy = IsInputGenealogy,
        /// <summary>Chargement manuel des bandes requis.</summary>
        IsManualBatchLoadRequired = 1009,
        NotDefined = None,
        /// <summary>Identifiants de l'écran des limites (chaque ligne lit la valeur du membre nommé).</summary>
        CoveringIntervalMaxId = EventCoveringIntervalMax,
        BetweenTwoCoveringsIntervalMinId = BetweenTwoCoveringsIntervalMin,
        BetweenTwoCoveringsIntervalMaxId = BetweenTwoCoveringsIntervalMax,
        BetweenTwoCoveringsIntervalMaxWarningId = BetweenTwoCoveringsIntervalMaxWarning,
        CoveringProgesteroneIntervalMinId = CoveringUltrasonIntervalMin,
        CoveringProgesteroneIntervalMaxId = CoveringUltrasonIntervalMax,
        CoveringFarrowingIntervalMinId = CoveringFarrowingIntervalMin,
        CoveringFarrowingIntervalMaxId = CoveringFarrowingIntervalMax,
        CoveringFarrowingIntervalMinWarningId = CoveringFarrowingIntervalMinWarning,
        CoveringFarrowingIntervalMaxWarningId = CoveringFarrowingIntervalMaxWarning,
        CoveringAbortionIntervalMinId = CoveringAbortionIntervalMin,
        CoveringAbortionIntervalMaxId = CoveringAbortionIntervalMax,
        CoveringAbortionNewParityIntervalMinId = CoveringAbortionNewParityIntervalMin,
        CoveringAbortionForAdoptionIntervalMinId = CoveringAbortionForAdoptionIntervalMin,
        BetweenTwoFarrowingsIntervalMinId = BetweenTwoFarrowingsIntervalMin,
        BetweenTwoFarrowingsIntervalMaxWarningId = BetweenTwoFarrowingsIntervalMaxWarning,
        LactationDurationMaxId = LactationDurationMax,
        NumberOfDaysToSowConsideredPregnantMinId = NumberOfDaysToSowConsideredPregnantMin,
        CyclesNumberMaxId = CyclesMaxNumber,
        NbrMaxCoveringsByCycleId = CoveringsByParityMaxNumber,
        TotalBornAndMummifiedNbrMaxId = TotalBornAndMummifiedNumberMax,
        LivebornNbrMaxWarningId = LivebornNumberMaxWarning,
        StillbornNbrMaxWarningId = StillbornNumberMaxWarning,
        AdoptedOrRemovedNbrMaxId = AdoptedOrRemovedNumberMax,
        WeanedByMaxNbrMaxId = WeanedByMaxNumber,
        WeanedByMaxNbrMaxWarningId = WeanedByMaxNumberWarning,
        TattooingTeatsNumberMinId = TattooingTeatsNumberMin,
        TattooingTeatsNumberMaxId = TattooingTeatsNumberMax,
        BreederEntryAgeMinId = BreederEntryAgeMin,
        BreederEntryAgeMaxId = BreederEntryAgeMax,
        GiltFirstCoveringAgeMinId = GiltFirstCoveringAgeMin,
        BoarFirstCoveringAgeMinId = BoarFirstCoveringAgeMin,
        FirstFarrowingAgeMinId = FirstFarrowingAgeMin,
        FirstFarrowingAgeMaxId = FirstFarrowingAgeMax,
        WeaningPigletsAgeMaxId = WeaningPigletsAgeMax,
        GiltEntryWeightMinId = GiltEntryWeightMin,
        GiltEntryWeightMaxId = GiltEntryWeightMax,
        BoarEntryWeightMinId = BoarEntryWeightMin,
        BoarEntryWeightMaxId = BoarEntryWeightMax,
        CullSowWeightMinId = CullSowWeightMin,
        CullSowWeightMaxId = CullSowWeightMax,
        CullBoarWeightMinId = CullBoarWeightMin,
        CullBoarWeightMaxId = CullBoarWeightMax,
        LivebornWeightMaxId = LivebornWeightMax,
        LivebornWeightMinWarningId = LivebornWeightMinWarning,
        LivebornWeightMaxWarningId = LivebornWeightMaxWarning,
        WeanedWeightMaxId = WeanedWeightMax,
        WeanedWeightMinWarningId = WeanedWeightMinWarning,
        WeanedWeightMaxWarningId = WeanedWeightMaxWarning,
        /// <summary>Saisie du moment de la saillie.</summary>
        IS_INPUT_COVERING_MOMENT = IsInputCoveringMoment,
        /// <summary>Date de saillie recalculée depuis la date de mise bas.</summary>
        IS_COVERINGDT_RECALC_FROM_FARROWDT = IsCoveringDateRecalculateFromFarrowingDate,
        /// <summary>Mode de création du matricule.</summary>
        DEFAULT_REGNO_MODE = RegisterNoCreationMode,
        /// <summary>Mode d'identification du cahier des charges (la préférence 312).</summary>
        IdentificationInputModeForSpecification = IdentificationKind,
        /// <summary>Gestion des lots suivant la destination.</summary>
        BatchesManagementDestination = 1012,
    }

    /// <summary>
    /// Enumeration of preference categories.
    /// </summary>
    public enum PreferenceCategory
    {
        /// <summary>
        /// None.
        /// </summary>
        None = 0,

        /// <summary>
        /// Utilisateur.
        /// </summary>
        [EnumValueDescription("", 1)]
        User = 1,

        /// <summary>
        /// Value pour la catégorie Élevage/Reproduction/Configuration générale.
        /// </summary>
        [EnumValueDescription("", 2)]
        BreedingGeneralConfiguration = 2,

        /// <summary>
        /// Value pour la catégorie Élevage/Reproduction/Gestion des lots.
        /// </summary>
        [EnumValueDescription("", 3)]
        BreedingBatchesManagement = 3,

        /// <summary>
        /// Value pour la catégorie Élevage/Gestion des repères - Matricule/Valeurs moyennes.
        /// </summary>
        [EnumValueDescription("", 4)]
        BreedingAverageValue = 4,

        /// <summary>
        /// Value pour la catégorie Élevage/Gestion des repères - Matricule/Contrôle de cohérence.
        /// </summary>
        [EnumValueDescription("", 5)]
        BreedingRemarksManagement = 5,

        /// <summary>
        /// Value pour la catégorie Élevage/Saisie/Bornes Physiologiques.
        /// </summary>
        [EnumValueDescription("", 6)]
        BreedingLimit = 6,

        /// <summary>
        /// Value pour la catégorie Élevage/Fiche du jour/Alerte/Objectif.
        /// </summary>
        [EnumValueDescription("", 7)]
        BreedingTargetAlert = 7,

        /// <summary>
        /// Value pour la catégorie Élevage/Saisie/Carrière à l'entrée.
        /// </summary>
        [EnumValueDescription("", 8)]
        BreedingCareerInit = 8,

        /// <summary>
        /// Value pour la catégorie Élevage/Saisie/Saisie Ferme.
        /// </summary>
        [EnumValueDescription("", 9)]
        BreedingInputFarm = 9,

        /// <summary>
        /// Value pour la catégorie Élevage/Saisie/Saisie Unité de production.
        /// </summary>
        [EnumValueDescription("", 10)]
        BreedingInputProductionUnit = 10,

        /// <summary>
        /// Value pour la catégorie Cahier des charges.
        /// </summary>
        [EnumValueDescription("", 11)]
        Specification = 11,

        /// <summary>
        /// Spécifique du type d'unité de production, valeurs propres au module
        /// "Santé" jeune intégrées dans un type Rd.
        /// </summary>
        [EnumValueDescription("", 12)]
        HealthProductionUnit = 12,

        /// <summary>
        /// Spécifique du type d'unité de production, valeurs propres au module
        /// "Généalogie" intégrées dans un type Rd.
        /// </summary>
        [EnumValueDescription("", 13)]
        GeneticProductionUnit = 13,
        /// <summary>Valeurs moyennes (bandes).</summary>
        BatchAverageValue = BreedingAverageValue,
        /// <summary>Gestion des bandes.</summary>
        BatchesManagement = BreedingBatchesManagement,
        /// <summary>Saisie (exploitation).</summary>
        InputFarm = BreedingInputFarm,
        /// <summary>Saisie (unité de production).</summary>
        InputProductionUnit = BreedingInputProductionUnit,
        /// <summary>Limites.</summary>
        Limit = BreedingLimit,
        /// <summary>Spécification.</summary>
        PreferenceSpecification = Specification,
        /// <summary>Objectifs et alertes.</summary>
        TargetAlert = BreedingTargetAlert,
        /// <summary>Saisie de l'utilisateur.</summary>
        UserInput = User,
        /// <summary>Séparation.</summary>
        Separation = 14,
    }
}
