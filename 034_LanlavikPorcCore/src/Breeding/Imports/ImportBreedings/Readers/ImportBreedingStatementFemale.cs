using System;
using System.Runtime.Serialization;

using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Breeding.Inputs.Outputs;

namespace Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings.Readers
{
    #region Entité pour la lecture

    /// <summary>
    /// ImportBreedingStatementFemale (Entité pour la lecture)
    /// </summary>
    [DataContract]
    public class ImportBreedingStatementFemale
    {
        #region ImportFile

        /// <summary>
        /// Identifiant de l'exploitation
        /// </summary>
        [DataMember]
        public Guid FarmId { get; set; }

        #endregion ImportFile

        /// <summary>
        /// Numéro d'individu
        /// </summary>
        [DataMember]
        public string CodeAnimal { get; set; }

        /// <summary>
        /// Identifiant de l'individu
        /// </summary>
        [DataMember]
        public Guid BreederId { get; set; }

        /// <summary>
        /// Indique que l'on doit rechercher les info dans FA_ANIMAL + FA_GENEALOGIE + IndividualFileHistory
        /// plutôt que dans IndividualFile
        /// </summary>
        [DataMember]
        public bool AnimalSheet { get; set; }

        /// <summary>
        /// Numéro d'animal du père (pas demandé)
        /// </summary>
        [DataMember]
        public string DadyCodeAnimal { get; set; }

        /// <summary>
        /// Numéro d'animal de la mère
        /// </summary>
        [DataMember]
        public string MamyCodeAnimal { get; set; }

        /// <summary>
        /// Numéro supplémentaire
        ///  "Doxford" en anglais
        /// </summary>
        [DataMember]
        public string AdditionalNo { get; set; }

        /// <summary>
        /// Ancien numéro supplémentaire
        /// </summary>
        [DataMember]
        public string AdditionalOldNo { get; set; }

        /// <summary>
        /// Numéro d'origine de trace
        /// </summary>
        [DataMember]
        public string OriginNo { get; set; }

        /// <summary>
        /// Numéro spécifique
        /// </summary>
        [DataMember]
        public string SpecificNo { get; set; }

        /// <summary>
        /// Nombre de tétines
        /// </summary>
        [DataMember]
        public int? TeatsNumber { get; set; }

        /// <summary>
        /// Race de l'individu (pas demandé, ne sert pas pour l'import)
        /// </summary>
        [DataMember]
        public string BreedCode { get; set; }

        /// <summary>
        /// a date de naissance de l'individu (nullable pour le moment, requis logiquement)
        /// </summary>
        [DataMember]
        public DateTime? BirthDate { get; set; }

        /// <summary>
        /// Statut de mère (pas demandé car PigWin ne l'utilise pas)
        /// </summary>
        [DataMember]
        public bool MamyStatus { get; set; }

        /// <summary>
        /// l'animal est-il tatoué?
        /// </summary>
        [DataMember]
        public bool IsTattooed { get; set; }

        /// <summary>
        /// Saisie de l'animal : true = entrée, false = naissance
        /// </summary>
        [DataMember]
        public bool IsEntry { get; set; }

        /// <summary>
        /// A réformer
        /// </summary>
        [DataMember]
        public bool? ToCull { get; set; }
    }
    #endregion
}
