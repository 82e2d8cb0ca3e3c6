using System;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Health.Results.HealthAnalyses
{
    /// <summary>Contient les éléments pour l'analyse des TREATMENT_KIND_ANALYSIS</summary>
    [DataContract]
    public class TreatmentKindAnalysis
    {
        /// <summary> Unité de production </summary>
        [DataMember]
        public Guid ProductionUnitId { get; set; }

        /// <summary> Type de traitement </summary>
        [DataMember]
        public TreatmentKind TreatmentKind { get; set; }

        /// <summary> Date de premier traitement </summary>
        [DataMember]
        public DateTime TreatmentStartDate { get; set; }

        /// <summary> Nombre de traitement </summary>
        [DataMember]
        public int TreatmentNumber { get; set; }

        /// <summary> Nombre de reproducteurs traités </summary>
        [DataMember]
        public int TreatmentBreederNumber { get; set; }

        /// <summary> Nombre de porcelets traités </summary>
        [DataMember]
        public int TreatmentPigletNumber { get; set; }
    }
}
