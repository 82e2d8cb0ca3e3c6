using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Health.Results.HealthAnalyses
{
    /// <summary>
    /// Résultats de l'analyse sanitaire
    /// </summary>
    public class UIHealthAnalysis
    {
        /// <summary>
        /// Résultats de l'analyse sanitaire pour le graphe de la période sélectionnée
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        public List<TreatmentKindAnalysis> TreatmentKindsSelectedPeriodGraph { get; set; }

        /// <summary>
        /// Résultats de l'analyse sanitaire pour le graphe de la période précédente
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        public List<TreatmentKindAnalysis> TreatmentKindsPreviousPeriodGraph { get; set; }

        /// <summary>
        /// Résultats du graphe des classes thérapeutiques
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        public List<UITherapeuticClassGraph> TherapeuticClassesGraph { get; set; }

        /// <summary>
        /// Résultats du graphe des familles de motifs sanitaires
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        public List<UIHealthReasonFamilyGraph> HealthReasonFamiliesGraph { get; set; }

        /// <summary>
        /// Résultats du graphe des motifs sanitaires
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        public List<UIHealthReasonGraph> HealthReasonsGraph { get; set; }

        /// <summary>
        /// Résultats du graphe des traitements par mois
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
        public List<UITreatmentAnalysisGraph> TreatmentAnalysesGraph { get; set; }

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="UIHealthAnalysis" />.
        /// </summary>
        public UIHealthAnalysis()
        {
            // Every graph list starts empty rather than null, so a caller can add points or bind a
            // chart without a null check. A setter can still replace a list with null.
            TreatmentKindsSelectedPeriodGraph = new List<TreatmentKindAnalysis>();
            TreatmentKindsPreviousPeriodGraph = new List<TreatmentKindAnalysis>();
            TherapeuticClassesGraph = new List<UITherapeuticClassGraph>();
            HealthReasonFamiliesGraph = new List<UIHealthReasonFamilyGraph>();
            HealthReasonsGraph = new List<UIHealthReasonGraph>();
            TreatmentAnalysesGraph = new List<UITreatmentAnalysisGraph>();
        }
    }
}
