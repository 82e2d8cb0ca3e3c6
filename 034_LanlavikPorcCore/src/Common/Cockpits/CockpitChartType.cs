namespace Lanlavik.Porc.Core.Common.Cockpits
{
    /// <summary>
    /// Type de graphe.
    /// </summary>
    public enum CockpitChartType
    {
        /// <summary>
        /// Graphe de type ligne.
        /// </summary>
        Line,

        /// <summary>
        /// Graphe de type colonne.
        /// </summary>
        Column,

        /// <summary>
        /// Graphe de type colonne empilée.
        /// </summary>
        StackedColumn,

        /// <summary>
        /// Graphe de type camenbert.
        /// </summary>
        Pie,

        /// <summary>
        /// Graphe de type aire empilée.
        /// </summary>
        StackedArea
    }
}
