/*
 * Defines a serializable composite key made of a production unit, a reason family, an optional
 * reason and a start date, with value equality so that keys built from the same four values
 * compare and hash alike.
 */
using System;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Health.Results.HealthAnalyses
{
    /// <summary>
    /// Clé <see cref="TreatmentAnalysis" />
    /// </summary>
    [DataContract]
    public struct TreatmentAnalysisKey
    {
        /// <summary>
        /// Unité de production
        /// </summary>
        [DataMember]
        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// Famille motif de prophylaxie et/ou traitement
        /// </summary>
        [DataMember]
        public string HealthReasonFamilyId { get; set; }

        /// <summary>
        /// Motif de prophylaxie et/ou traitement
        /// </summary>
        [DataMember]
        public Guid? HealthReasonId { get; set; }

        /// <summary>
        /// Date du début du traitement
        /// </summary>
        [DataMember]
        public DateTime TreatmentStartDate { get; set; }

        #region Méthodes

        /// <summary>
        /// Combines the field hashes with XOR; a null HealthReasonId contributes 0, which Nullable
        /// returns when it has no value.
        /// </summary>
        public override int GetHashCode()
        {
            // Skipping the family when it is null avoids calling GetHashCode on a null string; an
            // empty family is skipped too, so null and empty give the same hash.
            if (string.IsNullOrEmpty(HealthReasonFamilyId))
                return ProductionUnitId.GetHashCode() ^ HealthReasonId.GetHashCode() ^ TreatmentStartDate.GetHashCode() ;
            else
                return ProductionUnitId.GetHashCode() ^ HealthReasonFamilyId.GetHashCode() ^ HealthReasonId.GetHashCode() ^ TreatmentStartDate.GetHashCode() ;
        }

        /// <summary>
        /// ValueType.Equals compares every field, strings by content, so two keys are equal only
        /// when all four properties match.
        /// </summary>
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        /// <summary>
        /// Delegates to Equals, so both operators follow the same field-by-field comparison.
        /// </summary>
        public static bool operator ==(TreatmentAnalysisKey treatmentAnalysisKey1, TreatmentAnalysisKey treatmentAnalysisKey2)
        {
            return treatmentAnalysisKey1.Equals(treatmentAnalysisKey2);
        }

        public static bool operator !=(TreatmentAnalysisKey treatmentAnalysisKey1, TreatmentAnalysisKey sowPeriodResultEvent2)
        {
            return !treatmentAnalysisKey1.Equals(sowPeriodResultEvent2);
        }

        #endregion
    }
}
