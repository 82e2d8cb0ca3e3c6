/*
 * Builds two static catalogs that describe the available reports and keeps them for the life of
 * the process. One is a list of functional themes; each theme ties a theme id to a name, an
 * optional parameter type name and a report category. The other is a list of functionalities; each
 * ties a functionality id and save level to a title key, the theme ids it offers and optional
 * lookups. The static constructor fills the themes first and the functionalities second, and no
 * other code here writes either list. Functionalities point at themes only through
 * ReportFunctionalThemeId values, so the two lists are joined by id, not by object reference.
 */
using System.Collections.Generic;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Rights;

namespace Lanlavik.Porc.Core.Common.Reports
{
    /// <summary>
    /// Has no instance state and no public methods, so callers only read the two properties. Each
    /// read returns the same List instance, so a change made through one reference is seen by every
    /// other reader in the process. The two private RightType methods at the bottom are not called
    /// inside the class; they are handed to lookups as delegates and run later by whoever evaluates
    /// those lookups.
    /// </summary>
    public static class ReportFunctionalityRule
    {
        #region Build

        /// <summary>
        /// The runtime runs a static constructor exactly once, before the first access to any
        /// static member, even when several threads touch the class at the same moment. If either
        /// builder throws, the type stays unusable and every later access raises
        /// TypeInitializationException. Any new catalog entry therefore has to be valid when it is
        /// constructed, because a failure here disables both lists, not only the faulty entry.
        /// </summary>
        static ReportFunctionalityRule()
        {
            // Fills ReportFunctionalThemes. CreateReportFunctionalities reads only enum values and
            // never this list, so swapping the two calls would not change either result. Keeping
            // themes first still means that both lists exist once the constructor returns,
            // whatever order a caller reads them in.
            CreateReportFonctionalThemes();
            // After this call both properties are non-null and fully populated. No later code in
            // the class adds, removes or reorders entries.
            CreateReportFunctionalities();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Id alone is not unique in this list. xResultCollectivePeriodResultForm and
        /// xResultCollectivePeriodResultCharts each appear twice, at Multisite and Farm level, and
        /// xImportBreeding appears three times, at Farm, Multisite and Site level. The pair of Id
        /// and Level is unique across every entry, so a lookup by Id alone returns whichever
        /// matching entry comes first in Add order.
        /// </summary>
        public static List<ReportFunctionality> ReportFunctionalities { get; private set; }
        /// <summary>
        /// Each ReportFunctionalThemeId appears only once in this list. Every theme id that
        /// CreateReportFunctionalities attaches to a functionality has an entry here, so joining a
        /// functionality's FunctionalThemeIds to this list by Id always finds a match for the
        /// current data.
        /// </summary>
        public static List<ReportFunctionalTheme> ReportFunctionalThemes { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// Replaces the theme list as a whole, then appends one entry per theme in a fixed order.
        /// The #region blocks only group the code for the editor. The category of a theme comes
        /// from its ReportCategory property, and several regions hold categories other than the one
        /// their label suggests. Name repeats the identifier of the Id enum member as a string
        /// literal, and the compiler does not keep the two in step.
        /// </summary>
        private static void CreateReportFonctionalThemes()
        {
            // The list is created before any Add, because Add on a null property would throw. Any
            // earlier list held by the property is discarded.
            ReportFunctionalThemes = new List<ReportFunctionalTheme>();

            #region breeding

            // ParameterType holds the assembly-qualified name of the parameter class as a string
            // rather than a Type object. Type.GetType can turn that string back into the type,
            // including across assembly boundaries. Only five themes in the whole list set a
            // non-null ParameterType: the four FarrowingBarnSowCard variants and
            // LifeHistorySowCard.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.FarrowingBarnSowCard,
                                           Name = "FarrowingBarnSowCard",
                                           ParameterType =
                                               typeof(Core.Breeding.Reports.IndividualSowCardReportParameter).
                                               AssemblyQualifiedName,
                                           ReportCategory = ReportCategory.Breeding,
                                       });
            // Second variant of the same card. It has the same parameter type and category, and
            // only Id and Name differ. Distinct ids let the xFormTitleIndividualSowCard
            // functionality list all four variants side by side, so a new variant needs its own
            // enum member as well as an entry here and an Add there.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.FarrowingBarnSowCard2,
                                           Name = "FarrowingBarnSowCard2",
                                           ParameterType =
                                               typeof(Core.Breeding.Reports.IndividualSowCardReportParameter).
                                               AssemblyQualifiedName,
                                           ReportCategory = ReportCategory.Breeding,
                                       });

