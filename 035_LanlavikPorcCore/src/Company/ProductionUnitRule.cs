namespace Lanlavik.Porc.Core.Company
{
  using System;
  using Lanlavik.Porc.Core.Thirds;

  /// <summary>
  /// Représente une unité de production
  /// </summary>
  public static class ProductionUnitRule
  {
    /// <summary>
    /// Test si l'unité de production peut recevoir les informations du site
    /// </summary>
    /// <param name="productionUnit">L'unité de production</param>
    /// <returns>VRAI si les informatiosn du site peuvent être copiées dans l'unité de production, FAUX sinon.</returns>
    /// <exception cref="System.ArgumentNullException">levée si l'unité de production spécifiée est null</exception>
    public static bool CanCopySiteData(ProductionUnit productionUnit)
    {
      if (productionUnit == null)
      {
        throw new ArgumentNullException("productionUnit");
      }

      // True while any of these fields is filled, including a non-empty address.
      bool result = !string.IsNullOrEmpty(productionUnit.Name)
                    || productionUnit.Activities.Count != 0
                    || productionUnit.Specialization.HasValue
                    || !string.IsNullOrEmpty(productionUnit.Tel)
                    || !string.IsNullOrEmpty(productionUnit.Mobile)
                    || !string.IsNullOrEmpty(productionUnit.Fax)
                    || !string.IsNullOrEmpty(productionUnit.EMail)
                    || !PostalAddressRule.IsEmptyPostalAddress(productionUnit.Address);

      // Copying is allowed only when the unit has none of these fields filled, so site data never
      // overwrites values already entered on the unit.
      return result == false;
    }

    /// <summary>
    /// Copie les informations du site dans l'unité de production
    /// </summary>
    /// <param name="productionUnit">L'unité de production</param>
    /// <param name="site">Le site dont on copie les infos</param>
    /// <returns>L'unité de production mise à jour.</returns>
    /// <exception cref="System.ArgumentNullException">levée si l'unité de production spécifiée est null, ou les informations du site sont nulles</exception>
    public static ProductionUnit CopySiteData(ProductionUnit productionUnit, Site site)
    {
      if (productionUnit == null)
      {
        throw new ArgumentNullException("productionUnit");
      }

      if (site == null)
      {
        throw new ArgumentNullException("site");
      }

      productionUnit.Name = site.Name;
      productionUnit.Tel = site.Tel;
      productionUnit.Fax = site.Fax;
      productionUnit.Mobile = site.Mobile;
      productionUnit.EMail = site.EMail;
      // The activity list is emptied before filling, so the unit ends with exactly the site's
      // activities.
      productionUnit.Activities.Clear();
      foreach (ProductionUnitActivity activity in site.Activities)
      {
        productionUnit.Activities.Add(activity);
      }

      productionUnit.Specialization = site.Specialization;
      // Address fields are copied one by one into the unit's own address and post office objects,
      // so those objects are kept; both must be non-null on unit and site.
      productionUnit.Address.CountryCodeISO = site.Address.CountryCodeISO;
      productionUnit.Address.Address = site.Address.Address;
      productionUnit.Address.AddressComplement = site.Address.AddressComplement;
      productionUnit.Address.CityName = site.Address.CityName;
      productionUnit.Address.CityId = site.Address.CityId;
      productionUnit.Address.PostalCode = site.Address.PostalCode;
      productionUnit.Address.PostalCodeCityId = site.Address.PostalCodeCityId;
      productionUnit.Address.RegionLevel2Name = site.Address.RegionLevel2Name;
      productionUnit.Address.RegionLevel2Code = site.Address.RegionLevel2Code;
      productionUnit.Address.PostOffice.PostOfficeCedex = site.Address.PostOffice.PostOfficeCedex;
      productionUnit.Address.PostOffice.PostOfficeCity = site.Address.PostOffice.PostOfficeCity;
      productionUnit.Address.PostOffice.PostOfficeCityCode = site.Address.PostOffice.PostOfficeCityCode;
      productionUnit.Address.PostOffice.PostOfficeCityId = site.Address.PostOffice.PostOfficeCityId;
      productionUnit.Address.PostOffice.PostOfficeNumber = site.Address.PostOffice.PostOfficeNumber;
      productionUnit.Address.PostOffice.PostOfficePostalCode = site.Address.PostOffice.PostOfficePostalCode;
      productionUnit.Address.PostOffice.PostOfficePostalCodeCityId = site.Address.PostOffice.PostOfficePostalCodeCityId;

      // The same instance that was passed in is returned, modified in place.
      return productionUnit;
    }
  }
}
