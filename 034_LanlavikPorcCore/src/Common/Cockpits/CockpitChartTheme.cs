namespace Lanlavik.Porc.Core.Common.Cockpits
{
    #region using directives

    using System;
    using Lanlavik.Data;

    #endregion using directives

    /// <summary>
    /// Represents the theme of a graph.
    /// </summary>
    [EnumDescription("Core.Common.Cockpits.CockpitChartTheme")]
    [Flags]
    public enum CockpitChartTheme
    {
        /// <summary>
        /// Resulat a critère.
        /// </summary>
        [EnumValueDescription("ResultCriterias")]
        ResultCriterias = 1,

        /// <summary>
        /// Suivi des lots.
        /// </summary>
        [EnumValueDescription("BatchesFollowUp")]
        BatchesFollowUp = 1 << 1,

        /// <summary>
        /// Activité du suivi.
        /// </summary>
        [EnumValueDescription("ActivityFollowUp")]
        ActivityFollowUp = 1 << 2,

        /// <summary>
        /// Inventaire troupeau.
        /// </summary>
        [EnumValueDescription("LivestockInventory")]
        LivestockInventory = 1 << 3,

        /// <summary>
        /// Sorties Elevage.
        /// </summary>
        [EnumValueDescription("BreedingOutputs")]
        BreedingOutputs = 1 << 4,        

        /// <summary>
        /// Mortalités porcelets.
        /// </summary>
        [EnumValueDescription("PigletMortalities")]
        PigletMortalities = 1 << 5,

        // Thèmes sous les noms du service du cockpit.
        Period = ResultCriterias,
        Summary = LivestockInventory,
        Culling = BreedingOutputs,
        Diagnostic = PigletMortalities,
        BatchManagement = BatchesFollowUp,
        RECockpitChart = ResultCriterias,
        FinalProduct = 1 << 6,
    }
}
