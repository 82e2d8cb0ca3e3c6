using System;
using System.Runtime.Serialization;
using Lanlavik.Progiciel.Data;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Thirds
{
    /// <summary>
    /// Class Entity PostalAddress
    /// </summary>
    [DataContract(Name = "PA")]
    public class PostalAddress
    {

        #region Properties

        /// <summary>
        /// Property Id (System.Guid)
        /// </summary>
        [DataMember(Name = "A")]
        [Key]
        public Guid Id { get; set; }

        /// <summary>
        /// Property CountryCodeISO (System.String)
        /// </summary>
        [DataMember(Name = "B")]
        public String CountryCodeISO { get; set; }

        /// <summary>
        /// Property Address (System.String)
        /// </summary>
        [DataMember(Name = "C")]
        public String Address { get; set; }

        /// <summary>
        /// Property AddressComplement (System.String)
        /// </summary>
        [DataMember(Name = "D")]
        public String AddressComplement { get; set; }

        /// <summary>
        /// Property CityName (System.String)
        /// </summary>
        [DataMember(Name = "E")]
        public String CityName { get; set; }

        /// <summary>
        /// Property CityId (System.String)
        /// </summary>
        [DataMember(Name = "F")]
        public String CityId { get; set; }

        /// <summary>
        /// Property PostalCode (System.String)
        /// </summary>
        [DataMember(Name = "G")]
        public String PostalCode { get; set; }

        /// <summary>
        /// Property PostalCodeCityId (System.String)
        /// </summary>
        [DataMember(Name = "H")]
        public String PostalCodeCityId { get; set; }

        /// <summary>
        /// Property RegionLevel2Name (System.String)
        /// </summary>
        [DataMember(Name = "I")]
        public String RegionLevel2Name { get; set; }

        /// <summary>
        /// Property RegionLevel2Code (System.String)
        /// </summary>
        [DataMember(Name = "J")]
        public String RegionLevel2Code { get; set; }

        /// <summary>
        /// Property PostOffice (Lanlavik.Progiciel.Data.PostalAddress.PostOffice)
        /// </summary>
        [DataMember(Name = "K")]
        public Lanlavik.Progiciel.Data.PostalAddress.PostOffice PostOffice { get; set; }

        #endregion

        #region Constructeur

        /// <summary>
        /// Constructeur de l'entity PostalAddress
        /// </summary>
        public PostalAddress()
        {
            // Strings start empty rather than null so callers can read or concatenate them without
            // null checks. CityId, PostalCodeCityId and RegionLevel2Code are not set here and stay
            // null until assigned.
            this.CountryCodeISO = string.Empty;
            this.Address = string.Empty;
            this.AddressComplement = string.Empty;
            this.PostalCode = string.Empty;
            this.CityName = string.Empty;

            // RegionLevel2Name starts empty, but its paired RegionLevel2Code is not set and stays
            // null.
            this.RegionLevel2Name = string.Empty;

            // The PostOffice object is created here so that the four fields below can be set
            // without a null reference.
            this.PostOffice = new Lanlavik.Progiciel.Data.PostalAddress.PostOffice();
            // These defaults apply only when the object is built with new. DataContractSerializer
            // does not run constructors, so members missing from a payload stay null after
            // deserialization.
            this.PostOffice.PostOfficeCity = string.Empty;
            this.PostOffice.PostOfficePostalCode = string.Empty;
            this.PostOffice.PostOfficeCedex = string.Empty;
            this.PostOffice.PostOfficeNumber = string.Empty;
        }

        #endregion

    }
}
