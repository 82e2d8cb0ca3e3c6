using Lanlavik.Porc.Core.Breeding;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Lanlavik.Porc.Core.Genetic.Imports.Genealogies
{
    /// <summary>
    /// Classe de définition d'un lien de généalogie
    /// </summary>
    [DataContract]
    public class ImportGenealogyData
    {
        /// <summary>
        /// Obtient ou définit identifiant unique de la généalogie
        /// </summary>
        public Guid? Id { get; set; }

        /// <summary>
        /// Obtient ou définit le numéro optionnel
        /// </summary>
        [DataMember]
        public string AdditionalNo { get; set; }

        /// <summary>
        /// Obtient ou définit la date d'âge
        /// </summary>
        [DataMember]
        public DateTime? BirthDate { get; set; }

        /// <summary>
        /// Obtient ou définit le sexe
        /// </summary>
        [DataMember]
        public Sex? Sex { get; set; }

        /// <summary>
        /// Obtient ou définit le numéro de reference
        /// </summary>
        [DataMember]
        public string OriginNo { get; set; }

        /// <summary>
        /// Obtient ou définit la référence spécifique
        /// </summary>
        [DataMember]
        public string SpecificNo { get; set; }

        /// <summary>
        /// Code de la race de l'animal
        /// </summary>
        [DataMember]
        public string BreedCode { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant optionnel de la race
        /// </summary>
        public Guid? BreedId { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant du repoduction du père
        /// </summary>
        public Guid? FatherId { get; set; }

        /// <summary>
        /// Obtient ou définit le numéro additionnel de l'animal père 
        /// </summary>
        [DataMember]
        public string FatherAdditionalNo { get; set; }

        /// <summary>
        /// Obtient ou définit le code de la race de l'animal père
        /// </summary>
        public string FatherBreedCode { get; set; }

        /// <summary>
        /// Obtient ou définit l'identifiant du repoduction de la mère
        /// </summary>
        public Guid? MotherId { get; set; }

        /// <summary>
        /// Obtient ou définit le numéro additionnel de l'animal mère 
        /// </summary>
        [DataMember]
        public string MotherAdditionalNo { get; set; }

        /// <summary>
        /// Obtient ou définit le code de la race de l'animal mère
        /// </summary>
        public string MotherBreedCode { get; set; }

        /// <summary>
        /// Obtient ou définit si l'animal possède un tatouage
        /// </summary>
        public bool Tattooed { get; set; }

        /// <summary>
        /// Obtient ou définit si la généalogies a été ajoutée manuellment
        /// </summary>
        [DataMember]
        public bool ManualAdd { get; set; }

        /// <summary>
        /// Obtient ou définit si il y a des lignes refusées concernants éleveur ou son père ou sa mère
        /// </summary>
        [DataMember]
        public bool IsValid { get; set; }

        /// <summary>
        /// Obtient ou définit si il y a des lignes refusées concernants père de l'éleveur
        /// </summary>
        [DataMember]
        public bool IsFatherValid { get; set; }

        /// <summary>
        /// Obtient ou définit si il y a des lignes refusées concernants la mère de l'éleveur
        /// </summary>
        [DataMember]
        public bool IsMotherValid { get; set; }

        /// <summary>
        /// Obtient ou si il y a des lignes refusées concernants la race de l'éleveur
        /// </summary>
        [DataMember]
        public bool IsBreedValid { get; set; }

        /// <summary>
        /// Obtient ou définit si il y a des lignes refusées concernants la date de naissance de l'éleveur
        /// </summary>
        [DataMember]
        public bool IsBirthDateValid { get; set; }

        /// <summary>
        /// Obtient ou définit si l'éleveur doit être exporté 
        /// </summary>
        public bool ToKeep { get; set; }

        /// <summary>
        /// Obtient ou définit les raison du rejet de l'éleveur
        /// </summary>
        [DataMember]
        public HashSet<ImportGenealogyReportReason> RefusedReasons { get; set; }

        /// <summary>
        /// Définit une nouvelle instance de la classe ImportGenealogyData
        /// </summary>
        public ImportGenealogyData() : base()
        {
            // Every flag starts as valid, and checks only switch flags to false. A flag left
            // untouched therefore reads as accepted.
            IsValid = true;
            IsFatherValid = true;
            IsMotherValid = true;
            IsBreedValid = true;
            IsBirthDateValid = true;
            // A HashSet, so adding the same refusal reason twice for one line keeps a single
            // entry. Id, BreedId, FatherId, MotherId, the parent breed codes, Tattooed and ToKeep
            // have no DataMember, so they are not serialized.
            RefusedReasons = new HashSet<ImportGenealogyReportReason>();
        }
    }
}
