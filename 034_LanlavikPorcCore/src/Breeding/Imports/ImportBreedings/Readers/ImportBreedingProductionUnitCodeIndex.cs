using System;
using System.Runtime.Serialization;


namespace Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.Readers
{
    #region Entité pour la lecture

    /// <summary>
    /// ImportBreedingProductionUnitCodeIndex (Entité pour la lecture)
    /// </summary>
    [DataContract]
    public struct ImportBreedingProductionUnitCodeIndex
    {
        /// <summary>
        /// Identifiant de l'unité de production
        /// </summary>
        [DataMember]
        public Guid ProductionUnitId { get; set; }
        /// <summary>
        /// Numéro d'individu
        /// </summary>
        [DataMember]
        public string Code { get; set; }

        /// <summary>
        /// Obtient le code de hachage pour l'instance actuelle.
        /// </summary>
        /// <returns>Code de hachage pour l'instance en cours.</returns>
        public override int GetHashCode()
        {
            // The code hash uses ordinal string hashing, consistent with the case-sensitive Equals
            // below.
            return this.ProductionUnitId.GetHashCode() ^ this.Code.GetHashCode();
        }

        /// <summary>
        /// Détermine si l'objet spécifié est identique à l'instance actuelle. 
        /// </summary>
        /// <returns>
        /// true si l'objet spécifié est égal à l'objet actuel ; sinon, false.
        /// </returns>
        /// <param name="obj">L'objet à comparer à l'objet actuel.</param>
        public override bool Equals(object obj)
        {
            // Null or any type other than this struct returns false.
            if (obj == null || !(obj is ImportBreedingProductionUnitCodeIndex)) return false;
            // The compared value is an unboxed copy.
            ImportBreedingProductionUnitCodeIndex other = (ImportBreedingProductionUnitCodeIndex)obj;
            // The animal code must match exactly, including case, within one production unit. This
            // mirrors ImportBreedingFarmCodeIndex, but the scope is the unit instead of the farm.
            return GuidHelper.IsEqual(other.ProductionUnitId, this.ProductionUnitId) && other.Code.Equals(this.Code);
        }
    }
    #endregion
}
