using System;
using System.Runtime.Serialization;


namespace Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.Readers
{
    #region Entité pour la lecture

    /// <summary>
    /// ImportBreedingFarmCodeIndex (Entité pour la lecture)
    /// </summary>
    [DataContract]
    public struct ImportBreedingFarmCodeIndex
    {
        /// <summary>
        /// Identifiant de l'élevage (exploitation)
        /// </summary>
        [DataMember]
        public Guid FarmId { get; set; }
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
            // Code.GetHashCode() uses the ordinal string hash, so "A12" and "a12" usually hash
            // differently. Equals keeps the same case-sensitive rule.
            return this.FarmId.GetHashCode() ^ this.Code.GetHashCode();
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
            // Non-matching types and null return false before any cast is attempted.
            if (obj == null || !(obj is ImportBreedingFarmCodeIndex)) return false;
            // The unboxed copy is compared field by field.
            ImportBreedingFarmCodeIndex other = (ImportBreedingFarmCodeIndex)obj;
            // The animal code is compared with ordinal, case-sensitive string equality within one
            // farm. The same code on two farms gives two distinct keys.
            return GuidHelper.IsEqual(other.FarmId, this.FarmId) && other.Code.Equals(this.Code);
        }
    }
    #endregion
}
