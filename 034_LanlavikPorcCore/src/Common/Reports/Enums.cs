using Lanlavik.Data;
using System;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Common.Reports
{
    /// <summary>
    /// Category for a report page.
    /// </summary>
    [EnumDescription("Core.Breeding.Reports.ReportCategory")]
    public enum ReportCategory
    {
        /// <summary>
        /// ActivityReports.
        /// </summary>
        [EnumValueDescription("MaternityReport", "A")]
        MaternityReports = 0,
        /// <summary>
        /// HealthReports.
        /// </summary>
        [EnumValueDescription("Health", "B")]
        HealthReports = 1,
        /// <summary>
        /// GroupAnalysisReports.
        /// </summary>
        [EnumValueDescription("GroupAnalysisReport", "C")]
        GroupAnalysisReports = 2,
        /// <summary>
        /// Utils.
        /// </summary>
        [EnumValueDescription("Utils", "D")]
        Utils = 3,
        /// <summary>
        /// Genetic.
        /// </summary>
        [EnumValueDescription("Genetic", "E")]
        Genetic = 4,
        Breeding = MaternityReports,
        Health = HealthReports,
        ExpertMode = GroupAnalysisReports,
        /// <summary>
        /// Trajectory (tatouages et livraisons tatouées).
        /// </summary>
        [EnumValueDescription("Trajectory", "F")]
        Trajectory = 5,
    }

    /// <summary>
    /// ReportFunctionalThemeId.
    /// </summary>
    public enum ReportFunctionalThemeId
    {
        /// <summary>
        /// FarrowingBarnSowCard.
        /// </summary>
        [EnumValueDescription ("", 1)]
        FarrowingBarnSowCard = 0,

        /// <summary>
        /// BreedingShedSowCard.
        /// </summary>
        [EnumValueDescription ("", 2)]
        BreedingShedSowCard = 1,

        /// <summary>
        /// LifeHistorySowCard.
        /// </summary>
        [EnumValueDescription ("", 3)]
        LifeHistorySowCard = 2,

        /// <summary>
        /// LogBreedingOutputs.
        /// </summary>
        [EnumValueDescription ("", 4)]
        LogBreedingOutputs = 3,
        /// <summary>
        /// LogBreedingOutputsChart.
        /// </summary>
        [EnumValueDescription ("", 5)]
        LogBreedingOutputsChart = 4,

        /// <summary>
        /// BatchesFollowUp.
        /// </summary>
        [EnumValueDescription ("", 6)]
        BatchesFollowUp = 5,
        /// <summary>
        /// BatchesFollowUpCharts.
        /// </summary>
        [EnumValueDescription ("", 7)]
        BatchesFollowUpCharts = 6,

        /// <summary>
        /// PigletMortalityAnalysisPortrait.
        /// </summary>
        [EnumValueDescription ("", 8)]
        PigletMortalityAnalysisPortrait = 7,

        /// <summary>
        /// PigletMortalityAnalysisLandscape.
        /// </summary>
        [EnumValueDescription ("", 9)]
        PigletMortalityAnalysisLandscape = 8,

        /// <summary>
        /// PigletMortalityAnalysisCharts.
        /// </summary>
        [EnumValueDescription ("", 10)]
        PigletMortalityAnalysisCharts = 9,

        /// <summary>
        /// LogBreedingEntries.
        /// </summary>
        [EnumValueDescription ("", 11)]
        LogBreedingEntries = 10,

        /// <summary>
        /// ActivityFollowUp.
        /// </summary>
        [EnumValueDescription ("", 12)]
        ActivityFollowUp = 11,
        /// <summary>
        /// ActivityFollowUpCharts.
        /// </summary>
        [EnumValueDescription ("", 13)]
        ActivityFollowUpCharts = 12,

        /// <summary>
        /// LogBreedingCoverings.
        /// </summary>
        [EnumValueDescription ("", 14)]
        LogBreedingCoverings = 13,
        /// <summary>
        /// LogBreedingUltrasonographies.
        /// </summary>
        [EnumValueDescription ("", 15)]
        LogBreedingUltrasonographies = 14,
        /// <summary>
        /// LogBreedingFarrowings.
        /// </summary>
        [EnumValueDescription ("", 16)]
        LogBreedingFarrowings = 15,
        /// <summary>
        /// LogBreedingWeanings.
        /// </summary>
        [EnumValueDescription ("", 17)]
        LogBreedingWeanings = 16,

        /// <summary>
        /// WorkSheetGilts.
        /// </summary>
        [EnumValueDescription ("", 18)]
        WorkSheetGilts = 17,

        /// <summary>
        /// WorkSheetBreedingCoverings.
        /// </summary>
        [EnumValueDescription ("", 19)]
        WorkSheetBreedingCoverings = 18,

        /// <summary>
        /// LiveStockListSows.
        /// </summary>
        [EnumValueDescription ("", 20)]
        LiveStockListSows = 19,
        /// <summary>
        /// LiveStockListBoars.
        /// </summary>
        [EnumValueDescription ("", 21)]
        LiveStockListBoars = 20,

        /// <summary>
        /// SowInputDelays.
        /// </summary>
        [EnumValueDescription ("", 22)]
        SowInputDelays = 21,

        /// <summary>
        /// LivestockInventory.
        /// </summary>
        [EnumValueDescription ("", 23)]
        LivestockInventory = 22,

        /// <summary>
        /// SowsCareerPerformance.
        /// </summary>
        [EnumValueDescription ("", 24)]
        SowsCareerPerformance = 23,

        /// <summary>
        /// BatchResults.
        /// </summary>
        [EnumValueDescription ("", 25)]
        BatchResults = 24,

        /// <summary>
        /// WorkSheetBreedingUltrasonographies.
        /// </summary>
        [EnumValueDescription ("", 26)]
        WorkSheetBreedingUltrasonographies = 25,
        /// <summary>
        /// WorkSheetBreedingHeatReturns.
        /// </summary>
        [EnumValueDescription ("", 27)]
        WorkSheetBreedingHeatReturns = 26,
        /// <summary>
        /// WorkSheetBreedingFarrowings.
        /// </summary>
        [EnumValueDescription ("", 28)]
        WorkSheetBreedingFarrowings = 27,
        /// <summary>
        /// WorkSheetBreedingWeanings.
        /// </summary>
        [EnumValueDescription ("", 29)]
        WorkSheetBreedingWeanings = 28,
        /// <summary>
        /// WorkSheetBreedingOutputs.
        /// </summary>
        [EnumValueDescription ("", 30)]
        WorkSheetBreedingOutputs = 29,
        /// <summary>
        /// WorkSheetBreedingBatchSows.
        /// </summary>
        [EnumValueDescription ("", 31)]
        WorkSheetBreedingBatchSows = 30,

        /// <summary>
        /// BatchResultsTreeview.
        /// </summary>
        [EnumValueDescription ("", 32)]
        BatchResultsTreeview = 31,

        /// <summary>
        /// PeriodResultSummaryTreeview.
        /// </summary>
        [EnumValueDescription ("", 33)]
        PeriodResultSummaryTreeview = 32,
        /// <summary>
        /// PeriodResultByParityTreeview.
        /// </summary>
        [EnumValueDescription ("", 34)]
        PeriodResultByParityTreeview = 33,

        /// <summary>
        /// LivestockInventoryByParity.
        /// </summary>
        [EnumValueDescription ("", 35)]
        LivestockInventoryByParity = 34,
        /// <summary>
        /// LivestockInventoryByParityChart.
        /// </summary>
        [EnumValueDescription ("", 36)]
        LivestockInventoryByParityChart = 35,

        /// <summary>
        /// LivestockInventoryByBatch.
        /// </summary>
        [EnumValueDescription ("", 37)]
        LivestockInventoryByBatch = 36,
        /// <summary>
        /// LivestockInventoryByBatchChart.
        /// </summary>
        [EnumValueDescription ("", 38)]
        LivestockInventoryByBatchChart = 37,

        /// <summary>
        /// GestationFlow.
        /// </summary>
        [EnumValueDescription ("", 39)]
        GestationFlow = 38,
        /// <summary>
        /// GestationFlowCharts.
        /// </summary>
        [EnumValueDescription ("", 40)]
        GestationFlowCharts = 39,
        /// <summary>
        /// GestationFlowSows.
        /// </summary>
        [EnumValueDescription ("", 41)]
        GestationFlowSows = 40,

        /// <summary>
        /// LocalizationFollowUp.
        /// </summary>
        [EnumValueDescription ("", 42)]
        LocalizationFollowUp = 41,

        /// <summary>
        /// BreederPersistence.
        /// </summary>
        [EnumValueDescription ("", 43)]
        BreederPersistence = 42,

        /// <summary>
        /// LogBreederHealthTreatment.
        /// </summary>
        [EnumValueDescription ("", 44)]
        LogBreederHealthTreatment = 43,

        /// <summary>
        /// BreederHealthRegister.
        /// </summary>
        [EnumValueDescription ("", 45)]
        BreederHealthRegister = 44,

        /// <summary>
        /// LogPigletHealthTreatment.
        /// </summary>
        [EnumValueDescription ("", 46)]
        LogPigletHealthTreatment = 45,

        /// <summary>
        /// InputVeterinaryProduct.
        /// </summary>
        [EnumValueDescription ("", 47)]
        InputVeterinaryProduct = 46,
        /// <summary>
        /// VeterinaryProductLabels.
        /// </summary>
        [EnumValueDescription ("", 57)]
        VeterinaryProductLabels = 47,

        /// <summary>
        /// PigletHealthRegister.
        /// </summary>
        [EnumValueDescription ("", 48)]
        PigletHealthRegister = 48,

        /// <summary>
        /// HealthAnalysis.
        /// </summary>
        [EnumValueDescription ("", 49)]
        HealthAnalysis = 49,
        /// <summary>
        /// LogBreederHealthTreatmentGroup.
        /// </summary>
        [EnumValueDescription ("", 50)]
        LogBreederHealthTreatmentGroup = 50,
        /// <summary>
        /// LogPigletHealthTreatmentGroup.
        /// </summary>
        [EnumValueDescription ("", 51)]
        LogPigletHealthTreatmentGroup = 51,
        /// <summary>
        /// InputHealthProtocol.
        /// </summary>
        [EnumValueDescription ("", 68)]
        InputHealthProtocol = 52,
        /// <summary>
        /// WorkSheetBreederHealthTreatmentDetail.
        /// </summary>
        [EnumValueDescription ("", 69)]
        WorkSheetBreederHealthTreatmentDetail = 53,
        /// <summary>
        /// WorkSheetBreederHealthTreatmentSummary.
        /// </summary>
        [EnumValueDescription ("", 70)]
        WorkSheetBreederHealthTreatmentSummary = 54,
        /// <summary>
        /// WorkSheetBreederHealthTreatmentSummaryProducts.
        /// </summary>
        [EnumValueDescription ("", 71)]
        WorkSheetBreederHealthTreatmentSummaryProducts = 55,

        /// <summary>
        /// FarrowingBarnSowCard2.
        /// </summary>
        [EnumValueDescription ("", 52)]
        FarrowingBarnSowCard2 = 56,

        /// <summary>
        /// ReturnAnalysisResult.
        /// </summary>
        [EnumValueDescription ("", 53)]
        ReturnAnalysisResult = 57,
        /// <summary>
        /// ReturnAnalysisResultCharts.
        /// </summary>
        [EnumValueDescription ("", 54)]
        ReturnAnalysisResultCharts = 58,
        /// <summary>
        /// ReturnAnalysisDetail.
        /// </summary>
        [EnumValueDescription ("", 55)]
        ReturnAnalysisDetail = 59,
        /// <summary>
        /// FarrowingBarnSowCard3.
        /// </summary>
        [EnumValueDescription ("", 56)]
        FarrowingBarnSowCard3 = 60,
        /// <summary>
        /// CollectivePeriodResult.
        /// </summary>
        [EnumValueDescription ("", 58)]
        CollectivePeriodResult = 61,
        /// <summary>
        /// BatchSchedule.
        /// </summary>
        [EnumValueDescription ("", 59)]
        BatchSchedule = 62,
        /// <summary>
        /// CollectivePeriodResultCharts.
        /// </summary>
        [EnumValueDescription ("", 60)]
        CollectivePeriodResultCharts = 63,
        /// <summary>
        /// FarrowingBarnSowCard4.
        /// </summary>
        [EnumValueDescription ("", 61)]
        FarrowingBarnSowCard4 = 64,
        /// <summary>
        /// CareerIntegrity.
        /// </summary>
        [EnumValueDescription ("", 62)]
        CareerIntegrity = 65,
        /// <summary>
        /// LogTattooings.
        /// </summary>
        [EnumValueDescription ("", 63)]
        LogTattooings = 66,
        /// <summary>
        /// LogTattooingCharts.
        /// </summary>
        [EnumValueDescription ("", 64)]
        LogTattooingCharts = 67,
        /// <summary>
        /// LogTattooingFarrowings.
        /// </summary>
        [EnumValueDescription ("", 65)]
        LogTattooingFarrowings = 68,
        /// <summary>
        /// TattooedDeliveryOrder.
        /// </summary>
        [EnumValueDescription ("", 66)]
        TattooedDeliveryOrder = 69,
        /// <summary>
        /// ImportBreeding.
        /// </summary>
        [EnumValueDescription ("", 67)]
        ImportBreeding = 70,
        /// <summary>
        /// SowFertilityAnalysisDetails.
        /// </summary>
        [EnumValueDescription ("", 72)]
        SowFertilityAnalysisDetails = 71,
        /// <summary>
        /// SowFertilityAnalysisCovering.
        /// </summary>
        [EnumValueDescription ("", 73)]
        SowFertilityAnalysisCovering = 72,
        /// <summary>   
        /// SowFertilityAnalysisCharts.
        /// </summary>
        [EnumValueDescription ("", 74)]
        SowFertilityAnalysisCharts = 73,
        /// <summary>   
        /// BodyConditionClassesSummary.
        /// </summary>
        [EnumValueDescription ("", 75)]
        BodyConditionClassesSummary = 74,
        /// <summary>
        /// BodyConditionEvolutionSummary.
        /// </summary>
        [EnumValueDescription ("", 76)]
        BodyConditionEvolutionSummary = 75,
        /// <summary>
        /// BodyConditionDetails.
        /// </summary>
        [EnumValueDescription ("", 77)]
        BodyConditionDetails = 76,
        /// <summary>
        /// BodyConditionCharts.
        /// </summary>
        [EnumValueDescription ("", 78)]
        BodyConditionCharts = 77,
        GestationFlowSow = GestationFlowSows,
        HealthAnalysisCharts = HealthAnalysis,
        HealthProtocols = InputHealthProtocol,
        BreederHealthTreatmentsDetailedLogHealth = 78,
        BreederHealthTreatmentsGroupLogHealth = 79,
        BreederHealthTreatmentsMonitoringLogHealth = 80,
        HealthVeterinaryProduct = 81,
        HealthVeterinaryProductLabels = 82,
        HealthWorkSheetBreederFormSheet = 83,
        HealthWorkSheetHeaderSheet = 84,
        HealthWorkSheetSlaveHeaderSheet = 85,
        PrintPigletHealthTracingForm = 86,
        PrintPigletHealthTreatmentList = 87,
        PrintPigletHealthTreatmentListByGroup = 88,
        ProtocolSanitaire = 89,
        None = 90,
        Reporting = 91,
        PigPartner = 92,
        IPFeed = 93,

        /// <summary>
        /// Farrowing barn sow cards, as the sow card reports name them.
        /// </summary>
        FarrowingSowCardReports = FarrowingBarnSowCard,

        /// <summary>
        /// Breeding shed (mating) sow cards, as the sow card reports name them.
        /// </summary>
        MatingSowCardReports = BreedingShedSowCard,

        /// <summary>
        /// Life history sow cards, as the sow card reports name them.
        /// </summary>
        LifeHistorySowCardReports = LifeHistorySowCard,

        /// <summary>
        /// IndividualSowCardReports.
        /// </summary>
        IndividualSowCardReports = 94,

        /// <summary>
        /// GestationSowCardReports.
        /// </summary>
        GestationSowCardReports = 95,
        // The body condition form: a report of this theme prints the class summary grid.
        BodyConditionSummary = BodyConditionClassesSummary,
        BodyCondition = BodyConditionClassesSummary,
    }

    /// <summary>
    /// Identifiants des écrans qui utilisent le mécanisme de report d'impression.
    /// </summary>
    public enum ReportFunctionalityId
    {
        /// <summary>
        /// Truie individuelle: Doit rester au début!
        /// </summary>
        IndividualSowCard,

        /// <summary>
        /// Historique de vie de la truie individuelle.
        /// </summary>
        LifeHistorySowCard,

        /// <summary>
        /// Bilan de reproduction.
        /// </summary>
        LogBreedingOutputs,
        /// <summary>
        /// Graphique Bilan de reproduction.
        /// </summary>
        LogBreedingOutputsChart,

        /// <summary>
        /// Evénements de reproduction.
        /// </summary>
        LogBreedingEntries,
        /// <summary>
        /// Saillies de reproduction.
        /// </summary>
        LogBreedingCoverings,
        /// <summary>
        /// Résultats des échographies de reproduction.
        /// </summary>
        LogBreedingUltrasonographies,
        /// <summary>
        /// Mises bas de reproduction.
        /// </summary>
        LogBreedingFarrowings,
        /// <summary>
        /// Sevrages de reproduction.
        /// </summary>
        LogBreedingWeanings,

        /// <summary>
        /// Suivi des bandes.
        /// </summary>
        BatchesFollowUp,
        /// <summary>
        /// Graphique Suivi des bandes.
        /// </summary>
        BatchesFollowUpCharts,

        /// <summary>
        /// Analyse des mortalités d'élevage - portrait.
        /// </summary>
        PigletMortalityAnalysisPortrait,

        /// <summary>
        /// Analyse des mortalités d'élevage - paysage.
        /// </summary>
        PigletMortalityAnalysisLandscape,

        /// <summary>
        /// Graphique Analyse des mortalités d'élevage - paysage.
        /// </summary>
        PigletMortalityAnalysisCharts,

        /// <summary>
        /// Suivi des activités.
        /// </summary>
        ActivityFollowUp,
        /// <summary>
        /// Graphique Suivi des activités.
        /// </summary>
        ActivityFollowUpCharts,

        /// <summary>
        /// Fiches de travail : demande de pleines.
        /// </summary>
        WorkSheetGilts,

        /// <summary>
        /// Fiches de travail : saillies.
        /// </summary>
        WorkSheetBreedingCoverings,
        /// <summary>
        /// Fiches de travail : échographies.
        /// </summary>
        WorkSheetBreedingUltrasonographies,
        /// <summary>
        /// Fiches de travail : retours.
        /// </summary>
        WorkSheetBreedingHeatReturns,
        /// <summary>
        /// Fiches de travail : mises bas.
        /// </summary>
        WorkSheetBreedingFarrowings,
        /// <summary>
        /// Fiches de travail : sevrages.
        /// </summary>
        WorkSheetBreedingWeanings,
        /// <summary>
        /// Fiches de travail : sorties.
        /// </summary>
        WorkSheetBreedingOutputs,
        /// <summary>
        /// Fiches de travail : état de la bande.
        /// </summary>
        WorkSheetBreedingBatchSows,

        /// <summary>
        /// Liste du cheptel : truies.
        /// </summary>
        LiveStockListSows,
        /// <summary>
        /// Liste du cheptel : verrats.
        /// </summary>
        LiveStockListBoars,

        /// <summary>
        /// Suivi des retards en entrée truies.
        /// </summary>
        SowInputDelays,

        /// <summary>
        /// Inventaire du cheptel.
        /// </summary>
        LivestockInventory,
        /// <summary>
        /// Inventaire par parité.
        /// </summary>
        LivestockInventoryByParity,
        /// <summary>
        /// Inventaire par parité: traitement spécifique des graphiques.
        /// </summary>
        LivestockInventoryByParityChart,
        /// <summary>
        /// Inventaire par lot.
        /// </summary>
        LivestockInventoryByBatch,
        /// <summary>
        /// Inventaire par lot: traitement spécifique des graphiques.
        /// </summary>
        LivestockInventoryByBatchChart,

        /// <summary>
        /// Indicateurs des carrières truies.
        /// </summary>
        SowsCareerPerformance,

        /// <summary>
        /// Résultats de la bande.
        /// </summary>
        BatchResults,
        /// <summary>
        /// Résultats de la bande arborescence
        /// </summary>
        BatchResultsTreeview,

        /// <summary>
        /// PeriodResultSummaryTreeview
        /// </summary>
        PeriodResultSummaryTreeview,
        /// <summary>
        /// PeriodResultByParityTreeview
        /// </summary>
        PeriodResultByParityTreeview,

        /// <summary>
        /// Analyse des retours: liste filtrée.
        /// </summary>
        ReturnAnalysisResult,
        /// <summary>
        /// Analyse des retours: traitement spécifique des graphiques.
        /// </summary>
        ReturnAnalysisResultCharts,
        /// <summary>
        /// Analyse des retours: détails des retours.
        /// </summary>
        ReturnAnalysisDetail,

        /// <summary>
        /// Suivi des gestantes.
        /// </summary>
        GestationFlow,
        /// <summary>
        /// Graphique Suivi des gestantes.
        /// </summary>
        GestationFlowCharts,
        /// <summary>
        /// Suivi des gestantes détail truies.
        /// </summary>
        GestationFlowSows,

        /// <summary>
        /// Suivi des emplacements.
        /// </summary>
        LocalizationFollowUp,

        /// <summary>
        /// Persistance des reproducteurs.
        /// </summary>
        BreederPersistence,

        /// <summary>
        /// Soins aux reproducteurs - Feuille de soins utilisée pour générer les actes sanitaires.
        /// </summary>
        LogBreederHealthTreatment,

        /// <summary>
        /// Soins aux animaux - Feuille de soins utilisée pour générer les actes sanitaires.
        /// </summary>
        LogPigletHealthTreatment,

        /// <summary>
        /// Produits vétérinaires
        /// </summary>
        InputVeterinaryProduct,

        /// <summary>
        /// Suivi des protocoles
        /// </summary>
        HealthAnalysis,

        /// <summary>
        /// Soins aux reproducteurs  - Feuille de soins utilisée pour générer les protocoles.
        /// </summary>
        LogBreederHealthTreatmentGroup,

        /// <summary>
        /// Soins aux animaux  - Feuille de soins utilisée pour générer les protocoles.
        /// </summary>
        LogPigletHealthTreatmentGroup,

        /// <summary>
        /// Protocoles-Feuille de fin de protocole
        /// </summary>
        InputHealthProtocol,

        /// <summary>
        /// Traitements aux reproducteurs : edition des fiches de travail - feuilles de traitements soins aux animaux - Feuille de soins utilisée pour générer les protocoles.
        /// </summary>
        WorkSheetBreederHealthTreatmentDetail,

        /// <summary>
        /// WorkSheetBreederHealthTreatmentSummary
        /// </summary>
        WorkSheetBreederHealthTreatmentSummary,

        /// <summary>
        /// WorkSheetBreederHealthTreatmentSummaryProducts
        /// </summary>
        WorkSheetBreederHealthTreatmentSummaryProducts,

        /// <summary>
        /// Période collective
        /// </summary>
        CollectivePeriodResult,

        /// <summary>
        /// Période collective
        /// </summary>
        CollectivePeriodResultCharts,

        /// <summary>
        /// Calenddrier des bandes
        /// </summary>
        BatchSchedule,

        /// <summary>
        /// Intégrité de carrière reproduction voir Qualité des données
        /// </summary>
        CareerIntegrity,

        /// <summary>
        /// Journal des tatouages
        /// </summary>
        LogTattooings,
        /// <summary>
        /// Graphique Tatouages
        /// </summary>
        LogTattooingCharts,
        /// <summary>
        /// Mises bas des quarentaines
        /// </summary>
        LogTattooingFarrowings,

        /// <summary>
        /// Bon de livraison de quarantaine
        /// </summary>
        TattooedDeliveryOrder,

        /// <summary>
        /// Import de repro.
        /// </summary>
        ImportBreeding,

        /// <summary>
        /// Analyse de la fertilité des truies : Detail des retours
        /// </summary>
        SowFertilityAnalysisDetails,

        /// <summary>
        /// Analyse de la fertilité des truies  : Suivi des futurs retours
        /// </summary>
        SowFertilityAnalysisCovering,

        /// <summary>
        /// Analyse de la fertilité des truies  : Graphes
        /// </summary>
        SowFertilityAnalysisCharts,

        /// <summary>
        /// Suivi objectif NOte/Etat Truies : Synthèse
        /// </summary>
        BodyConditionSummary,

        /// <summary>
        /// Suivi objectif NOte/Etat Truies : Détail
        /// </summary>
        BodyConditionDetails,

        /// <summary>
        /// Suivi objectif NOte/Etat Truies : Graphes
        /// </summary>
        BodyConditionCharts,
        xFormParamBatchResults = BatchResults,
        xFormParamBatchResultsTreeview = BatchResultsTreeview,
        xFormParamLiveStockListBoars = LiveStockListBoars,
        xFormParamLiveStockListSows = LiveStockListSows,
        xFormParamLivestockInventory = LivestockInventory,
        xFormParamLivestockInventoryByBatch = LivestockInventoryByBatch,
        xFormParamLivestockInventoryByBatchChart = LivestockInventoryByBatchChart,
        xFormParamLivestockInventoryByParity = LivestockInventoryByParity,
        xFormParamLivestockInventoryByParityChart = LivestockInventoryByParityChart,
        xFormParamLogBreedingCoverings = LogBreedingCoverings,
        xFormParamLogBreedingEntries = LogBreedingEntries,
        xFormParamLogBreedingFarrowings = LogBreedingFarrowings,
        xFormParamLogBreedingOutputs = LogBreedingOutputs,
        xFormParamLogBreedingOutputsChart = LogBreedingOutputsChart,
        xFormParamLogBreedingWeanings = LogBreedingWeanings,
        xFormParamLogBreedingultrasonographyForm = LogBreedingUltrasonographies,
        xFormParamPeriodResultSummaryTreeview = PeriodResultSummaryTreeview,
        xFormParamPeriodResultsByParityTreeview = PeriodResultByParityTreeview,
        xFormParamReturnAnalysisDetail = ReturnAnalysisDetail,
        xFormParamReturnAnalysisResult = ReturnAnalysisResult,
        xFormParamReturnAnalysisResultCharts = ReturnAnalysisResultCharts,
        xFormParamSowInputDelays = SowInputDelays,
        xFormParamSowsCareerPerformance = SowsCareerPerformance,
        xFormParamWorkSheetBreedingBatchSows = WorkSheetBreedingBatchSows,
        xFormParamWorkSheetBreedingCoverings = WorkSheetBreedingCoverings,
        xFormParamWorkSheetBreedingFarrowings = WorkSheetBreedingFarrowings,
        xFormParamWorkSheetBreedingHeatReturns = WorkSheetBreedingHeatReturns,
        xFormParamWorkSheetBreedingOutputs = WorkSheetBreedingOutputs,
        xFormParamWorkSheetBreedingUltrasonographies = WorkSheetBreedingUltrasonographies,
        xFormParamWorkSheetBreedingWeanings = WorkSheetBreedingWeanings,
        xFormParamWorkSheetGilts = WorkSheetGilts,
        xFormResultActivityFollowUp = ActivityFollowUp,
        xFormResultActivityFollowUpCharts = ActivityFollowUpCharts,
        xFormResultBatchesFollowUp = BatchesFollowUp,
        xFormResultBatchesFollowUpCharts = BatchesFollowUpCharts,
        xFormResultGestationFlow = GestationFlow,
        xFormResultGestationFlowCharts = GestationFlowCharts,
        xFormResultGestationFlowSows = GestationFlowSows,
        xFormResultLocalizationFollowUp = LocalizationFollowUp,
        xFormResultPigletMortalityAnalysisCharts = PigletMortalityAnalysisCharts,
        xFormResultPigletMortalityAnalysisLandscape = PigletMortalityAnalysisLandscape,
        xFormResultPigletMortalityAnalysisPortrait = PigletMortalityAnalysisPortrait,
        xFormTitleIndividualSowCard = IndividualSowCard,
        xFormTitleLifeHistorySowCard = LifeHistorySowCard,
        xImportBreeding = ImportBreeding,
        xInputBatchScheduleForm = BatchSchedule,
        xInputDeliveryForm = TattooedDeliveryOrder,
        xInputHealthProtocolForm = InputHealthProtocol,
        xInputVeterinaryProductForm = InputVeterinaryProduct,
        xResultBodyConditionCharts = BodyConditionCharts,
        xResultBodyConditionDetails = BodyConditionDetails,
        xResultBodyConditionForm = BodyConditionSummary,
        xResultBreederPersistenceForm = BreederPersistence,
        xResultCareerIntegrityReportForm = CareerIntegrity,
        xResultCollectivePeriodResultCharts = CollectivePeriodResultCharts,
        xResultCollectivePeriodResultForm = CollectivePeriodResult,
        xResultFertilityAnalysisCharts = SowFertilityAnalysisCharts,
        xResultFertilityAnalysisCovering = SowFertilityAnalysisCovering,
        xResultFertilityAnalysisForm = SowFertilityAnalysisDetails,
        xResultHealthAnalysisForm = HealthAnalysis,
        xResultLogBreederHealthTreatmentForm = LogBreederHealthTreatment,
        xResultLogBreederHealthTreatmentGroupForm = LogBreederHealthTreatmentGroup,
        xResultLogPigletHealthTreatmentForm = LogPigletHealthTreatment,
        xResultLogPigletHealthTreatmentGroupForm = LogPigletHealthTreatmentGroup,
        xResultLogTattooingCharts = LogTattooingCharts,
        xResultLogTattooingFarrowingForm = LogTattooingFarrowings,
        xResultLogTattooingForm = LogTattooings,
        xResultWorkSheetBreederHealthTreatmentForm = WorkSheetBreederHealthTreatmentDetail,
        xResultWorkSheetBreederHealthTreatmentFormSummary = WorkSheetBreederHealthTreatmentSummary,
        xResultWorkSheetBreederHealthTreatmentFormSummaryProducts = WorkSheetBreederHealthTreatmentSummaryProducts,
        BreedingBatchSowWorkSheetPublished = WorkSheetBreedingBatchSows,
        BreedingCoverings = LogBreedingCoverings,
        BreedingEntryLogs = LogBreedingEntries,
        BreedingHeatReturnWorkSheet = WorkSheetBreedingHeatReturns,
        BreedingLogPregnancyDiagnostics = LogBreedingUltrasonographies,
        BreedingReportLifeHistory = LifeHistorySowCard,
        BreedingStandardDetails = IndividualSowCard,
        BreedingWeaningEvent = LogBreedingWeanings,
        BreedingWorkSheetsWeanings = WorkSheetBreedingWeanings,
        Breeding_WorkSheet_Ultrasonography = WorkSheetBreedingUltrasonographies,
        CareerSheetSow = IndividualSowCard,
        Coverings = WorkSheetBreedingCoverings,
        Data = LogBreedingOutputs,
        Graphic = LogBreedingOutputsChart,
        LifeHistoryCard = LifeHistorySowCard,
        LifeHistoryOfSow = LifeHistorySowCard,
        LogBreedingFarrowing = LogBreedingFarrowings,
        LogBreedingReportLifeHistorySowCard = LifeHistorySowCard,
        PreferenceBatchesManagement_Preview = BatchSchedule,
        ReportLifeHistorySowCard = LifeHistorySowCard,
        SowCareerSheet = IndividualSowCard,
        SowCareerSheetReport = IndividualSowCard,
        SowCareerSheetSowsDetail = IndividualSowCard,
        WorkSheetBreedingFarrowing_Result = WorkSheetBreedingFarrowings,
        WorkSheetBreedingOutput = WorkSheetBreedingOutputs,
        WorkSheetGilt = WorkSheetGilts,
        // The result forms' names of their reports.
        ReturnAnalysisReturnAnalysis = ReturnAnalysisResult,
        ReturnAnalysisReturnAnalysisChart = ReturnAnalysisResultCharts,
        ReturnAnalysisReturnDetail = ReturnAnalysisDetail,
        ResultGestationFlowGrid = GestationFlow,
        ResultGestationFlowChart = GestationFlowCharts,
        ResultGestationFlowSow = GestationFlowSows,
        BreedingLifeHistoryCardSow = LifeHistorySowCard,
        ActivityFollowUps = ActivityFollowUp,
        ActivityFollowUpsGraph = ActivityFollowUpCharts,
        ResultsBatchesFollowUps = BatchesFollowUp,
        ResultsBatchesFollowUpsCharts = BatchesFollowUpCharts,
        Core_Breeding_Results_FertilityAnalyses_ResultSowFertilityAnalysisForm = SowFertilityAnalysisDetails,
        Core_Breeding_Results_FertilityAnalyses_ResultSowFertilityAnalysisFormChart = SowFertilityAnalysisCharts,
        Core_Breeding_Results_FertilityAnalyses_ResultSowFertilityAnalysisFormCoveringDetail = SowFertilityAnalysisCovering,
        ResultCollectivePeriodResultGrid = CollectivePeriodResult,
        ResultCollectivePeriodResultChart = CollectivePeriodResultCharts,
        // The screens' names of registered functionalities: their grids' reports, and the sow card their career sheet commands preview.
        Card = IndividualSowCard,
        FrmInputVeterinaryProductList = InputVeterinaryProduct,
        GeneTattooPRT = LogTattooings,
        GeneTattooTrendPRT = LogTattooingCharts,
        GeneticReportDeliveriesStandard = TattooedDeliveryOrder,
        HealthProtocol = InputHealthProtocol,
        HealthResultBreederPersistenceReport = BreederPersistence,
        HealthWorkSheetSlaveHeaderSheet = WorkSheetBreederHealthTreatmentSummaryProducts,
        LogBreederHealthTreatmentFunctionality = LogBreederHealthTreatment,
        LogBreederHealthTreatmentGroupFunctionality = LogBreederHealthTreatmentGroup,
        PigletHealthTreatmentSowReportId = IndividualSowCard,
        PrintSowCareerSheet = IndividualSowCard,
        ReproductiveSowsEventsReport = IndividualSowCard,
        ResultLogPigletHealthTreatmentGroupViewModulePrint = LogPigletHealthTreatmentGroup,
        ResultLogPigletHealthTreatmentViewModulePrint = LogPigletHealthTreatment,
        ResultLogTattooingFarrowing = LogTattooingFarrowings,
        SowHistoryForm = IndividualSowCard,
        SowingCard = IndividualSowCard,
        Individu = ImportBreeding,
        CareerIntegrityReport = CareerIntegrity,
        BreedingAnimalListBoar = LiveStockListBoars,
        ResultLiveStockListSow = LiveStockListSows,
        CardSow = IndividualSowCard,
        ResultSowInputDelay = SowInputDelays,
        Result_LivestockInventory_AnimalsGrid = LivestockInventory,
        Result_LivestockInventory_ParitiesGrid = LivestockInventoryByParity,
        Result_LivestockInventory_ParitiesChart = LivestockInventoryByParityChart,
        Result_LivestockInventory_BatchesGrid = LivestockInventoryByBatch,
        Result_LivestockInventory_BatchesChart = LivestockInventoryByBatchChart,
        PigletMortalityAnalysisDistributionChart = PigletMortalityAnalysisCharts,
        BodyConditionAnalysis = BodyConditionSummary,
        BodyConditionChart = BodyConditionCharts,
        BodyConditionDetail = BodyConditionDetails,
        ResultBodyConditionDetail = BodyConditionDetails,
        ResultsSowsCareerPerformance = SowsCareerPerformance,
        /// <summary>Grille d'analyse de la mortalité des porcelets.</summary>
        PigletMortalityAnalysis = 88,
        /// <summary>Journal de la mortalité des porcelets.</summary>
        PigletMortalityAnalysisLog = 89,
        // The breeding input forms' career sheet previews.
        BreedingDataSheet = IndividualSowCard,
        BreedingSowCareerSheetPrinting = IndividualSowCard,
        Print_SowCareerSheet = IndividualSowCard,
        SEF = IndividualSowCard,
    }

    /// <summary>
    /// Mode d'affichage du rapport
    /// </summary>
    public enum ReportMode
    {
        /// <summary>
        /// Aperçu.
        /// </summary>
        Preview,

        /// <summary>
        /// Impression rapide
        /// </summary>
        QuickPrint,

        /// <summary>
        /// Impression avec paramétrage de l'imprimante
        /// </summary>
        PrintWithSettings,

        /// <summary>
        /// Export au format pdf
        /// </summary>
        ExportToPdf,
        Print = QuickPrint,
        PrintSettings = PrintWithSettings,
    }

    /// <summary>
    /// Liste des types de rapport.
    /// </summary>
    [SuppressMessage ("Microsoft.Design", "CA1008:EnumsShouldHaveZeroValue", Justification = "None pas assez parlant"), Flags, EnumDescription ("Core.Common.Reports.ReportSetting")]
    public enum ReportSetting
    {
        /// <summary>
        /// Portrait.
        /// </summary>
        [EnumValueDescription ("Portrait", "P")]
        Portrait = 0x0,

        /// <summary>
        /// Paysage.
        /// </summary>
        [EnumValueDescription ("Landscape", "L")]
        Landscape = 0x1,

        /// <summary>
        /// Aucune orientation choisie (celle par défaut, portrait).
        /// </summary>
        None = Portrait,
        CurrentOrientation = 2,
        Narrow = 3,
        ResourceSetting = 4,
    }
}
