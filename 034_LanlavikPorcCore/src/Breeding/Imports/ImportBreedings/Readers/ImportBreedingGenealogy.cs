using System;
using System.Runtime.Serialization;

using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Breeding.Inputs.Outputs;

namespace Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.Readers
{
    #region Entité pour la lecture

    /// <summary>
    /// ImportBreedingGenealogyIndex (Entité pour la lecture)
    /// </summary>
    [DataContract]
    public struct ImportBreedingGenealogyIndex
    {
        /// <summary>
        /// Identifiant de l'individu
        /// </summary>
        [DataMember]
        public Guid BreederId { get; set; }

        /// <summary>
        /// Sexe de l'individu (utilisé pour déterminer s'il s'agit d'une centaine)
        /// </summary>
        [DataMember]
        public Sex Sex { get; set; }

        /// <summary>
        /// Obtient le code de hachage pour l'instance actuelle.
        /// </summary>
        /// <returns>Code de hachage pour l'instance en cours.</returns>
        public override int GetHashCode()
        {
            // Sex is part of the key, so the same BreederId can appear twice: once per Sex value.
            // XOR makes the result independent of field order.
            return this.BreederId.GetHashCode() ^ this.Sex.GetHashCode();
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
            // Returns false for null or any other type, including the other index structs, even
            // when their identifiers match.
            if (obj == null || !(obj is ImportBreedingGenealogyIndex)) return false;
            // Unboxing gives a copy of the compared value.
            ImportBreedingGenealogyIndex other = (ImportBreedingGenealogyIndex)obj;
            // The identifier and the sex must both match. This lets a genealogy row for a parent
            // be told apart by sex, which ImportBreedingGenealogy.ParentSex relies on.
            return GuidHelper.IsEqual(other.BreederId, this.BreederId) && other.Sex == this.Sex;
        }
    }

    /// <summary>
    /// ImportBreedingGenealogy (Entité pour la lecture)
    /// </summary>
    [DataContract]
    public class ImportBreedingGenealogy
    {
        /// <summary>
        /// Identifiant de l'individu
        /// </summary>
        [DataMember]
        public Guid BreederId { get; set; }

        /// <summary>
        /// Code de l'individu
        /// </summary>
        [DataMember]
        public string CodeAnimal { get; set; }

        /// <summary>
        /// Sex du parent (pour déterminer s'il s'agit d'une Adoption, donc la centaine)
        /// </summary>
        [DataMember]
        public Sex ParentSex { get; set; }

        /// <summary>
        /// Code du parent
        /// </summary>
        [DataMember]
        public string CodeParent { get; set; }
        
        /// <summary>
        /// Identifiant du parent
        /// </summary>
        [DataMember]
        public Guid ParentBreederId { get; set; }

        /// <summary>
        /// Indique que la ligne a déjà été traitée
        /// </summary>
        [DataMember]
        public bool AlreadyControlled { get; set; }
    }
    #endregion
}
