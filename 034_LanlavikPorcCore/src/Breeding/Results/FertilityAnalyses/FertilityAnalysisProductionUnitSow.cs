using System;

namespace Lanlavik.Porc.Core.Breeding.Results.FertilityAnalyses
{
    /// <summary>
    /// Représente le couple unique (Bande, Truie) ou (Site, Truie) pour calculer la production annuelle
    /// </summary>
    public struct FertilityAnalysisProductionUnitSow
    {
        /// <summary>
        /// Identifiant de l'unité de production
        /// </summary>
        public Guid ProductionUnitId { get; set; }
        /// <summary>
        /// Identifiant du lot de truies
        /// </summary>
        public Guid SowId { get; set; }

        /// <summary>
        /// Récupère le hashcode de l'élément.
        /// Clé Unique Base de données : ProductionUnitId + SowId
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // XOR keeps the hash consistent with field equality, but swapping the two identifiers
            // gives the same hash; Equals still tells such pairs apart.
            return this.ProductionUnitId.GetHashCode() ^ this.SowId.GetHashCode();
        }

        /// <summary>
        /// Détermine si l'un est égal à l'autre
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // ValueType.Equals compares every field, so two pairings are equal only when both
            // ProductionUnitId and SowId match; null or another type gives false.
            return base.Equals(obj);
        }

        /// <summary>
        /// Test l'égalité
        /// </summary>
        /// <param name="sow1"></param>
        /// <param name="sow2"></param>
        /// <returns></returns>
        public static bool operator ==(FertilityAnalysisProductionUnitSow sow1, FertilityAnalysisProductionUnitSow sow2)
        {
            // Delegates to Equals so the operators and dictionary lookups agree.
            return sow1.Equals(sow2);
        }

        /// <summary>
        /// Test l'inégalité
        /// </summary>
        /// <param name="sow1"></param>
        /// <param name="sow2"></param>
        /// <returns></returns>
        public static bool operator !=(FertilityAnalysisProductionUnitSow sow1, FertilityAnalysisProductionUnitSow sow2)
        {
            return !sow1.Equals(sow2);
        }
    }
}
