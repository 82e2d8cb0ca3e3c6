using System;

namespace Lanlavik.Porc.Core.Health.Results.HealthAnalyses
{
    /// <summary>
    /// Informations sur un point du graphe « Résultat de l’analyse sanitaire par classes thérapeutiques »
    /// </summary>
    public class UITherapeuticClassGraph
    {
        /// <summary>
        /// Identifiant de la classe thérapeutique
        /// </summary>
        public String TherapeuticClassId { get; set; }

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