            // Third variant, with the same parameter type as the first two. The four variants are
            // added to the functionality in the same 1-2-3-4 order they are declared here.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.FarrowingBarnSowCard3,
                                           Name = "FarrowingBarnSowCard3",
                                           ParameterType =
                                               typeof(Core.Breeding.Reports.IndividualSowCardReportParameter).
                                               AssemblyQualifiedName,
                                           ReportCategory = ReportCategory.Breeding,
                                       });


            // Fourth and last variant that carries IndividualSowCardReportParameter. A fifth
            // variant would follow the same pattern: a new enum member, a theme entry here, and a
            // FunctionalThemeIds.Add in the individual sow card functionality.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.FarrowingBarnSowCard4,
                                           Name = "FarrowingBarnSowCard4",
                                           ParameterType =
                                               typeof(Core.Breeding.Reports.IndividualSowCardReportParameter).
                                               AssemblyQualifiedName,
                                           ReportCategory = ReportCategory.Breeding,
                                       });

            // This theme is offered by the same functionality as the four FarrowingBarnSowCard
            // variants, yet its ParameterType is null rather than
            // IndividualSowCardReportParameter. Code that reads ParameterType therefore cannot
            // assume every theme in one functionality shares a parameter type, and it must handle
            // null for this member of the group.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.BreedingShedSowCard,
                                           Name = "BreedingShedSowCard",
                                           ParameterType = null,
                                           ReportCategory = ReportCategory.Breeding,
                                       });
            // Uses a different parameter class from the sow card group,
            // LifeHistorySowCardReportParameter. The xFormTitleLifeHistorySowCard functionality
            // offers this theme and no other.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.LifeHistorySowCard,
                                           Name = "LifeHistorySowCard",
                                           ParameterType =
                                               typeof(Core.Breeding.Reports.LifeHistorySowCardReportParameter).
                                               AssemblyQualifiedName,
                                           ReportCategory = ReportCategory.Breeding,
                                       });
            // From this entry to the end of the method, every theme sets ParameterType to null.
            // Only the five sow-card themes above carry a type name.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.LogBreedingOutputs,
                                           Name = "LogBreedingOutputs",
                                           ParameterType = null,
                                           ReportCategory = ReportCategory.Breeding,
                                       });
            // The chart form is its own theme with its own id. It is not added to the
            // LogBreedingOutputs functionality; a separate functionality,
            // xFormParamLogBreedingOutputsChart, offers it alone. The same split between a table
            // theme and a Chart or Charts theme repeats for several reports below.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.LogBreedingOutputsChart,
                                           Name = "LogBreedingOutputsChart",
                                           ParameterType = null,
                                           ReportCategory = ReportCategory.Breeding,
                                       });
            // First in a run of log themes that each map one-to-one onto an xFormParamLog…
            // functionality further down. Each of those functionalities lists exactly one theme.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.LogBreedingEntries,
                                           Name = "LogBreedingEntries",
                                           ParameterType = null,
                                           ReportCategory = ReportCategory.Breeding,
                                       });
            // Offered only by xFormParamLogBreedingCoverings.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.LogBreedingCoverings,
                                           Name = "LogBreedingCoverings",
                                           ParameterType = null,
                                           ReportCategory = ReportCategory.Breeding,
                                       });
            // The functionality that offers this theme has an id with a different spelling
            // pattern, xFormParamLogBreedingultrasonographyForm. Matching by name pattern would
            // miss it; only the enum value links the two.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.LogBreedingUltrasonographies,
                                           Name = "LogBreedingUltrasonographies",
                                           ParameterType = null,
                                           ReportCategory = ReportCategory.Breeding,
                                       });
            // In the functionality list the farrowings log is added before the ultrasonographies
            // log, the reverse of the order used here. Order is not shared between the two lists.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.LogBreedingFarrowings,
                                           Name = "LogBreedingFarrowings",
                                           ParameterType = null,
                                           ReportCategory = ReportCategory.Breeding,
                                       });
            // Last of the log themes. All of them sit in the Breeding category.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.LogBreedingWeanings,
                                           Name = "LogBreedingWeanings",
                                           ParameterType = null,
                                           ReportCategory = ReportCategory.Breeding,
                                       });
            // Paired with BatchesFollowUpCharts just below. Each of the two gets its own
            // functionality rather than both sitting in one.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.BatchesFollowUp,
                                           Name = "BatchesFollowUp",
                                           ParameterType = null,
                                           ReportCategory = ReportCategory.Breeding,
                                       });
            // Offered by xFormResultBatchesFollowUpCharts, whose title key has a different middle
            // segment from the table form's key.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.BatchesFollowUpCharts,
                                           Name = "BatchesFollowUpCharts",
                                           ParameterType = null,
                                           ReportCategory = ReportCategory.Breeding,
                                       });
            // Portrait, Landscape and Charts are three separate themes. Each is offered by its own
            // functionality, and those three functionalities all carry the same title key.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.PigletMortalityAnalysisPortrait,
                                           Name = "PigletMortalityAnalysisPortrait",
                                           ParameterType = null,
                                           ReportCategory = ReportCategory.Breeding,
                                       });
            // Differs from the portrait theme only in Id and Name; category and null ParameterType
            // are the same.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.PigletMortalityAnalysisLandscape,
                                           Name = "PigletMortalityAnalysisLandscape",
                                           ParameterType = null,
                                           ReportCategory = ReportCategory.Breeding,
                                       });
            // Third piglet mortality theme, offered by xFormResultPigletMortalityAnalysisCharts.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.PigletMortalityAnalysisCharts,
                                           Name = "PigletMortalityAnalysisCharts",
                                           ParameterType = null,
                                           ReportCategory = ReportCategory.Breeding,
                                       });
            // Paired with ActivityFollowUpCharts. Both functionalities that offer them share one
            // title key.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.ActivityFollowUp,
                                           Name = "ActivityFollowUp",
                                           ParameterType = null,
                                           ReportCategory = ReportCategory.Breeding,
                                       });
            // Chart counterpart of ActivityFollowUp, offered by its own functionality.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.ActivityFollowUpCharts,
                                           Name = "ActivityFollowUpCharts",
                                           ParameterType = null,
                                           ReportCategory = ReportCategory.Breeding,
                                       });
            // First of eight WorkSheet… themes that run through WorkSheetBreedingBatchSows. Each
            // is offered by exactly one xFormParamWorkSheet… functionality, and each of those has
            // its own title key.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.WorkSheetGilts,
                                           Name = "WorkSheetGilts",
                                           ParameterType = null,
                                           ReportCategory = ReportCategory.Breeding,
                                       });
            // Offered by xFormParamWorkSheetBreedingCoverings.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.WorkSheetBreedingCoverings,
                                           Name = "WorkSheetBreedingCoverings",
                                           ParameterType = null,
                                           ReportCategory = ReportCategory.Breeding,
                                       });
            // Offered by xFormParamWorkSheetBreedingUltrasonographies, whose Id line is wrapped
            // below its property name in the functionality list.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.WorkSheetBreedingUltrasonographies,
                                           Name = "WorkSheetBreedingUltrasonographies",
                                           ParameterType = null,
                                           ReportCategory = ReportCategory.Breeding,
                                       });
            // The functionality for heat returns is introduced by a block comment without the
            // leading word Report, unlike its neighbours; the data itself follows the same
            // pattern.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.WorkSheetBreedingHeatReturns,
                                           Name = "WorkSheetBreedingHeatReturns",
                                           ParameterType = null,
                                           ReportCategory = ReportCategory.Breeding,
                                       });
            // Offered by xFormParamWorkSheetBreedingFarrowings.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.WorkSheetBreedingFarrowings,
                                           Name = "WorkSheetBreedingFarrowings",
                                           ParameterType = null,
                                           ReportCategory = ReportCategory.Breeding,
                                       });
            // Offered by xFormParamWorkSheetBreedingWeanings.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.WorkSheetBreedingWeanings,
                                           Name = "WorkSheetBreedingWeanings",
                                           ParameterType = null,
                                           ReportCategory = ReportCategory.Breeding,
                                       });
            // Offered by xFormParamWorkSheetBreedingOutputs.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.WorkSheetBreedingOutputs,
                                           Name = "WorkSheetBreedingOutputs",
                                           ParameterType = null,
                                           ReportCategory = ReportCategory.Breeding,
                                       });
            // Last worksheet theme in the breeding block.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.WorkSheetBreedingBatchSows,
                                           Name = "WorkSheetBreedingBatchSows",
                                           ParameterType = null,
                                           ReportCategory = ReportCategory.Breeding,
                                       });
            // Sows and boars get separate themes and separate functionalities with separate title
            // keys.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.LiveStockListSows,
                                           Name = "LiveStockListSows",
                                           ParameterType = null,
                                           ReportCategory = ReportCategory.Breeding,
                                       });
            // Counterpart of LiveStockListSows for boars.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.LiveStockListBoars,
                                           Name = "LiveStockListBoars",
                                           ParameterType = null,
                                           ReportCategory = ReportCategory.Breeding,
                                       });
            // Single theme, offered only by xFormParamSowInputDelays.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.SowInputDelays,
                                           Name = "SowInputDelays",
                                           ParameterType = null,
                                           ReportCategory = ReportCategory.Breeding,
                                       });
            // Start of five livestock inventory themes: the base report, by parity, by parity
            // chart, by batch and by batch chart. All five functionalities that offer them use the
            // same title key, so the title alone cannot tell them apart; only the Id can.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.LivestockInventory,
                                           Name = "LivestockInventory",
                                           ParameterType = null,
                                           ReportCategory = ReportCategory.Breeding,
                                       });
            // Table form by parity. Its chart twin follows.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.LivestockInventoryByParity,
                                           Name = "LivestockInventoryByParity",
                                           ParameterType = null,
                                           ReportCategory = ReportCategory.Breeding,
                                       });
            // Chart twin of the by-parity theme.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.LivestockInventoryByParityChart,
                                           Name = "LivestockInventoryByParityChart",
                                           ParameterType = null,
                                           ReportCategory = ReportCategory.Breeding,
                                       });
            // Table form by batch.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.LivestockInventoryByBatch,
                                           Name = "LivestockInventoryByBatch",
                                           ParameterType = null,
                                           ReportCategory = ReportCategory.Breeding,
                                       });
            // Chart twin of the by-batch theme, and the last of the five inventory themes.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.LivestockInventoryByBatchChart,
                                           Name = "LivestockInventoryByBatchChart",
                                           ParameterType = null,
                                           ReportCategory = ReportCategory.Breeding,
                                       });
            // Single theme for the sows career performance report.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.SowsCareerPerformance,
                                           Name = "SowsCareerPerformance",
                                           ParameterType = null,
                                           ReportCategory = ReportCategory.Breeding,
                                       });
            // Paired with BatchResultsTreeview. The two functionalities that offer them share one
            // title key.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.BatchResults,
                                           Name = "BatchResults",
                                           ParameterType = null,
                                           ReportCategory = ReportCategory.Breeding,
                                       });
            // Tree view form of batch results.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.BatchResultsTreeview,
                                           Name = "BatchResultsTreeview",
                                           ParameterType = null,
                                           ReportCategory = ReportCategory.Breeding,
                                       });
            // Its functionality uses the ResultPeriodResultForm.FormTitle key.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.PeriodResultSummaryTreeview,
                                           Name = "PeriodResultSummaryTreeview",
                                           ParameterType = null,
                                           ReportCategory = ReportCategory.Breeding,
                                       });

            // The offering functionality's id is xFormParamPeriodResultsByParityTreeview, with
            // Results in the plural, while this theme id uses Result. Its title key ends in
            // LitterResult rather than FormTitle.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.PeriodResultByParityTreeview,
                                           Name = "PeriodResultByParityTreeview",
                                           ParameterType = null,
                                           ReportCategory = ReportCategory.Breeding,
                                       });

            // One of three gestation flow themes. In the functionality list GestationFlowSow is
            // added before GestationFlowCharts, the reverse of the order here.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.GestationFlow,
                                           Name = "GestationFlow",
                                           ParameterType = null,
                                           ReportCategory = ReportCategory.Breeding,
                                       });
            // Chart form of the gestation flow, offered by xFormResultGestationFlowCharts.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.GestationFlowCharts,
                                           Name = "GestationFlowCharts",
                                           ParameterType = null,
                                           ReportCategory = ReportCategory.Breeding,
                                       });
            // Per-sow form, offered by xFormResultGestationFlowSows.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.GestationFlowSow,
                                           Name = "GestationFlowSow",
                                           ParameterType = null,
                                           ReportCategory = ReportCategory.Breeding,
                                       });
            // Last theme of the breeding region. The themes added after the health block that also
            // use ReportCategory.Breeding show that the regions do not define the category.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.LocalizationFollowUp,
                                           Name = "LocalizationFollowUp",
                                           ParameterType = null,
                                           ReportCategory = ReportCategory.Breeding,
                                       });

            #endregion breeding

            #region health

            // Every theme in this health region uses ReportCategory.Health, and no theme outside
            // it does.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.BreederPersistence,
                                           Name = "BreederPersistence",
                                           ParameterType = null,
                                           ReportCategory = ReportCategory.Health,
                                       });
            // Offered together with BreederHealthRegister by a single functionality. Selecting
            // that functionality therefore exposes both themes, while the Group variant below has
            // its own functionality.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.LogBreederHealthTreatment,
                                           Name = "LogBreederHealthTreatment",
                                           ParameterType = null,
                                           ReportCategory = ReportCategory.Health,
                                       });

            // Offered by xResultLogBreederHealthTreatmentGroupForm and not by the detail
            // functionality.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.LogBreederHealthTreatmentGroup,
                                           Name = "LogBreederHealthTreatmentGroup",
                                           ParameterType = null,
                                           ReportCategory = ReportCategory.Health,
                                       });
            // Has no functionality of its own. It reaches users only through
            // xResultLogBreederHealthTreatmentForm, where it is added second.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.BreederHealthRegister,
                                           Name = "BreederHealthRegister",
                                           ParameterType = null,
                                           ReportCategory = ReportCategory.Health,
                                       });
            // Same structure as the breeder entries: detail log and register in one functionality,
            // group log in another.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.LogPigletHealthTreatment,
                                           Name = "LogPigletHealthTreatment",
                                           ParameterType = null,
                                           ReportCategory = ReportCategory.Health,
                                       });

            // Group counterpart for piglets, offered alone.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.LogPigletHealthTreatmentGroup,
                                           Name = "LogPigletHealthTreatmentGroup",
                                           ParameterType = null,
                                           ReportCategory = ReportCategory.Health,
                                       });
            // Like the breeder register, reachable only as the second theme of the piglet detail
            // functionality.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.PigletHealthRegister,
                                           Name = "PigletHealthRegister",
                                           ParameterType = null,
                                           ReportCategory = ReportCategory.Health,
                                       });
            // Shares one functionality with VeterinaryProductLabels; the product list comes first
            // in that functionality.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.InputVeterinaryProduct,
                                           Name = "InputVeterinaryProduct",
                                           ParameterType = null,
                                           ReportCategory = ReportCategory.Health,
                                       });
            // Offered only as the second theme of xInputVeterinaryProductForm.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.VeterinaryProductLabels,
                                           Name = "VeterinaryProductLabels",
                                           ParameterType = null,
                                           ReportCategory = ReportCategory.Health,
                                       });
            // Only the charts form exists for health analysis; there is no separate table theme.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.HealthAnalysisCharts,
                                           Name = "HealthAnalysisCharts",
                                           ParameterType = null,
                                           ReportCategory = ReportCategory.Health,
                                       });
            // Offered by xInputHealthProtocolForm.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.HealthProtocols,
                                           Name = "HealthProtocols",
                                           ParameterType = null,
                                           ReportCategory = ReportCategory.Health,
                                       });

            // Summary, detail and summary-products themes each get their own functionality. The
            // summary and detail functionalities share a title key, and the products one uses a
            // SlaveHeader key.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.WorkSheetBreederHealthTreatmentSummary,
                                           Name = "WorkSheetBreederHealthTreatmentSummary",
                                           ParameterType = null,
                                           ReportCategory = ReportCategory.Health,
                                       });

            // Offered by xResultWorkSheetBreederHealthTreatmentForm.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.WorkSheetBreederHealthTreatmentDetail,
                                           Name = "WorkSheetBreederHealthTreatmentDetail",
                                           ParameterType = null,
                                           ReportCategory = ReportCategory.Health,
                                       });
            // Last health theme, offered by the functionality whose title key ends in SlaveHeader.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.WorkSheetBreederHealthTreatmentSummaryProducts,
                                           Name = "WorkSheetBreederHealthTreatmentSummaryProducts",
                                           ParameterType = null,
                                           ReportCategory = ReportCategory.Health,
                                       });

            #endregion health

            #region return analyses

            // Despite the region label, this theme and the two after it use
            // ReportCategory.Breeding. Each is offered by its own xFormParamReturnAnalysis…
            // functionality.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.ReturnAnalysisResult,
                                           Name = "ReturnAnalysisResult",
                                           ParameterType = null,
                                           ReportCategory = ReportCategory.Breeding,
                                       });
            // Chart twin of ReturnAnalysisResult. Both functionalities share the ReturnAnalysis
            // title key.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.ReturnAnalysisResultCharts,
                                           Name = "ReturnAnalysisResultCharts",
                                           ParameterType = null,
                                           ReportCategory = ReportCategory.Breeding,
                                       });
            // Detail theme, whose functionality uses a ReturnDetails title key.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.ReturnAnalysisDetail,
                                           Name = "ReturnAnalysisDetail",
                                           ParameterType = null,
                                           ReportCategory = ReportCategory.Breeding,
                                       });

            // One of two themes using ReportCategory.ExpertMode. Each is offered by two
            // functionality entries, one at SaveLevel.Multisite and one at SaveLevel.Farm.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.CollectivePeriodResult,
                                           Name = "CollectivePeriodResult",
                                           ParameterType = null,
                                           ReportCategory = ReportCategory.ExpertMode,
                                       });

            // Chart twin of CollectivePeriodResult, also ExpertMode, also offered at both
            // Multisite and Farm level.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.CollectivePeriodResultCharts,
                                           Name = "CollectivePeriodResultCharts",
                                           ParameterType = null,
                                           ReportCategory = ReportCategory.ExpertMode,
                                       });

            // Batch schedule sits in this region but uses the Breeding category. It is offered by
            // xInputBatchScheduleForm.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.BatchSchedule,
                                           Name = "BatchSchedule",
                                           ParameterType = null,
                                           ReportCategory = ReportCategory.Breeding,
                                       });

            #endregion

            #region genetique

            // The only theme using ReportCategory.Genetic. Its functionality's title key lies
            // under Core.Breeding.Utils, not Core.Genetic.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.CareerIntegrity,
                                           Name = "CareerIntegrity",
                                           ParameterType = null,
                                           ReportCategory = ReportCategory.Genetic
                                       });
            // This tattooing theme and the three after it use ReportCategory.Trajectory, not
            // Genetic, even though they sit under the genetique region.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.LogTattooings,
                                           Name = "LogTattooings",
                                           ParameterType = null,
                                           ReportCategory = ReportCategory.Trajectory
                                       });
            // Chart twin of LogTattooings, with its own functionality and the same title key as
            // the table form.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.LogTattooingCharts,
                                           Name = "LogTattooingCharts",
                                           ParameterType = null,
                                           ReportCategory = ReportCategory.Trajectory
                                       });
            // Offered by xResultLogTattooingFarrowingForm.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.LogTattooingFarrowings,
                                           Name = "LogTattooingFarrowings",
                                           ParameterType = null,
                                           ReportCategory = ReportCategory.Trajectory
                                       });
            // Offered by xInputDeliveryForm, whose title key lies under Core.Genetic.Reports.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.TattooedDeliveryOrder,
                                           Name = "TattooedDeliveryOrder",
                                           ParameterType = null,
                                           ReportCategory = ReportCategory.Trajectory
                                       });

            #endregion

            #region import

            // One theme shared by three functionality entries, all with Id xImportBreeding and
            // differing only in Level: Farm, Multisite and Site.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.ImportBreeding,
                                           Name = "ImportBreeding",
                                           ParameterType = null,
                                           ReportCategory = ReportCategory.Breeding
                                       });

            #endregion import

            #region Analyses de fertilité

            // The three fertility themes each get their own functionality. Details and charts
            // share a FormTitle key, and covering uses a CoveringDetail key.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.SowFertilityAnalysisDetails,
                                           Name = "SowFertilityAnalysisDetails",
                                           ParameterType = null,
                                           ReportCategory = ReportCategory.Breeding
                                       });
            // Offered by xResultFertilityAnalysisCovering.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.SowFertilityAnalysisCovering,
                                           Name = "SowFertilityAnalysisCovering",
                                           ParameterType = null,
                                           ReportCategory = ReportCategory.Breeding
                                       });
            // Chart form of the fertility analysis.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
                                       {
                                           Id = ReportFunctionalThemeId.SowFertilityAnalysisCharts,
                                           Name = "SowFertilityAnalysisCharts",
                                           ParameterType = null,
                                           ReportCategory = ReportCategory.Breeding
                                       });

            #endregion Analyses de fertilité

            #region Etats corporels

            // The two summary themes, classes and evolution, are offered together by
            // xResultBodyConditionForm. Details and charts each get their own functionality.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
            {
                Id = ReportFunctionalThemeId.BodyConditionClassesSummary,
                Name = "BodyConditionClassesSummary",
                ParameterType = null,
                ReportCategory = ReportCategory.Breeding
            });
            // Second theme of xResultBodyConditionForm, added after the classes summary.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
            {
                Id = ReportFunctionalThemeId.BodyConditionEvolutionSummary,
                Name = "BodyConditionEvolutionSummary",
                ParameterType = null,
                ReportCategory = ReportCategory.Breeding
            });
            // Offered by xResultBodyConditionDetails, whose title key ends in BodyConditionDetail.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
            {
                Id = ReportFunctionalThemeId.BodyConditionDetails,
                Name = "BodyConditionDetails",
                ParameterType = null,
                ReportCategory = ReportCategory.Breeding
            });
            // Last theme in the list, offered by xResultBodyConditionCharts. That functionality
            // shares the FormTitle key with the summary functionality.
            ReportFunctionalThemes.Add(new ReportFunctionalTheme
            {
                Id = ReportFunctionalThemeId.BodyConditionCharts,
                Name = "BodyConditionCharts",
                ParameterType = null,
                ReportCategory = ReportCategory.Breeding
            });

            #endregion Etats corporels
        }

        /// <summary>
        /// Builds every functionality with one reused local variable. Each block assigns a
        /// brand-new object to the variable, fills it, then adds it. List.Add stores the reference,
        /// so pointing the variable at a new object leaves earlier entries untouched. Changing
        /// properties on the old object after its Add would instead alter the entry already in the
        /// list. Every FunctionalThemeIds.Add and Lookups.Add call relies on ReportFunctionality
        /// creating both collections itself, because this code never assigns them.
        /// </summary>
        private static void CreateReportFunctionalities()
        {
            // The list is created before the first Add, and any previous list is dropped.
            ReportFunctionalities = new List<ReportFunctionality>();

            /* Report FunctionalityId.xFormTitleIndividualSowCard */
            var currentReportFunctionality = new ReportFunctionality
                                             {
                                                 Id = ReportFunctionalityId.xFormTitleIndividualSowCard,
                                                 Name = "xFormTitleIndividualSowCard",
                                                 Title =
                                                     "Core.Breeding.Reports.SelectBreedingReportForm.FormTitleIndividualSowCard",
                                                 Level = SaveLevel.User,
                                             };
            // Order of the theme ids follows the order of these Add calls: the four
            // FarrowingBarnSowCard variants, then BreedingShedSowCard. Anything that shows or
            // picks a default theme from this collection sees that order.
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.FarrowingBarnSowCard);
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.FarrowingBarnSowCard2);
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.FarrowingBarnSowCard3);
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.FarrowingBarnSowCard4);
            // This theme's ParameterType is null, unlike the four variants above, so this one
            // functionality mixes typed and untyped themes.
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.BreedingShedSowCard);
            // ListOverrideRightType receives the method group SowsToCoverModalRightType, which C#
            // converts to a delegate. The method is not run now. Whoever evaluates the lookup
            // later calls it with the current preference objects and gets Read or FullAccess,
            // depending only on IsInputCoveringEvent.
            currentReportFunctionality.Lookups.Add(new ReportLookup
                                                   {
                                                       LookupKind = "BreedingReportSowsToCoverModalLookup",
                                                       Name = "Core.Breeding.Reports.SelectBreedingReportForm.SowsToCoverTitle",
                                                       IconName = "IconeListeSaillie",
                                                       ListOverrideRightType = SowsToCoverModalRightType,
                                                   });
            // No ListOverrideRightType is set, so this lookup keeps whatever default ReportLookup
            // gives that property. Code reading the property has to cope with that default, unlike
            // the first lookup.
            currentReportFunctionality.Lookups.Add(new ReportLookup
                                                   {
                                                       LookupKind = "BreedingReportSowsToFarrowModalLookup",
                                                       Name = "Core.Breeding.Reports.SelectBreedingReportForm.SowsToFarrowTitle",
                                                       IconName = "IconeListeMiseBas",
                                                   });
            // Uses BatchModalRightType. Both right methods share one parameter list, so either
            // fits the same delegate property. This one looks only at BatchesManagementMode.
            currentReportFunctionality.Lookups.Add(new ReportLookup
                                                   {
                                                       LookupKind = "SowsBatchModalLookup",
                                                       Name = "Core.Breeding.Reports.SelectBreedingReportForm.SowsBatchTitle",
                                                       IconName = "IconeAnimalPorcMultiple",
                                                       ListOverrideRightType = BatchModalRightType,
                                                   });
            // Fourth and last lookup of this functionality, with no rights override. Lookups keep
            // this Add order: sows to cover, sows to farrow, sows batch, other selection.
            currentReportFunctionality.Lookups.Add(new ReportLookup
                                                   {
                                                       LookupKind = "SowOtherSelectionLookup",
                                                       Name = "Core.Breeding.Reports.SelectBreedingReportForm.SowResultTitle",
                                                       IconName = "IconeFiltreAnimalPorc",
                                                   });
            // Register no
            currentReportFunctionality.RegisterNoLookup = "1";
            //Ajout
            ReportFunctionalities.Add(currentReportFunctionality);

            /* Report FunctionalityId.xFormTitleLifeHistorySowCard */
            currentReportFunctionality = new ReportFunctionality
                                         {
                                             Id = ReportFunctionalityId.xFormTitleLifeHistorySowCard,
                                             Name = "xFormTitleLifeHistorySowCard",
                                             Title =
                                                 "Core.Breeding.Reports.SelectBreedingReportForm.FormTitleLifeHistorySowCard",
                                             Level = SaveLevel.User,
                                         };
            // The life history card offers one theme, which carries
            // LifeHistorySowCardReportParameter.
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.LifeHistorySowCard);

            // The single lookup here has no rights override.
            currentReportFunctionality.Lookups.Add(new ReportLookup
                                                   {
                                                       LookupKind = "BreedingReportSowResultModalLookup",
                                                       Name = "Core.Breeding.Reports.SelectBreedingReportForm.SowOtherSelectionTitle",
                                                       IconName = "IconeFiltreAnimalPorc",
                                                   });
            // RegisterNoLookup is a string. It is set to "1" on the individual card and "0" here,
            // and no other functionality sets it. Those keep the ReportFunctionality default.
            currentReportFunctionality.RegisterNoLookup = "0";
            // Together with the individual card above, these are the only entries at
            // SaveLevel.User and the only ones with lookups.
            ReportFunctionalities.Add(currentReportFunctionality);

            /* Report FunctionalityId.xFormParamLogBreedingOutputs */
            currentReportFunctionality = new ReportFunctionality
                                         {
                                             Id = ReportFunctionalityId.xFormParamLogBreedingOutputs,
                                             Name = "xFormParamLogBreedingOutputs",
                                             Title =
                                                 "Core.Breeding.Logs.Outputs.ResultLogBreedingOutputForm.FormTitle",
                                             Level = SaveLevel.Site
                                         };
            // From here on most entries use SaveLevel.Site, and each offers one or two themes with
            // no lookups.
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.LogBreedingOutputs);
            ReportFunctionalities.Add(currentReportFunctionality);

            /* Report FunctionalityId.xFormParamLogBreedingOutputsChart */
            currentReportFunctionality = new ReportFunctionality
                                         {
                                             Id = ReportFunctionalityId.xFormParamLogBreedingOutputsChart,
                                             Name = "xFormParamLogBreedingOutputsChart",
                                             Title =
                                                 "Core.Breeding.Logs.Outputs.ResultLogBreedingOutputForm.FormTitle",
                                             Level = SaveLevel.Site,
                                         };
            // Shares its title key with the outputs log above. Title cannot distinguish the table
            // and chart functionalities; Id can.
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.LogBreedingOutputsChart);
            ReportFunctionalities.Add(currentReportFunctionality);

            /* Report FunctionalityId.xFormParamLogBreedingEntries */
            currentReportFunctionality = new ReportFunctionality
                                         {
                                             Id = ReportFunctionalityId.xFormParamLogBreedingEntries,
                                             Name = "xFormParamLogBreedingEntries",
                                             Title =
                                                 "Core.Breeding.Logs.Entries.ResultLogBreedingEntryForm.FormTitle",
                                             Level = SaveLevel.Site
                                         };
            // Each log functionality offers only the theme of the same subject.
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.LogBreedingEntries);
            ReportFunctionalities.Add(currentReportFunctionality);

            /* Report FunctionalityId.xFormParamLogBreedingCoverings */
            currentReportFunctionality = new ReportFunctionality
                                         {
                                             Id = ReportFunctionalityId.xFormParamLogBreedingCoverings,
                                             Name = "xFormParamLogBreedingCoverings",
                                             Title =
                                                 "Core.Breeding.Logs.Coverings.ResultLogBreedingCoveringForm.FormTitle",
                                             Level = SaveLevel.Site
                                         };
            // Offered theme: LogBreedingCoverings.
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.LogBreedingCoverings);
            ReportFunctionalities.Add(currentReportFunctionality);

            /* Report FunctionalityId.xFormParamLogBreedingFarrowings */
            currentReportFunctionality = new ReportFunctionality
                                         {
                                             Id = ReportFunctionalityId.xFormParamLogBreedingFarrowings,
                                             Name = "xFormParamLogBreedingFarrowings",
                                             Title =
                                                 "Core.Breeding.Logs.Farrowings.ResultLogBreedingFarrowingForm.FormTitle",
                                             Level = SaveLevel.Site
                                         };
            // Added before the ultrasonography functionality, the reverse of the theme list order.
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.LogBreedingFarrowings);
            ReportFunctionalities.Add(currentReportFunctionality);

            /* Report FunctionalityId.xFormParamLogBreedingultrasonographyForm */
            currentReportFunctionality = new ReportFunctionality
                                         {
                                             Id = ReportFunctionalityId.xFormParamLogBreedingultrasonographyForm,
                                             Name = "xFormParamLogBreedingultrasonographyForm",
                                             Title =
                                                 "Core.Breeding.Logs.Ultrasonographies.ResultLogBreedingUltrasonographyForm.FormTitle",
                                             Level = SaveLevel.Site
                                         };
            // The id of this functionality breaks the plural naming of its neighbours, but it
            // links to LogBreedingUltrasonographies through the enum value only.
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.LogBreedingUltrasonographies);
            ReportFunctionalities.Add(currentReportFunctionality);

            /* Report FunctionalityId.xFormParamLogBreedingWeanings */
            currentReportFunctionality = new ReportFunctionality
                                         {
                                             Id = ReportFunctionalityId.xFormParamLogBreedingWeanings,
                                             Name = "xFormParamLogBreedingWeanings",
                                             Title =
                                                 "Core.Breeding.Logs.Weanings.ResultLogBreedingWeaningForm.FormTitle",
                                             Level = SaveLevel.Site
                                         };
            // Last log functionality of this run.
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.LogBreedingWeanings);
            ReportFunctionalities.Add(currentReportFunctionality);
            /* Report FunctionalityId.xFormResultBatchesFollowUp */
            currentReportFunctionality = new ReportFunctionality
                                         {
                                             Id = ReportFunctionalityId.xFormResultBatchesFollowUp,
                                             Name = "xFormResultBatchesFollowUp",
                                             Title =
                                                 "Core.Breeding.Results.BatchesFollowUps.ResultBatchesFollowUpForm.FormTitle",
                                             Level = SaveLevel.Site
                                         };
            // Title key uses the BatchesFollowUps segment.
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.BatchesFollowUp);
            ReportFunctionalities.Add(currentReportFunctionality);

            /* Report FunctionalityId.xFormResultBatchesFollowUpCharts */
            currentReportFunctionality = new ReportFunctionality
                                         {
                                             Id = ReportFunctionalityId.xFormResultBatchesFollowUpCharts,
                                             Name = "xFormResultBatchesFollowUpCharts",
                                             Title =
                                                 "Core.Breeding.Results.BatchesFollowUp.ResultBatchesFollowUpForm.FormTitle",
                                             Level = SaveLevel.Site
                                         };
            // Title key uses BatchesFollowUp without the trailing s, unlike the table form's key.
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.BatchesFollowUpCharts);
            ReportFunctionalities.Add(currentReportFunctionality);

            /* Report FunctionalityId.xFormResultPigletMortalityAnalysisPortrait */
            currentReportFunctionality = new ReportFunctionality
                                         {
                                             Id = ReportFunctionalityId.xFormResultPigletMortalityAnalysisPortrait,
                                             Name = "xFormResultPigletMortalityAnalysisPortrait",
                                             Title =
                                                 "Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysisForm.ReportFormTitle",
                                             Level = SaveLevel.Site
                                         };
            // The three piglet mortality functionalities all use the ReportFormTitle key, not
            // FormTitle.
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.PigletMortalityAnalysisPortrait);
            ReportFunctionalities.Add(currentReportFunctionality);

            /* Report FunctionalityId.xFormResultPigletMortalityAnalysisLandscape */
            currentReportFunctionality = new ReportFunctionality
                                         {
                                             Id =
                                                 ReportFunctionalityId.xFormResultPigletMortalityAnalysisLandscape,
                                             Name = "xFormResultPigletMortalityAnalysisLandscape",
                                             Title =
                                                 "Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysisForm.ReportFormTitle",
                                             Level = SaveLevel.Site
                                         };
            // The Id is wrapped onto its own line; the data follows the portrait entry's pattern.
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.PigletMortalityAnalysisLandscape);
            ReportFunctionalities.Add(currentReportFunctionality);

            /* Report FunctionalityId.xFormResultPigletMortalityAnalysisCharts */
            currentReportFunctionality = new ReportFunctionality
                                         {
                                             Id = ReportFunctionalityId.xFormResultPigletMortalityAnalysisCharts,
                                             Name = "xFormResultPigletMortalityAnalysisCharts",
                                             Title =
                                                 "Core.Breeding.Results.PigletMortalityAnalyses.ResultPigletMortalityAnalysisForm.ReportFormTitle",
                                             Level = SaveLevel.Site
                                         };
            // Third entry sharing the piglet mortality ReportFormTitle key.
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.PigletMortalityAnalysisCharts);
            ReportFunctionalities.Add(currentReportFunctionality);

            /* Report FunctionalityId.xFormResultActivityFollowUp */
            currentReportFunctionality = new ReportFunctionality
                                         {
                                             Id = ReportFunctionalityId.xFormResultActivityFollowUp,
                                             Name = "xFormResultActivityFollowUp",
                                             Title =
                                                 "Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUpForm.FormTitle",
                                             Level = SaveLevel.Site
                                         };
            // Shares its title key with the charts functionality below.
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.ActivityFollowUp);
            ReportFunctionalities.Add(currentReportFunctionality);

            /* Report FunctionalityId.xFormResultActivityFollowUpCharts */
            currentReportFunctionality = new ReportFunctionality
                                         {
                                             Id = ReportFunctionalityId.xFormResultActivityFollowUpCharts,
                                             Name = "xFormResultActivityFollowUpCharts",
                                             Title =
                                                 "Core.Breeding.Results.ActivityFollowUps.ResultActivityFollowUpForm.FormTitle",
                                             Level = SaveLevel.Site
                                         };
            // Chart counterpart, same title key.
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.ActivityFollowUpCharts);
            ReportFunctionalities.Add(currentReportFunctionality);

            /* Report FunctionalityId.xFormParamWorkSheetGilts */
            currentReportFunctionality = new ReportFunctionality
                                         {
                                             Id = ReportFunctionalityId.xFormParamWorkSheetGilts,
                                             Name = "xFormParamWorkSheetGilts",
                                             Title =
                                                 "Core.Breeding.WorkSheets.Gilts.ResultWorkSheetGiltForm.FormTitle",
                                             Level = SaveLevel.Site
                                         };
            // Start of eight worksheet functionalities, each with its own title key and one theme.
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.WorkSheetGilts);
            ReportFunctionalities.Add(currentReportFunctionality);

            /* Report FunctionalityId.xFormParamWorkSheetBreedingCoverings */
            currentReportFunctionality = new ReportFunctionality
                                         {
                                             Id = ReportFunctionalityId.xFormParamWorkSheetBreedingCoverings,
                                             Name = "xFormParamWorkSheetBreedingCoverings",
                                             Title =
                                                 "Core.Breeding.WorkSheets.Coverings.ResultWorkSheetBreedingCoveringForm.FormTitle",
                                             Level = SaveLevel.Site
                                         };
            // Offered theme: WorkSheetBreedingCoverings.
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.WorkSheetBreedingCoverings);
            ReportFunctionalities.Add(currentReportFunctionality);

            /* Report FunctionalityId.xFormParamWorkSheetBreedingUltrasonographies */
            currentReportFunctionality = new ReportFunctionality
                                         {
                                             Id =
                                                 ReportFunctionalityId.xFormParamWorkSheetBreedingUltrasonographies,
                                             Name = "xFormParamWorkSheetBreedingUltrasonographies",
                                             Title =
                                                 "Core.Breeding.WorkSheets.Ultrasonographies.ResultWorkSheetBreedingUltrasonographyForm.FormTitle",
                                             Level = SaveLevel.Site
                                         };
            // Offered theme: WorkSheetBreedingUltrasonographies.
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.WorkSheetBreedingUltrasonographies);
            ReportFunctionalities.Add(currentReportFunctionality);

            /* FunctionalityId.xFormParamWorkSheetBreedingHeatReturns */
            currentReportFunctionality = new ReportFunctionality
                                         {
                                             Id =
                                                 ReportFunctionalityId.xFormParamWorkSheetBreedingHeatReturns,
                                             Name = "xFormParamWorkSheetBreedingHeatReturns",
                                             Title =
                                                 "Core.Breeding.WorkSheets.HeatReturns.ResultWorkSheetBreedingHeatReturnForm.FormTitle",
                                             Level = SaveLevel.Site
                                         };
            // Offered theme: WorkSheetBreedingHeatReturns.
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.WorkSheetBreedingHeatReturns);
            ReportFunctionalities.Add(currentReportFunctionality);

            /* Report FunctionalityId.xFormParamWorkSheetBreedingFarrowings */
            currentReportFunctionality = new ReportFunctionality
                                         {
                                             Id =
                                                 ReportFunctionalityId.xFormParamWorkSheetBreedingFarrowings,
                                             Name = "xFormParamWorkSheetBreedingFarrowings",
                                             Title =
                                                 "Core.Breeding.WorkSheets.Farrowings.ResultWorkSheetBreedingFarrowingForm.FormTitle",
                                             Level = SaveLevel.Site
                                         };
            // Offered theme: WorkSheetBreedingFarrowings.
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.WorkSheetBreedingFarrowings);
            ReportFunctionalities.Add(currentReportFunctionality);

            /* Report FunctionalityId.xFormParamWorkSheetBreedingWeanings */
            currentReportFunctionality = new ReportFunctionality
                                         {
                                             Id = ReportFunctionalityId.xFormParamWorkSheetBreedingWeanings,
                                             Name = "xFormParamWorkSheetBreedingWeanings",
                                             Title =
                                                 "Core.Breeding.WorkSheets.Weanings.ResultWorkSheetBreedingWeaningForm.FormTitle",
                                             Level = SaveLevel.Site
                                         };
            // Offered theme: WorkSheetBreedingWeanings.
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.WorkSheetBreedingWeanings);
            ReportFunctionalities.Add(currentReportFunctionality);

            /* Report FunctionalityId.xFormParamWorkSheetBreedingOutputs */
            currentReportFunctionality = new ReportFunctionality
                                         {
                                             Id = ReportFunctionalityId.xFormParamWorkSheetBreedingOutputs,
                                             Name = "xFormParamWorkSheetBreedingOutputs",
                                             Title =
                                                 "Core.Breeding.WorkSheets.Outputs.ResultWorkSheetBreedingOutputForm.FormTitle",
                                             Level = SaveLevel.Site
                                         };
            // Offered theme: WorkSheetBreedingOutputs.
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.WorkSheetBreedingOutputs);
            ReportFunctionalities.Add(currentReportFunctionality);

            /* Report FunctionalityId.xFormParamWorkSheetBreedingBatchSows */
            currentReportFunctionality = new ReportFunctionality
                                         {
                                             Id = ReportFunctionalityId.xFormParamWorkSheetBreedingBatchSows,
                                             Name = "xFormParamWorkSheetBreedingBatchSows",
                                             Title =
                                                 "Core.Breeding.WorkSheets.BatchSows.ResultWorkSheetBreedingBatchSowForm.FormTitle",
                                             Level = SaveLevel.Site
                                         };
            // Last of the eight worksheet functionalities.
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.WorkSheetBreedingBatchSows);
            ReportFunctionalities.Add(currentReportFunctionality);

            /* Report FunctionalityId.xFormParamLiveStockListSows */
            currentReportFunctionality = new ReportFunctionality
                                         {
                                             Id = ReportFunctionalityId.xFormParamLiveStockListSows,
                                             Name = "xFormParamLiveStockListSows",
                                             Title =
                                                 "Core.Breeding.Results.LiveStockLists.ResultLiveStockListSowForm.FormTitle",
                                             Level = SaveLevel.Site
                                         };
            // The sows and boars lists use different title keys under the same LiveStockLists
            // segment.
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.LiveStockListSows);
            ReportFunctionalities.Add(currentReportFunctionality);

            /* Report FunctionalityId.xFormParamLiveStockListBoars */
            currentReportFunctionality = new ReportFunctionality
                                         {
                                             Id = ReportFunctionalityId.xFormParamLiveStockListBoars,
                                             Name = "xFormParamLiveStockListBoars",
                                             Title =
                                                 "Core.Breeding.Results.LiveStockLists.ResultLiveStockListBoarForm.FormTitle",
                                             Level = SaveLevel.Site
                                         };
            // Boar list, offered theme LiveStockListBoars.
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.LiveStockListBoars);
            ReportFunctionalities.Add(currentReportFunctionality);

            /* Report FunctionalityId.xFormParamSowInputDelays */
            currentReportFunctionality = new ReportFunctionality
                                         {
                                             Id = ReportFunctionalityId.xFormParamSowInputDelays,
                                             Name = "xFormParamSowInputDelays",
                                             Title =
                                                 "Core.Breeding.Results.SowInputDelays.ResultSowInputDelayForm.FormTitle",
                                             Level = SaveLevel.Site
                                         };
            // Offered theme: SowInputDelays.
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.SowInputDelays);
            ReportFunctionalities.Add(currentReportFunctionality);

            /* Report FunctionalityId.xFormParamLivestockInventory */
            currentReportFunctionality = new ReportFunctionality
                                         {
                                             Id = ReportFunctionalityId.xFormParamLivestockInventory,
                                             Name = "xFormParamLivestockInventory",
                                             Title =
                                                 "Core.Breeding.Results.LivestockInventory.ResultLivestockInventoryForm.FormTitle",
                                             Level = SaveLevel.Site
                                         };
            // First of five functionalities that all use ResultLivestockInventoryForm.FormTitle.
            // For example, code that groups by Title puts LivestockInventory, ByParity,
            // ByParityChart, ByBatch and ByBatchChart into one group of five.
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.LivestockInventory);
            ReportFunctionalities.Add(currentReportFunctionality);

            /* Report FunctionalityId.xFormParamLivestockInventoryByParity */
            currentReportFunctionality = new ReportFunctionality
                                         {
                                             Id =
                                                 ReportFunctionalityId.xFormParamLivestockInventoryByParity,
                                             Name = "xFormParamLivestockInventoryByParity",
                                             Title =
                                                 "Core.Breeding.Results.LivestockInventory.ResultLivestockInventoryForm.FormTitle",
                                             Level = SaveLevel.Site
                                         };
            // Second entry sharing the inventory title key.
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.LivestockInventoryByParity);
            ReportFunctionalities.Add(currentReportFunctionality);

            /* Report FunctionalityId.xFormParamLivestockInventoryByParityChart */
            currentReportFunctionality = new ReportFunctionality
                                         {
                                             Id =
                                                 ReportFunctionalityId.xFormParamLivestockInventoryByParityChart,
                                             Name = "xFormParamLivestockInventoryByParityChart",
                                             Title =
                                                 "Core.Breeding.Results.LivestockInventory.ResultLivestockInventoryForm.FormTitle",
                                             Level = SaveLevel.Site
                                         };
            // The call is wrapped over two lines; it still adds exactly one theme id.
            currentReportFunctionality.FunctionalThemeIds.Add(
                ReportFunctionalThemeId.LivestockInventoryByParityChart);
            ReportFunctionalities.Add(currentReportFunctionality);

            /* Report FunctionalityId.xFormParamLivestockInventoryByBatch */
            currentReportFunctionality = new ReportFunctionality
                                         {
                                             Id =
                                                 ReportFunctionalityId.xFormParamLivestockInventoryByBatch,
                                             Name = "xFormParamLivestockInventoryByBatch",
                                             Title =
                                                 "Core.Breeding.Results.LivestockInventory.ResultLivestockInventoryForm.FormTitle",
                                             Level = SaveLevel.Site
                                         };
            // Fourth entry sharing the inventory title key.
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.LivestockInventoryByBatch);
            ReportFunctionalities.Add(currentReportFunctionality);

            /* Report FunctionalityId.xFormParamLivestockInventoryByBatchChart */
            currentReportFunctionality = new ReportFunctionality
                                         {
                                             Id =
                                                 ReportFunctionalityId.xFormParamLivestockInventoryByBatchChart,
                                             Name = "xFormParamLivestockInventoryByBatchChart",
                                             Title =
                                                 "Core.Breeding.Results.LivestockInventory.ResultLivestockInventoryForm.FormTitle",
                                             Level = SaveLevel.Site
                                         };
            // Fifth and last entry sharing the inventory title key.
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.LivestockInventoryByBatchChart);
            ReportFunctionalities.Add(currentReportFunctionality);

            /* Report FunctionalityId.xFormParamSowsCareerPerformance */
            currentReportFunctionality = new ReportFunctionality
                                         {
                                             Id = ReportFunctionalityId.xFormParamSowsCareerPerformance,
                                             Name = "xFormParamSowsCareerPerformance",
                                             Title =
                                                 "Core.Breeding.Results.SowCareerPerformances.ResultSowsCareerPerformanceForm.FormTitle",
                                             Level = SaveLevel.Site
                                         };
            // Offered theme: SowsCareerPerformance.
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.SowsCareerPerformance);
            ReportFunctionalities.Add(currentReportFunctionality);

            /* Report FunctionalityId.xFormParamBatchResults */
            currentReportFunctionality = new ReportFunctionality
                                         {
                                             Id = ReportFunctionalityId.xFormParamBatchResults,
                                             Name = "xFormParamBatchResults",
                                             Title =
                                                 "Core.Breeding.Results.BatchResults.ResultBatchResultForm.FormTitle",
                                             Level = SaveLevel.Site
                                         };
            // Shares the BatchResults FormTitle key with the tree view functionality below.
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.BatchResults);
            ReportFunctionalities.Add(currentReportFunctionality);

            /* Report FunctionalityId.xFormParamBatchResultsTreeview */
            currentReportFunctionality = new ReportFunctionality
                                         {
                                             Id = ReportFunctionalityId.xFormParamBatchResultsTreeview,
                                             Name = "xFormParamBatchResultsTreeview",
                                             Title =
                                                 "Core.Breeding.Results.BatchResults.ResultBatchResultForm.FormTitle",
                                             Level = SaveLevel.Site
                                         };
            // Tree view form, same title key as the table form.
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.BatchResultsTreeview);
            ReportFunctionalities.Add(currentReportFunctionality);

            /* Report FunctionalityId.xFormParamPeriodResultSummaryTreeview */
            currentReportFunctionality = new ReportFunctionality
                                         {
                                             Id = ReportFunctionalityId.xFormParamPeriodResultSummaryTreeview,
                                             Name = "xFormParamPeriodResultSummaryTreeview",
                                             Title =
                                                 "Core.Breeding.Results.PeriodResults.ResultPeriodResultForm.FormTitle",
                                             Level = SaveLevel.Site
                                         };
            // Offered theme: PeriodResultSummaryTreeview.
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.PeriodResultSummaryTreeview);
            ReportFunctionalities.Add(currentReportFunctionality);

            /* Report FunctionalityId.xFormParamPeriodResultsByParityTreeview */
            currentReportFunctionality = new ReportFunctionality
            {
                Id = ReportFunctionalityId.xFormParamPeriodResultsByParityTreeview,
                Name = "xFormParamPeriodResultsByParityTreeview",
                Title =
                    "Core.Breeding.Results.PeriodResults.ResultPeriodResultForm.LitterResult",
                Level = SaveLevel.Site
            };
            // The functionality id reads PeriodResults while the theme id reads PeriodResult. The
            // enum values, not the spelling, tie them together.
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.PeriodResultByParityTreeview);
            ReportFunctionalities.Add(currentReportFunctionality);

            /* Report FunctionalityId.xFormResultGestationFlow */
            currentReportFunctionality = new ReportFunctionality
                                         {
                                             Id = ReportFunctionalityId.xFormResultGestationFlow,
                                             Name = "xFormResultGestationFlow",
                                             Title =
                                                 "Core.Breeding.Results.GestationFlows.ResultGestationFlowForm.FormTitle",
                                             Level = SaveLevel.Site
                                         };
            // The three gestation functionalities share one title key. Here the Sows entry comes
            // before the Charts entry.
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.GestationFlow);
            ReportFunctionalities.Add(currentReportFunctionality);

            /* Report FunctionalityId.xFormResultGestationFlowSows */
            currentReportFunctionality = new ReportFunctionality
                                         {
                                             Id = ReportFunctionalityId.xFormResultGestationFlowSows,
                                             Name = "xFormResultGestationFlowSows",
                                             Title =
                                                 "Core.Breeding.Results.GestationFlows.ResultGestationFlowForm.FormTitle",
                                             Level = SaveLevel.Site
                                         };
            // Per-sow gestation flow.
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.GestationFlowSow);
            ReportFunctionalities.Add(currentReportFunctionality);

            /* Report FunctionalityId.xFormResultGestationFlowCharts */
            currentReportFunctionality = new ReportFunctionality
                                         {
                                             Id = ReportFunctionalityId.xFormResultGestationFlowCharts,
                                             Name = "xFormResultGestationFlowCharts",
                                             Title =
                                                 "Core.Breeding.Results.GestationFlows.ResultGestationFlowForm.FormTitle",
                                             Level = SaveLevel.Site
                                         };
            // Chart form, last of the gestation trio.
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.GestationFlowCharts);
            ReportFunctionalities.Add(currentReportFunctionality);

            /* Report FunctionalityId.xFormResultLocalizationFollowUp */
            currentReportFunctionality = new ReportFunctionality
                                         {
                                             Id = ReportFunctionalityId.xFormResultLocalizationFollowUp,
                                             Name = "xFormResultLocalizationFollowUp",
                                             Title =
                                                 "Core.Breeding.Results.LocalizationFollowUps.ResultLocalizationFollowUpForm.FormTitle",
                                             Level = SaveLevel.Site
                                         };
            // Last breeding functionality before the health region.
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.LocalizationFollowUp);
            ReportFunctionalities.Add(currentReportFunctionality);

            #region health

            /* Report FunctionalityId.xResultBreederPersistenceForm */
            currentReportFunctionality = new ReportFunctionality
                                         {
                                             Id = ReportFunctionalityId.xResultBreederPersistenceForm,
                                             Name = "xResultBreederPersistenceForm",
                                             Title =
                                                 "Core.Health.Results.BreederPersistences.ResultBreederPersistenceForm.FormTitle",
                                             Level = SaveLevel.Site
                                         };
            // Health functionalities follow the same pattern at SaveLevel.Site.
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.BreederPersistence);
            ReportFunctionalities.Add(currentReportFunctionality);

            /* Report FunctionalityId.xResultLogBreederHealthTreatmentForm */
            currentReportFunctionality = new ReportFunctionality
                                         {
                                             Id = ReportFunctionalityId.xResultLogBreederHealthTreatmentForm,
                                             Name = "xResultLogBreederHealthTreatmentForm",
                                             Title =
                                                 "Core.Health.Logs.BreederHealthTreatments.ResultLogBreederHealthTreatmentForm.FormTitleDetail",
                                             Level = SaveLevel.Site
                                         };
            // Two themes in one functionality: the detail log first, then the register. The
            // register has no functionality of its own.
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.LogBreederHealthTreatment);
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.BreederHealthRegister);
            ReportFunctionalities.Add(currentReportFunctionality);

            /* Report FunctionalityId.xResultLogBreederHealthTreatmentGroupForm */
            currentReportFunctionality = new ReportFunctionality
                                         {
                                             Id = ReportFunctionalityId.xResultLogBreederHealthTreatmentGroupForm,
                                             Name = "xResultLogBreederHealthTreatmentGroupForm",
                                             Title =
                                                 "Core.Health.Logs.BreederHealthTreatments.ResultLogBreederHealthTreatmentForm.FormTitleGroup",
                                             Level = SaveLevel.Site
                                         };
            // Group log alone, with a FormTitleGroup key instead of FormTitleDetail.
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.LogBreederHealthTreatmentGroup);
            ReportFunctionalities.Add(currentReportFunctionality);

            /* Report FunctionalityId.xResultLogPigletHealthTreatmentForm */
            currentReportFunctionality = new ReportFunctionality
                                         {
                                             Id = ReportFunctionalityId.xResultLogPigletHealthTreatmentForm,
                                             Name = "xResultLogPigletHealthTreatmentForm",
                                             Title =
                                                 "Core.Health.Logs.PigletHealthTreatments.ResultLogPigletHealthTreatmentForm.FormTitleDetail",
                                             Level = SaveLevel.Site
                                         };
            // Mirrors the breeder detail functionality: the piglet log first, then the piglet
            // register.
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.LogPigletHealthTreatment);
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.PigletHealthRegister);
            ReportFunctionalities.Add(currentReportFunctionality);

            /* Report FunctionalityId.xResultLogPigletHealthTreatmentGroupForm */
            currentReportFunctionality = new ReportFunctionality
                                         {
                                             Id = ReportFunctionalityId.xResultLogPigletHealthTreatmentGroupForm,
                                             Name = "xResultLogPigletHealthTreatmentGroupForm",
                                             Title =
                                                 "Core.Health.Logs.PigletHealthTreatments.ResultLogPigletHealthTreatmentForm.FormTitleGroup",
                                             Level = SaveLevel.Site
                                         };
            // Group form for piglets, offered alone.
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.LogPigletHealthTreatmentGroup);
            ReportFunctionalities.Add(currentReportFunctionality);

            /* Report FunctionalityId.xInputVeterinaryProductForm */
            currentReportFunctionality = new ReportFunctionality
                                         {
                                             Id = ReportFunctionalityId.xInputVeterinaryProductForm,
                                             Name = "xInputVeterinaryProductForm",
                                             Title =
                                                 "Core.Health.Lists.InputVeterinaryProductForm.FormTitle",
                                             Level = SaveLevel.Site
                                         };
            // Product list first, labels second. Labels are offered nowhere else.
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.InputVeterinaryProduct);
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.VeterinaryProductLabels);
            ReportFunctionalities.Add(currentReportFunctionality);

            /* Report FunctionalityId.xResultWorkSheetBreederHealthTreatmentFormSummary */
            currentReportFunctionality = new ReportFunctionality
                                         {
                                             Id =
                                                 ReportFunctionalityId.xResultWorkSheetBreederHealthTreatmentFormSummary,
                                             Name = "xResultWorkSheetBreederHealthTreatmentFormSummary",
                                             Title =
                                                 "Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatmentForm.FormTitle",
                                             Level = SaveLevel.Site
                                         };
            // The summary and detail worksheets share the
            // ResultWorkSheetBreederHealthTreatmentForm.FormTitle key.
            currentReportFunctionality.FunctionalThemeIds.Add(
                ReportFunctionalThemeId.WorkSheetBreederHealthTreatmentSummary);
            ReportFunctionalities.Add(currentReportFunctionality);

            /* Report FunctionalityId.xResultWorkSheetBreederHealthTreatmentForm */
            currentReportFunctionality = new ReportFunctionality
                                         {
                                             Id =
                                                 ReportFunctionalityId.xResultWorkSheetBreederHealthTreatmentForm,
                                             Name = "xResultWorkSheetBreederHealthTreatmentForm",
                                             Title =
                                                 "Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatmentForm.FormTitle",
                                             Level = SaveLevel.Site
                                         };
            // Detail worksheet, same title key as the summary.
            currentReportFunctionality.FunctionalThemeIds.Add(
                ReportFunctionalThemeId.WorkSheetBreederHealthTreatmentDetail);
            ReportFunctionalities.Add(currentReportFunctionality);

            /* Report FunctionalityId.xResultWorkSheetBreederHealthTreatmentFormSummaryProducts */
            currentReportFunctionality = new ReportFunctionality
                                         {
                                             Id =
                                                 ReportFunctionalityId.
                                                     xResultWorkSheetBreederHealthTreatmentFormSummaryProducts,
                                             Name = "xResultWorkSheetBreederHealthTreatmentFormSummaryProducts",
                                             Title =
                                                 "Core.Health.WorkSheets.Breeders.ResultWorkSheetBreederHealthTreatmentForm.SlaveHeader",
                                             Level = SaveLevel.Site
                                         };
            // Products summary, titled by the SlaveHeader key of the same form.
            currentReportFunctionality.FunctionalThemeIds.Add(
                ReportFunctionalThemeId.WorkSheetBreederHealthTreatmentSummaryProducts);
            ReportFunctionalities.Add(currentReportFunctionality);

            /* Report FunctionalityId.xResultHealthAnalysisForm */
            currentReportFunctionality = new ReportFunctionality
                                         {
                                             Id = ReportFunctionalityId.xResultHealthAnalysisForm,
                                             Name = "xResultHealthAnalysisForm",
                                             Title =
                                                 "Core.Health.Results.HealthAnalyses.ResultHealthAnalysisForm.FormTitle",
                                             Level = SaveLevel.Site
                                         };
            // Offers only the charts theme.
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.HealthAnalysisCharts);
            ReportFunctionalities.Add(currentReportFunctionality);

            /* Report FunctionalityId.xInputHealthProtocolForm */
            currentReportFunctionality = new ReportFunctionality
                                         {
                                             Id = ReportFunctionalityId.xInputHealthProtocolForm,
                                             Name = "xInputHealthProtocolForm",
                                             Title =
                                                 "Core.Health.Lists.InputHealthProtocolForm.FormTitle",
                                             Level = SaveLevel.Site
                                         };
            // Offered theme: HealthProtocols.
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.HealthProtocols);
            ReportFunctionalities.Add(currentReportFunctionality);

            #endregion health

            /* Report FunctionalityId.xFormParamReturnAnalysisResult */
            currentReportFunctionality = new ReportFunctionality
                                         {
                                             Id = ReportFunctionalityId.xFormParamReturnAnalysisResult,
                                             Name = "xFormParamReturnAnalysisResult",
                                             Title =
                                                 "Core.Breeding.Results.ReturnAnalyses.ResultReturnAnalysisForm.ReturnAnalysis",
                                             Level = SaveLevel.Site
                                         };
            // Return analysis result and its charts share the ReturnAnalysis key.
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.ReturnAnalysisResult);
            ReportFunctionalities.Add(currentReportFunctionality);

            /* Report FunctionalityId.xFormParamReturnAnalysisResultCharts */
            currentReportFunctionality = new ReportFunctionality
                                         {
                                             Id = ReportFunctionalityId.xFormParamReturnAnalysisResultCharts,
                                             Name = "xFormParamReturnAnalysisResultCharts",
                                             Title =
                                                 "Core.Breeding.Results.ReturnAnalyses.ResultReturnAnalysisForm.ReturnAnalysis",
                                             Level = SaveLevel.Site
                                         };
            // Chart twin, same title key as the result form.
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.ReturnAnalysisResultCharts);
            ReportFunctionalities.Add(currentReportFunctionality);

            /* Report FunctionalityId.xFormParamReturnAnalysisDetail */
            currentReportFunctionality = new ReportFunctionality
                                         {
                                             Id = ReportFunctionalityId.xFormParamReturnAnalysisDetail,
                                             Name = "xFormParamReturnAnalysisDetail",
                                             Title =
                                                 "Core.Breeding.Results.ReturnAnalyses.ResultReturnAnalysisForm.ReturnDetails",
                                             Level = SaveLevel.Site
                                         };
            // Detail form with the ReturnDetails key.
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.ReturnAnalysisDetail);
            ReportFunctionalities.Add(currentReportFunctionality);

            /* Report FunctionalityId.xResultCollectivePeriodResultForm Multisite */
            currentReportFunctionality = new ReportFunctionality
                                         {
                                             Id = ReportFunctionalityId.xResultCollectivePeriodResultForm,
                                             Name = "xResultCollectivePeriodResultForm",
                                             Title =
                                                 "Core.Breeding.Results.CollectivePeriodResults.ResultCollectivePeriodResultForm.FormTitle",
                                             Level = SaveLevel.Multisite
                                         };
            // First of four collective period entries. The form and charts ids each appear once at
            // Multisite level here and again at Farm level below. A consumer that filters by Level
            // gets one entry per id.
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.CollectivePeriodResult);
            ReportFunctionalities.Add(currentReportFunctionality);

            /* Report FunctionalityId.xResultCollectivePeriodResultCharts Multisite */
            currentReportFunctionality = new ReportFunctionality
                                         {
                                             Id = ReportFunctionalityId.xResultCollectivePeriodResultCharts,
                                             Name = "xResultCollectivePeriodResultCharts",
                                             Title =
                                                 "Core.Breeding.Results.CollectivePeriodResults.ResultCollectivePeriodResultForm.FormTitle",
                                             Level = SaveLevel.Multisite
                                         };
            // Multisite chart entry.
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.CollectivePeriodResultCharts);
            ReportFunctionalities.Add(currentReportFunctionality);


            /* Report FunctionalityId.xResultCollectivePeriodResultForm Farm */
            currentReportFunctionality = new ReportFunctionality
                                         {
                                             Id = ReportFunctionalityId.xResultCollectivePeriodResultForm,
                                             Name = "xResultCollectivePeriodResultForm",
                                             Title =
                                                 "Core.Breeding.Results.CollectivePeriodResults.ResultCollectivePeriodResultForm.FormTitle",
                                             Level = SaveLevel.Farm
                                         };
            // Same Id, Name, Title and theme as the Multisite form entry above; only Level
            // differs. Removing either one drops the report at that level only.
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.CollectivePeriodResult);
            ReportFunctionalities.Add(currentReportFunctionality);

            /* Report FunctionalityId.xResultCollectivePeriodResultCharts Farm */
            currentReportFunctionality = new ReportFunctionality
                                         {
                                             Id = ReportFunctionalityId.xResultCollectivePeriodResultCharts,
                                             Name = "xResultCollectivePeriodResultCharts",
                                             Title =
                                                 "Core.Breeding.Results.CollectivePeriodResults.ResultCollectivePeriodResultForm.FormTitle",
                                             Level = SaveLevel.Farm
                                         };
            // Farm-level twin of the Multisite charts entry.
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.CollectivePeriodResultCharts);
            ReportFunctionalities.Add(currentReportFunctionality);

            /* Report FunctionalityId.xInputBatchScheduleForm */
            currentReportFunctionality = new ReportFunctionality
                                         {
                                             Id = ReportFunctionalityId.xInputBatchScheduleForm,
                                             Name = "xInputBatchScheduleForm",
                                             Title =
                                                 "Core.Breeding.Batches.InputBatchScheduleForm.FormTitle",
                                             Level = SaveLevel.Site
                                         };
            // Offered theme: BatchSchedule.
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.BatchSchedule);
            ReportFunctionalities.Add(currentReportFunctionality);

            /* Report FunctionalityId.xResultCareerIntegrityReportForm*/
            currentReportFunctionality = new ReportFunctionality
                                         {
                                             Id = ReportFunctionalityId.xResultCareerIntegrityReportForm,
                                             Name = "xResultCareerIntegrityReportForm",
                                             Title =
                                                 "Core.Breeding.Utils.CareerIntegrities.ResultCareerIntegrityReportForm.FormTitle",
                                             Level = SaveLevel.Site
                                         };
            // Offers the Genetic-category CareerIntegrity theme at SaveLevel.Site.
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.CareerIntegrity);
            ReportFunctionalities.Add(currentReportFunctionality);

            /* Report FunctionalityId.xResultLogTattooingForm */
            currentReportFunctionality = new ReportFunctionality
                                         {
                                             Id = ReportFunctionalityId.xResultLogTattooingForm,
                                             Name = "xResultLogTattooingForm",
                                             Title =
                                                 "Core.Genetic.Logs.Tattooings.ResultLogTattooingForm.FormTitle",
                                             Level = SaveLevel.Site
                                         };
            // Tattooing log, Trajectory category; shares its title key with the charts below.
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.LogTattooings);
            ReportFunctionalities.Add(currentReportFunctionality);

            /* Report FunctionalityId.xResultLogTattooingCharts */
            currentReportFunctionality = new ReportFunctionality
                                         {
                                             Id = ReportFunctionalityId.xResultLogTattooingCharts,
                                             Name = "xResultLogTattooingCharts",
                                             Title =
                                                 "Core.Genetic.Logs.Tattooings.ResultLogTattooingForm.FormTitle",
                                             Level = SaveLevel.Site
                                         };
            // Chart twin with the same title key.
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.LogTattooingCharts);
            ReportFunctionalities.Add(currentReportFunctionality);

            /* Report FunctionalityId.xResultLogTattooingFarrowingForm */
            currentReportFunctionality = new ReportFunctionality
                                         {
                                             Id = ReportFunctionalityId.xResultLogTattooingFarrowingForm,
                                             Name = "xResultLogTattooingFarrowingForm",
                                             Title =
                                                 "Core.Genetic.Logs.TattooingFarrowings.ResultLogTattooingFarrowingForm.FormTitle",
                                             Level = SaveLevel.Site
                                         };
            // Offered theme: LogTattooingFarrowings.
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.LogTattooingFarrowings);
            ReportFunctionalities.Add(currentReportFunctionality);

            /* Report FunctionalityId.xInputDeliveryForm */
            currentReportFunctionality = new ReportFunctionality
                                         {
                                             Id = ReportFunctionalityId.xInputDeliveryForm,
                                             Name = "xInputDeliveryForm",
                                             Title =
                                                 "Core.Genetic.Reports.Deliveries.ReportDeliveryStandard.ReportTitle",
                                             Level = SaveLevel.Site
                                         };
            // Title key is a ReportTitle under Core.Genetic.Reports rather than a form title.
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.TattooedDeliveryOrder);
            ReportFunctionalities.Add(currentReportFunctionality);

            /* Report FunctionalityId.xImportBreeding */
            currentReportFunctionality = new ReportFunctionality
                                         {
                                             Id = ReportFunctionalityId.xImportBreeding,
                                             Name = "xImportBreeding",
                                             Title =
                                                 "Core.Breeding.Imports.ImportBreedings.ImportBreedingForm.ReportTitle",
                                             Level = SaveLevel.Farm
                                         };
            // First of three xImportBreeding entries, this one at Farm level. Each entry is a
            // separate object with its own FunctionalThemeIds collection holding the same theme
            // id.
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.ImportBreeding);
            ReportFunctionalities.Add(currentReportFunctionality);
            // A new object again, at Multisite level. Reusing the previous object would have
            // changed the Farm entry already in the list.
            currentReportFunctionality = new ReportFunctionality
                                            {
                                                Id = ReportFunctionalityId.xImportBreeding,
                                                Name = "xImportBreeding",
                                                Title =
                                                    "Core.Breeding.Imports.ImportBreedings.ImportBreedingForm.ReportTitle",
                                                Level = SaveLevel.Multisite
                                            };
            // Same single theme as the Farm entry.
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.ImportBreeding);
            ReportFunctionalities.Add(currentReportFunctionality);

            // Third xImportBreeding entry, at Site level. It closes the set of three levels.
            currentReportFunctionality = new ReportFunctionality
            {
                Id = ReportFunctionalityId.xImportBreeding,
                Name = "xImportBreeding",
                Title =
                    "Core.Breeding.Imports.ImportBreedings.ImportBreedingForm.ReportTitle",
                Level = SaveLevel.Site
            };
            // ImportBreeding once more, for the Site entry.
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.ImportBreeding);
            ReportFunctionalities.Add(currentReportFunctionality);

            /* FunctionalityId.xResultFertilityAnalysisForm */
            currentReportFunctionality = new ReportFunctionality
            {
                Id = ReportFunctionalityId.xResultFertilityAnalysisForm,
                Name = "xResultFertilityAnalysisForm",
                Title =
                    "Core.Breeding.Results.FertilityAnalyses.ResultSowFertilityAnalysisForm.FormTitle",
                Level = SaveLevel.Site
            };
            // Details and charts functionalities share the FertilityAnalyses FormTitle key.
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.SowFertilityAnalysisDetails);
            ReportFunctionalities.Add(currentReportFunctionality);

            /* FunctionalityId.xResultFertilityAnalysisCovering */
            currentReportFunctionality = new ReportFunctionality
            {
                Id = ReportFunctionalityId.xResultFertilityAnalysisCovering,
                Name = "xResultFertilityAnalysisCovering",
                Title =
                    "Core.Breeding.Results.FertilityAnalyses.ResultSowFertilityAnalysisForm.CoveringDetail",
                Level = SaveLevel.Site
            };
            // Covering form, with its own CoveringDetail key.
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.SowFertilityAnalysisCovering);
            ReportFunctionalities.Add(currentReportFunctionality);

            /* FunctionalityId.xResultFertilityAnalysisCharts */
            currentReportFunctionality = new ReportFunctionality
            {
                Id = ReportFunctionalityId.xResultFertilityAnalysisCharts,
                Name = "xResultFertilityAnalysisCharts",
                Title =
                    "Core.Breeding.Results.FertilityAnalyses.ResultSowFertilityAnalysisForm.FormTitle",
                Level = SaveLevel.Site
            };
            // Chart form, same title key as the details form.
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.SowFertilityAnalysisCharts);
            ReportFunctionalities.Add(currentReportFunctionality);

            // Body
            currentReportFunctionality = new ReportFunctionality
            {
                Id = ReportFunctionalityId.xResultBodyConditionForm,
                Name = "xResultBodyConditionForm",
                Title =
                    "Core.Breeding.Results.BodyConditions.ResultBodyConditionForm.FormTitle",
                Level = SaveLevel.Site
            };
            // Classes summary first, then evolution summary; both are offered by this one
            // functionality.
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.BodyConditionClassesSummary);
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.BodyConditionEvolutionSummary);
            ReportFunctionalities.Add(currentReportFunctionality);

            // Details form, with the BodyConditionDetail title key.
            currentReportFunctionality = new ReportFunctionality
            {
                Id = ReportFunctionalityId.xResultBodyConditionDetails,
                Name = "xResultBodyConditionDetails",
                Title =
                    "Core.Breeding.Results.BodyConditions.ResultBodyConditionForm.BodyConditionDetail",
                Level = SaveLevel.Site
            };
            // Offered theme: BodyConditionDetails.
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.BodyConditionDetails);
            ReportFunctionalities.Add(currentReportFunctionality);

            // Last functionality added; it shares the BodyConditions FormTitle key with
            // xResultBodyConditionForm.
            currentReportFunctionality = new ReportFunctionality
            {
                Id = ReportFunctionalityId.xResultBodyConditionCharts,
                Name = "xResultBodyConditionCharts",
                Title =
                    "Core.Breeding.Results.BodyConditions.ResultBodyConditionForm.FormTitle",
                Level = SaveLevel.Site
            };
            // After this Add the list is complete. Nothing later in the class modifies it.
            currentReportFunctionality.FunctionalThemeIds.Add(ReportFunctionalThemeId.BodyConditionCharts);
            ReportFunctionalities.Add(currentReportFunctionality);
        }

        /// <summary>
        /// Retourne le droit ad hoc pour const les truies modal de saillie
        /// </summary>
        /// <param name="preferenceBatchesManagement">Le préférence de gestion des bandes</param>
        /// <param name="preferenceInputProductionUnit">Les préférences d'utilisation en unité de production</param>
        private static RightType SowsToCoverModalRightType(
            PreferenceBatchesManagement preferenceBatchesManagement,
            PreferenceInputProductionUnit preferenceInputProductionUnit)
        {
            // Reads only preferenceInputProductionUnit; preferenceBatchesManagement is ignored and
            // may be anything. For example, IsInputCoveringEvent false returns Read and true
            // returns FullAccess. If a null reference is passed for the object it reads, the
            // property access throws.
            if (!preferenceInputProductionUnit.IsInputCoveringEvent)
            {
                // Read is returned when covering events are not entered through this preference.
                return RightType.Read;
            }
            // Any true value of IsInputCoveringEvent reaches this line.
            return RightType.FullAccess;
        }

        /// <summary>
        /// Retourne le droit ad hoc pour la modale des truies de la bande
        /// </summary>
        /// <param name="preferenceBatchesManagement">Le préférence de gestion des bandes</param>
        /// <param name="preferenceInputProductionUnit">Les préférences d'utilisation en unité de production</param>
        private static RightType BatchModalRightType(
            PreferenceBatchesManagement preferenceBatchesManagement,
            PreferenceInputProductionUnit preferenceInputProductionUnit)
        {
            // Reads only preferenceBatchesManagement; the production unit preference is ignored.
            // Unlinked gives Read, and every other BatchesManagementMode value, including any
            // added later to the enum, falls through to FullAccess.
            if (preferenceBatchesManagement.BatchesManagementMode == BatchesManagementMode.Unlinked)
            {
                // Only the Unlinked mode reaches this return.
                return RightType.Read;
            }
            // Every mode other than Unlinked ends here.
            return RightType.FullAccess;
        }

        #endregion
    }

}
