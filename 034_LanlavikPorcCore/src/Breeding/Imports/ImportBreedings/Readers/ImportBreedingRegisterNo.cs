using System;
using System.Runtime.Serialization;

using Lanlavik.Porc.Core.Breeding.Inputs.Outputs;

namespace Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.Readers
{
    #region Entités pour la lecture

    /// <summary>
    /// ImportBreedingRegisterNo (Entité pour la lecture)
    /// </summary>
    [DataContract]
    public class ImportBreedingRegisterNo
    {
        /// <summary>
        /// Identifiant de l'unité de production
        /// </summary>
        [DataMember]
        public Guid ProductionUnitId { get; set; }

        /// <summary>
        /// Numéro de cheptel.
        /// </summary>
        [DataMember]
        public string RegisterNo { get; set; }

        /// <summary>
        /// Identifiant de l'individu
        /// </summary>
        [DataMember]
        public Guid BreederId { get; set; }

        /// <summary>
        /// Numéro d'animal, inutile pour UpdateCodeAnimalUniqueness 
        /// </summary>
        [DataMember]
        public string CodeAnimal { get; set; }
    }
    #endregion
}
