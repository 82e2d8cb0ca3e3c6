using System;
using Lanlavik.Progiciel.Data.PostalAddress;

namespace Lanlavik.Porc.Core.Thirds
{
  /// <summary>
  /// Classe regroupant des méthodes statiques pour le traitement des PostalAddress
  /// </summary>
  public static class PostalAddressRule
  {
    /// <summary>
    /// Indique si l'adresse postale est vide
    /// </summary>
    /// <param name="postalAddress">PostalAddress</param>
    /// <returns>Boolean</returns>
    public static bool IsEmptyPostalAddress(PostalAddress postalAddress)
    {
      // A null address is rejected rather than treated as empty.
      if (postalAddress == null)
      {
        throw new ArgumentNullException("postalAddress");
      }

      // CountryCodeISO is not checked, so an address holding only a country still counts as empty.
      return (string.IsNullOrEmpty(postalAddress.Address)
              && string.IsNullOrEmpty(postalAddress.AddressComplement)
              && string.IsNullOrEmpty(postalAddress.CityId)
              && string.IsNullOrEmpty(postalAddress.CityName)
              && string.IsNullOrEmpty(postalAddress.PostalCode)
              && string.IsNullOrEmpty(postalAddress.PostalCodeCityId)
              && string.IsNullOrEmpty(postalAddress.RegionLevel2Code)
              && string.IsNullOrEmpty(postalAddress.RegionLevel2Name)
              && IsEmptyPostOffice(postalAddress.PostOffice));
    }

    /// <summary>
    /// Indique si l'adresse postale est vide
    /// </summary>
    /// <param name="postOffice">PostOffice</param>
    /// <returns>Boolean</returns>
    public static bool IsEmptyPostOffice(PostOffice postOffice)
    {
      // IsEmptyPostalAddress reaches this check, so an address whose PostOffice is null throws
      // instead of returning a value.
      if (postOffice == null)
      {
        throw new ArgumentNullException("postOffice");
      }

      // PostOfficeCityCode is not checked here, although AreEqual compares it.
      return (string.IsNullOrEmpty(postOffice.PostOfficeCityId)
              && string.IsNullOrEmpty(postOffice.PostOfficeCity)
              && string.IsNullOrEmpty(postOffice.PostOfficePostalCodeCityId)
              && string.IsNullOrEmpty(postOffice.PostOfficePostalCode)
              && string.IsNullOrEmpty(postOffice.PostOfficeCedex)
              && string.IsNullOrEmpty(postOffice.PostOfficeNumber));
    }

    /// <summary>
    /// Indique si deux adresses postales sont égales
    /// </summary>
    /// <param name="address1">Adresse 1</param>
    /// <param name="address2">Adresse 2</param>
    /// <returns>Résultat : Vrai ou faux</returns>
    public static bool AreEqual(PostalAddress address1, PostalAddress address2)
    {
      // Si les deux objets sont null, ils sont égaux
      bool result = address1 == null && address2 == null;

      // Exactly one null address makes the result false; string fields use ordinal, case-sensitive
      // equality, and null differs from empty.
      if (result == false)
      {
        // Si les objets ne sont pas null tout les deux
        result = address1 != null && address2 != null
          && address1.Address == address2.Address
          && address1.AddressComplement == address2.AddressComplement
          && address1.CityId == address2.CityId
          && address1.CityName == address2.CityName
          && address1.CountryCodeISO == address2.CountryCodeISO
          && address1.PostalCode == address2.PostalCode
          && address1.PostalCodeCityId == address2.PostalCodeCityId
          && address1.RegionLevel2Code == address2.RegionLevel2Code
          && address1.RegionLevel2Name == address2.RegionLevel2Name
          && ((address1.PostOffice == null && address2.PostOffice == null)
            || (address1.PostOffice != null && address2.PostOffice != null
              && address1.PostOffice.PostOfficeCedex == address2.PostOffice.PostOfficeCedex
              && address1.PostOffice.PostOfficeCity == address2.PostOffice.PostOfficeCity
              && address1.PostOffice.PostOfficeCityCode == address2.PostOffice.PostOfficeCityCode
              && address1.PostOffice.PostOfficeCityId == address2.PostOffice.PostOfficeCityId
              && address1.PostOffice.PostOfficeNumber == address2.PostOffice.PostOfficeNumber
              && address1.PostOffice.PostOfficePostalCode == address2.PostOffice.PostOfficePostalCode
              && address1.PostOffice.PostOfficePostalCodeCityId == address2.PostOffice.PostOfficePostalCodeCityId));
      }

      return result;
    }
  }
}
