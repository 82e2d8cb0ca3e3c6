using System;
using System.Runtime.Serialization;


namespace Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.Readers
{
    #region Entité

    /// <summary>
    /// ImportBreedingProductionUnitBreederIndex (Entité pour la lecture)
    /// </summary>
    [DataContract]
    public struct ImportBreedingProductionUnitBreederIndex
    {
        /// <summary>
        /// Identifiant de l'unité de production
        /// </summary>
        [DataMember]
        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// Identifiant de l'individu
        /// </summary>
        [DataMember]
        public Guid BreederId { get; set; }

        /// <summary>
        /// Obtient le code de hachage pour l'instance actuelle.
        /// </summary>
        /// <returns>Code de hachage pour l'instance en cours.</returns>
        public override int GetHashCode()
        {
            // The unit and the animal are combined with XOR. If the two Guids have the same hash
            // the result is 0. For example, h ^ h = 0.
            return this.ProductionUnitId.GetHashCode() ^ this.BreederId.GetHashCode();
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
            // Null or a different type returns false.
            if (obj == null || !(obj is ImportBreedingProductionUnitBreederIndex)) return false;
            // Unboxing copies the struct.
            ImportBreedingProductionUnitBreederIndex other = (ImportBreedingProductionUnitBreederIndex)obj;
            // One key exists per animal per production unit. The same animal in two units gives
            // two entries.
            return GuidHelper.IsEqual(other.ProductionUnitId, this.ProductionUnitId) && GuidHelper.IsEqual(other.BreederId, this.BreederId);
        }
    }

    /// <summary>
    /// ImportBreedingProductionUnitBreeder (Entité pour la lecture)
    /// </summary>
    [DataContract]
    public class ImportBreedingProductionUnitBreeder
    {
        /// <summary>
        /// Identifiant de l'unité de production
        /// </summary>
        [DataMember]
        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// Identifiant de l'individu
        /// </summary>
        [DataMember]
        public Guid BreederId { get; set; }

        /// <summary>
        /// Numéro de cheptel.
        /// </summary>
        [DataMember]
        public string RegisterNo { get; set; }

        /// <summary>
        /// Numéro du TagNo
        /// </summary>
        [DataMember]
        public string EarTagNo { get; set; }

        /// <summary>
        /// Position dans le troupeau ou dans un local
        /// </summary>
        [DataMember]
        public Guid LocalizationId { get; set; }

        /// <summary>
        /// Date occupé atelier
        /// </summary>
        [DataMember]
        public DateTime PresenceRangeStartDate { get; set; }

        /// <summary>
        /// Date libre atelier
        /// </summary>
        [DataMember]
        public DateTime? PresenceRangeEndDate { get; set; }

        /// <summary>
        /// Permet de détecter les IndividualFile sans EB ni Mortalité
        /// </summary>
        [DataMember]
        public DateTime? FirstEventDate { get; set; }

        /// <summary>
        /// Permet de détecter les IndividualFile sans EB ni Mortalité
        /// </summary>
        [DataMember]
        public BreedingEventKind? LastEventKind { get; set; }

        /// <summary>
        /// Permet de détecter les IndividualFile de première portée éligible à Contrôle de Performance
        /// </summary>
        [DataMember]
        public DateTime? LastEventDate { get; set; }

        /// <summary>
        /// Permet de détecter les IndividualFile de première portée éligible à Contrôle de Performance
        /// </summary>
        [DataMember]
        public int? LastEventParity { get; set; }

        // Données de travail non intégrées

        /// <summary>
        /// Numéro d'animal, inutile pour UpdateCodeAnimalUniqueness (inutile ds WebService : spécifique EltaNo) 
        /// </summary>
        [DataMember]
        public string CodeAnimal { get; set; }
    }
    #endregion
}
