using System;

namespace Lanlavik.Porc.Core.Health.Results.HealthAnalyses
{
    /// <summary>
    /// Informations sur un point du graphe « Résultat de l’analyse sanitaire par famille de motifs »
    /// </summary>
    public class UIHealthReasonFamilyGraph
    {
        /// <summary>
        /// Identifiant de la famille de motifs
        /// </summary>
        public String HealthReasonFamilyId { get; set; }

        /// <summary>
        /// Valeur affichée sur l’axe des X
        /// </summary>
        public int XValue { get; set; }  // pour etre compatible avec les controles de graphes (client lourd)

        /// <summary>
        /// Nombre de traitements réalisés dans la période sélectionnée
        /// </summary>
        public int CurrentTreatmentsNumber { get; set; }
        
        /// <summary>
        /// Nombre de traitements réalisés dans la période précédente
        /// </summary>
        public int PreviousTreatmentsNumber { get; set; }
    }
}
