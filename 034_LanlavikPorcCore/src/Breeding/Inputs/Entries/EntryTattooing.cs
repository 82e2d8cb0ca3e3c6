using System;
using System.Runtime.Serialization;

using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Entries
{
    /// <summary>
    /// Représente la truie ajoutée en tant qu'entrée de reproduction 
    /// </summary>
    [DataContract(Namespace = WSDefinitions.Contract.NameSpace)]
    public class EntryTattooing
    {
        /// <summary>
        /// Identifiant 
        /// </summary>
        [DataMember(IsRequired = true, Name = "P_Id")]
        [Key]
        public Guid Id
        {
            // Required key; this class and EntryBreeder share the "P_Id" wire name, each under its
            // own contract.
            set;
            get;
        }

        /// <summary>
        /// Identifiant de l'exploitation
        /// </summary>
        [DataMember(IsRequired = true, Name = "P_FarmId")]
        public Guid FarmId
        {
            // Required, unlike the equivalent members of EntryBreeder, so every tattooed animal
            // must name its farm.
            set;
            get;
        }

        /// <summary>
        /// Identifiant de l'unité de production
        /// </summary>
        [DataMember(IsRequired = true, Name = "P_ProductionUnitId")]
        public Guid ProductionUnitId
        {
            // Also required; it is sent alongside FarmId.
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
        /// Numéro de série
        /// </summary>
        [DataMember(IsRequired = false, Name = "P_SpecificNo")]
        public string SpecificNo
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
            set;
            get;
        }

        /// <summary>
        /// Puce
        /// </summary>
        [DataMember(IsRequired = false, Name = "P_EarTagNo")]
        public string EarTagNo
        {
            set;
            get;
        }

        /// <summary>
        /// le genre du géniteur
        /// </summary>
        [DataMember(IsRequired = false, Name = "P_Sex")]
        public Sex Sex
        {
            // Non-nullable enum, so it holds the enum default when not sent.
            set;
            get;
        }

        /// <summary>
        /// Identifiant de la race
        /// </summary>
        [DataMember(IsRequired = false, Name = "P_BreedId")]
        public Guid? BreedId
        {
            // Either reference an existing breed here or supply BreedCode for a breed to be
            // created. Both members are optional.
            set;
            get;
        }

        /// <summary>
        /// Code de la race à créer
        /// </summary>
        [DataMember(IsRequired = false, Name = "P_BreedCode")]
        public string BreedCode
        {
            // Only read when a breed has to be created; EntryResources.CreatedBreeds and BreedIds
            // hold what results.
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
        /// Le nombre de tétines 
        /// </summary>
        [DataMember(IsRequired = false, Name = "P_TeatsNumber")]
        public Nullable<int> TeatsNumber
        {
            set;
            get;
        }

        /// <summary>
        /// Le numéro de site d'origine
        /// </summary>
        [DataMember(IsRequired = false, Name = "P_OriginSiteNumber")]
        public string OriginSiteNumber
        {
            set;
            get;
        }

        /// <summary>
        /// Identifiant du Père
        /// </summary>        
        [DataMember(IsRequired = false, Name = "P_FatherId")]
        public Guid? FatherId
        {
            // The father is described by an optional identifier plus a number and a birth date,
            // for when he has no identifier.
            set;
            get;
        }

        /// <summary>
        /// Numéro secondaire du père
        /// </summary>
        [DataMember(IsRequired = false, Name = "P_FatherAdditionalNo")]
        public string FatherAdditionalNo
        {
            set;
            get;
        }

        /// <summary>
        /// Date de naissance du père
        /// </summary>
        [DataMember(IsRequired = false, Name = "P_FatherBirthDate")]
        public DateTime? FatherBirthDate
        {
            set;
            get;
        }

        /// <summary>
        /// Identifiant de la Mère
        /// </summary>        
        [DataMember(IsRequired = false, Name = "P_MotherId")]
        public Guid? MotherId
        {
            // The mother follows the same identifier, number and birth-date pattern as the father.
            set;
            get;
        }

        /// <summary>
        /// Numéro secondaire de la mère
        /// </summary>
        [DataMember(IsRequired = false, Name = "P_MotherAdditionalNo")]
        public string MotherAdditionalNo
        {
            set;
            get;
        }

        /// <summary>
        /// Date de naissance de la mère
        /// </summary>
        [DataMember(IsRequired = false, Name = "P_MotherBirthDate")]
        public DateTime? MotherBirthDate
        {
            set;
            get;
        }

        /// <summary>
        /// Identifiant de la Portée
        /// </summary>
        [DataMember(IsRequired = false, Name = "P_FarrowingId")]
        public Guid? FarrowingId
        {
            // Null when the piglet is not linked to a litter.
            set;
            get;
        }

        /// <summary>
        /// Valeur pour indiquer si la porcelet est mort
        /// </summary>
        [DataMember(IsRequired = false, Name = "P_IsDead")]
        public bool IsDead
        {
            // IsDead, IsCastrated and IsSold are plain bools, so an absent element reads as false.
            set;
            get;
        }

        /// <summary>
        /// Valeur pour indiquer si le porcelet est castré
        /// </summary>
        [DataMember(IsRequired = false, Name = "P_IsCastrated")]
        public bool IsCastrated
        {
            set;
            get;
        }

        /// <summary>
        /// Valeur pour indiquer si le porcelet est vendu
        /// </summary>
        [DataMember(IsRequired = false, Name = "P_IsSold")]
        public bool IsSold
        {
            // When true, the Delivery members below describe the sale; otherwise they are expected
            // to stay null.
            set;
            get;
        }

        /// <summary>
        /// Date de livraison (vente)
        /// </summary>
        [DataMember(IsRequired = false, Name = "P_DeliveryDate")]
        public DateTime? DeliveryDate
        {
            // Null unless a sale is recorded.
            set;
            get;
        }

        /// <summary>
        /// Le numéro de livraison (vente)
        /// </summary>
        [DataMember(IsRequired = false, Name = "P_DeliveryNumber")]
        public string DeliveryNumber
        {
            set;
            get;
        }

        /// <summary>
        /// Le numéro de site de l'éleveur destinataire (vente)
        /// </summary>
        [DataMember(IsRequired = false, Name = "P_DeliveryRecipientSiteNumber")]
        public string DeliveryRecipientSiteNumber
        {
            set;
            get;
        }
    }
}
