/*
 * Holds default values for a new breeding entry. Every member except IsRegisterNoInAdditionalNo is
 * nullable or a string, so a default that was never set stays null.
 */
using System;
using System.Runtime.Serialization;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Entries
{
    /// <summary>
    /// Valeurs par defaut de l'entrée
    /// </summary>
    [DataContract]
    public class DefaultValueBreedingEntry
    {
        /// <summary>
        /// Nullable, so leaving it null presets no sex.
        /// </summary>
        [DataMember]
        public Sex? Sex { get; set; }
        [DataMember]
        public Guid? BreedId { get; set; }
        [DataMember]
        public DateTime? BirthDate { get; set; }
        /// <summary>
        /// EntryDate, DeliveryDate, OriginThirdId, Weight, VoucherNumber, InvoiceNumber and
        /// LocalizationId have the same names and types as properties of BreedingEntry, so they can
        /// be copied across without conversion.
        /// </summary>
        [DataMember]
        public DateTime? EntryDate { get; set; }
        [DataMember]
        public DateTime? DeliveryDate { get; set; }
        [DataMember]
        public Guid? BirthThirdId { get; set; }
        [DataMember]
        public Guid? OriginThirdId { get; set; }
        [DataMember]
        public decimal? Weight { get; set; }
        [DataMember]
        public string VoucherNumber { get; set; }
        [DataMember]
        public string InvoiceNumber { get; set; }
        /// <summary>
        /// The additional number is kept as three separate string parts here: a country code and
        /// two fields.
        /// </summary>
        [DataMember]
        public string AdditionalNoCountryCode { get; set; }
        [DataMember]
        public string AdditionalNoFirstField { get; set; }
        [DataMember]
        public string AdditionalNoSecondField { get; set; }
        /// <summary>
        /// A bool cannot be null, so an unset default reads as false.
        /// </summary>
        [DataMember]
        public bool IsRegisterNoInAdditionalNo { get; set; }
        [DataMember]
        public Guid? LocalizationId { get; set; }
    }
}
