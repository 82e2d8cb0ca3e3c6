using System;
using System.Runtime.Serialization;

using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Entries
{
    /// <summary>
    /// Représente le géniteur ajouté en tant qu'entrée de reproduction 
    /// </summary>
    [DataContract(Namespace = WSDefinitions.Contract.NameSpace)]
    public class EntryBreeder
    {
        /// <summary>
        /// Identifiant 
        /// </summary>
        [DataMember(IsRequired = true, Name = "P_Id")]
        [Key]
        public Guid Id
        {
            // Required key of the breeder entry; deserialization fails without "P_Id".
            set;
            get;
        }

        /// <summary>
        /// Numéro de Père
        /// </summary>
        [DataMember(IsRequired = false, Name = "P_FatherAdditionalNo")]
        public string FatherAdditionalNo
        {
            // The father can be given by number, by FatherId, or by both; both members are
            // optional.
            set;
            get;
        }

        /// <summary>
        /// Identifiant de Père
        /// </summary>
        [DataMember(IsRequired = false, Name = "P_FatherId")]
        public Guid? FatherId
        {
            // Null when the father is known only by number, or not at all.
            set;
            get;
        }

        /// <summary>
        /// Numéro de Mère de Père
        /// </summary>
        [DataMember(IsRequired = false, Name = "P_FatherMotherAdditionalNo")]
        public string FatherMotherAdditionalNo
        {
            // Grandparents are carried only as numbers, with no identifier member.
            set;
            get;
        }

        /// <summary>
        /// Numéro de Père de Père
        /// </summary>
        [DataMember(IsRequired = false, Name = "P_FatherFatherAdditionalNo")]
        public string FatherFatherAdditionalNo
        {
            set;
            get;
        }

        /// <summary>
        /// Numéro de Mère
        /// </summary>
        [DataMember(IsRequired = false, Name = "P_MotherAdditionalNo")]
        public string MotherAdditionalNo
        {
            // The mother follows the same pattern as the father: an optional number plus an
            // optional identifier.
            set;
            get;
        }

        /// <summary>
        /// Identifiant de Mère
        /// </summary>
        [DataMember(IsRequired = false, Name = "P_MotherId")]
        public Guid? MotherId
        {
            // Null when the mother is known only by number.
            set;
            get;
        }

        /// <summary>
        /// Numéro de Mère de Mère
        /// </summary>
        [DataMember(IsRequired = false, Name = "P_MotherMotherAdditionalNo")]
        public string MotherMotherAdditionalNo
        {
            set;
            get;
        }

        /// <summary>
        /// Numéro de Père de Mère
        /// </summary>
        [DataMember(IsRequired = false, Name = "P_MotherFatherAdditionalNo")]
        public string MotherFatherAdditionalNo
        {
            set;
            get;
        }

        /// <summary>
        /// Identifiant de race
        /// </summary>
        [DataMember(IsRequired = false, Name = "P_BreedId")]
        public Guid? BreedId
        {
            set;
            get;
        }

        /// <summary>
        /// Identifiant du tiers d'origine
        /// </summary>
        [DataMember(IsRequired = false, Name = "P_BirthThirdId")]
        public Guid? BirthThirdId
        {
            // Null when the breeder has no recorded origin party.
            set;
            get;
        }

        /// <summary>
        /// Date de la naissance
        /// </summary>
        [DataMember(IsRequired = false, Name = "P_BirthDate")]
        public DateTime? BirthDate
        {
            set;
            get;
        }

        /// <summary>
        /// Numéro d'identification secondaire
        /// </summary>
        [DataMember(IsRequired = false, Name = "P_AdditionalNo")]
        public string AdditionalNo
        {
            set;
            get;
        }

        /// <summary>
        /// Numéro d'identification
        /// </summary>
        [DataMember(IsRequired = false, Name = "P_RegisterNo")]
        public string RegisterNo
        {
            // Optional; it works together with IsRegisterNoToRenumber.
            set;
            get;
        }

        /// <summary>
        /// Valeur indiquant s'il faut renuméroter le géniteur
        /// </summary>
        [DataMember(IsRequired = false, Name = "P_IsRegisterNoToRenumber")]
        public bool IsRegisterNoToRenumber
        {
            // A plain bool, so an absent element reads as false and no renumbering is asked for.
            set;
            get;
        }

        /// <summary>
        /// Numéro de série
        /// </summary>
        [DataMember(IsRequired = false, Name = "P_SpecificNo")]
        public string SpecificNo
        {
            set;
            get;
        }

        /// <summary>
        /// Puce
        /// </summary>
        [DataMember(IsRequired = false, Name = "P_EarTagNo")]
        public string EarTagNo
        {
            // Optional chip number; to remove a chip, use IsEarTagNoToDelete rather than sending
            // null.
            set;
            get;
        }

        /// <summary>
        /// Valeur qui définit s'il faut retirer la puce du géniteur
        /// </summary>
        [DataMember(IsRequired = false, Name = "P_IsEarTagNoToDelete")]
        public bool IsEarTagNoToDelete
        {
            // Defaults to false when absent, so an existing chip is kept unless this is sent as
            // true.
            set;
            get;
        }

        /// <summary>
        /// Le genre du géniteur
        /// </summary>
        [DataMember(IsRequired = false, Name = "P_Sex")]
        public Sex Sex
        {
            // Non-nullable enum; when the element is absent it takes the enum default value.
            set;
            get;
        }

        /// <summary>
        /// Le numéro du centre d'origine
        /// </summary>
        [DataMember(IsRequired = false, Name = "P_OriginNo")]
        public string OriginNo
        {
            set;
            get;
        }

        /// <summary>
        /// Le nom du géniteur
        /// </summary>
        [DataMember(IsRequired = false, Name = "P_Name")]
        public string Name
        {
            set;
            get;
        }

        /// <summary>
        /// Le nombre de tétines du géniteur
        /// </summary>
        [DataMember(IsRequired = false, Name = "P_TeatsNumber")]
        public Nullable<int> TeatsNumber
        {
            // Null means the teat count was not entered, as opposed to zero.
            set;
            get;
        }

        /// <summary>
        /// Localisation du géniteur
        /// </summary>
        [DataMember(IsRequired = false, Name = "P_LocalizationId")]
        public Guid? LocalizationId
        {
            // Null leaves the breeder without a location.
            set;
            get;
        }
    }
}
