using System;

namespace Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses
{
    /// <summary>
    /// Représente un élément du graphique de comparaison de campagnes.
    /// </summary>
    public class FertilityAnalysisChart
    {
        /// <summary>
        /// Identifinat
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Nom du tooltip de la série.
        /// </summary>
        public String IntervalName { get; set; }

        /// <summary>
        /// Série 1.
        /// </summary>
        public Decimal? Serie1 { get; set; }

        /// <summary>
        /// Texte à afficher.
        /// </summary>
        public String ToolTipTextSerie1 { get; set; }

        /// <summary>
        /// Série 2.
        /// </summary>
        public Decimal? Serie2 { get; set; }
        
        /// <summary>
        /// Texte à afficher.
        /// </summary>
        public String ToolTipTextSerie2 { get; set; }

        /// <summary>
        /// Série 3.
        /// </summary>
        public Decimal? Serie3 { get; set; }

        /// <summary>
        /// Texte à afficher.
        /// </summary>
        public String ToolTipTextSerie3 { get; set; }

        /// <summary>
        /// Série 4.
        /// </summary>
        public Decimal? Serie4 { get; set; }

        /// <summary>
        /// Texte à afficher.
        /// </summary>
        public String ToolTipTextSerie4 { get; set; }
    }
}
