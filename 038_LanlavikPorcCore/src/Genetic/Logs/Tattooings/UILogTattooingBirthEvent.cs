using System;

namespace Lanlavik.Porc.Core.Genetic.Logs.Tattooings
{
    /// <summary>
    /// Objet permettant d'afficher les informations d'une mise-bas
    /// </summary>
    public class UILogTattooingBirthEvent
    {
        /// <summary>
        /// Identifiant de l'évènement de mise-bas
        /// </summary>
        public Guid FarrowingId { get; set; }

        /// <summary>
        /// Rang de la mise-bas
        /// </summary>
        public int Parity { get; set; }

        /// <summary>
        /// Identifiant de la race de l'animal associé à la boucle
        /// </summary>
        public Guid? ChildBreedId { get; set; }

        /// <summary>
        /// Date de l'évènement de mise-bas
        /// </summary>
        public DateTime BirthDate { get; set; }

        /// <summary>
        /// Identifiant du lot de l'animal associé à la boucle
        /// </summary>
        public Guid? BatchId { get; set; }

        /// <summary>
        /// Nom du lot de l'animal associé à la boucle
        /// </summary>
        public string BatchName { get; set; }

        /// <summary>
        /// Chemin complet de localisation de l'animal associé à la boucle
        /// </summary>
        public string LocalizationFullPathCode { get; set; }

        /// <summary>
        /// Identifiant de la truie
        /// </summary>
        public Guid SowId { get; set; }

        /// <summary>
        /// Numéro au cheptel de la truie de la mise-bas
        /// </summary>
        public string SowRegisterNo { get; set; }

        /// <summary>
        /// Chaîne de tri (numéro cheptel) de la truie de la mise-bas
        /// </summary>
        public string SowRegisterNoForSort { get; set; }

        /// <summary>
        /// Numéro complémentaire de la truie de la mise-bas
        /// </summary>
        public string SowAdditionalNo { get; set; }

        /// <summary>
        /// Numéro de boucle de la truie de la mise-bas
        /// </summary>
        public string SowEarTagNo { get; set; }

        /// <summary>
        /// Numéro spécifique de la truie de la mise-bas
        /// </summary>
        public string SowSpecificNo { get; set; }

        /// <summary>
        /// Identifiant du verrat 1
        /// </summary>
        public Guid? BoarId1 { get; set; }

        /// <summary>
        /// Nom du verrat 1
        /// </summary>
        public string Boar1Name { get; set; }

        /// <summary>
        /// Numéro complémentaire du verrat 1
        /// </summary>
        public string Boar1AdditionalNo { get; set; }

        /// <summary>
        /// Numéro spécifique du verrat 1
        /// </summary>
        public string Boar1SpecificNo { get; set; }

        /// <summary>
        /// Nom du verrat 2
        /// </summary>
        public string Boar2Name { get; set; }

        /// <summary>
        /// Numéro complémentaire du verrat 2
        /// </summary>
        public string Boar2AdditionalNo { get; set; }

        /// <summary>
        /// Numéro spécifique du verrat 2
        /// </summary>
        public string Boar2SpecificNo { get; set; }

        /// <summary>
        /// Nom du verrat 3
        /// </summary>
        public string Boar3Name { get; set; }

        /// <summary>
        /// Numéro complémentaire du verrat 3
        /// </summary>
        public string Boar3AdditionalNo { get; set; }

        /// <summary>
        /// Numéro spécifique du verrat 3
        /// </summary>
        public string Boar3SpecificNo { get; set; }

        /// <summary>
        /// Nom du verrat 4
        /// </summary>
        public string Boar4Name { get; set; }

        /// <summary>
        /// Numéro complémentaire du verrat 4
        /// </summary>
        public string Boar4AdditionalNo { get; set; }

        /// <summary>
        /// Numéro spécifique du verrat 4
        /// </summary>
        public string Boar4SpecificNo { get; set; }

        /// <summary>
        /// Numéro complémentaire de la grand-mère maternelle
        /// </summary>
        public string MaternalGrandMotherAdditionalNo { get; set; }

        /// <summary>
        /// Numéro complémentaire du grand-père maternel
        /// </summary>
        public string MaternalGrandFatherAdditionalNo { get; set; }

        /// <summary>
        /// Numéro complémentaire de la grand-mère paternelle
        /// </summary>
        public string PaternalGrandMotherAdditionalNo { get; set; }

        /// <summary>
        /// Numéro complémentaire du grand-père paternel
        /// </summary>
        public string PaternalGrandFatherAdditionalNo { get; set; }
    }
}
