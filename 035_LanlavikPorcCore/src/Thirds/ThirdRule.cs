using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Resources;

namespace Lanlavik.Porc.Core.Thirds
{
  /// <summary>
  /// Classe regroupant des méthodes statiques pour le traitement des tiers
  /// </summary>
  public static class ThirdRule
  {
    /// <summary>
    /// Visualisé le nom du tiers a partir de son type et nom et prénom
    /// </summary>
    /// <param name="thirdType">Type du tier (Physique/morale)</param>
    /// <param name="thirdName">Nom du tiers</param>
    /// <param name="thirdFirstName">Prénom du tiers</param>
    /// <returns>string</returns>
    public static string GetDisplayedName(ThirdType thirdType, string thirdName, string thirdFirstName = null)
    {
      if (thirdType == ThirdType.NaturalPerson || thirdType == ThirdType.MorttalitySuspectedNaturalPerson)
      {
        // Only natural persons are formatted from the resource pattern; thirdName must not be null
        // here, and a null or empty first name becomes an empty string.
        return ApplicationResources.Instance.GetString("Core.Thirds.Lookup.LastNameAndFirstName", thirdName.Trim(), string.IsNullOrEmpty(thirdFirstName) ? string.Empty : thirdFirstName.Trim());
      }
      else
      {
        // Legal persons return the name untouched, without trimming.
        return thirdName;
      }
    }

    /// <summary>
    /// Récupérer le numéro visualisé du tier
    /// </summary>
    /// <param name="third">Tier</param>
    /// <returns>string</returns>
    public static string GetDisplayedNumber(Third third)
    {
      if (third == null)
      {
        throw new ArgumentNullException("third");
      }

      string result = string.Empty;
      // When the third is both a farmer and a subcontractor, the site number takes priority; with
      // neither function the result is empty.
      if (third.ThirdFunctions.Contains(ThirdFunction.Farmer))
      {
        result = third.SiteNumber;
      }
      else if (third.ThirdFunctions.Contains(ThirdFunction.AISubcontractor))
      {
        result = third.CenterAINumber;
      }

      return result;
    }

    /// <summary>
    /// Valider le Nø de Vétérinaire du fournisseur
    /// </summary>
    /// <returns>BusinessResult</returns>
    public static BusinessResult CheckVeterinaryNumber(string veterinaryNumber, CountryCode countryCode)
    {
      BusinessResult result = new BusinessResult();

      // An empty number is valid, and only the length is checked, never the content.
      if (!string.IsNullOrEmpty(veterinaryNumber))
      {
        // France has its own maximum length; every other country, Unknown included, uses the
        // export maximum.
        if (countryCode == CountryCode.France)
        {
          // Si le pays est la France
          if (veterinaryNumber.Length > Constants.FrenchVeterinaryNumberMaxLength)
          {
            result.AddError(BusinessErrorKindsCore.VeterinaryNumberInvalid, "Core.Thirds.Errors.VeterinaryNumberInvalid");
          }
        }
        else
        {
          // Si le pays est autre que France
          if (veterinaryNumber.Length > Constants.ExportVeterinaryNumberMaxLength)
          {
            result.AddError(BusinessErrorKindsCore.VeterinaryNumberInvalid, "Core.Thirds.Errors.VeterinaryNumberInvalid");
          }
        }
      }
      
      return result;
    }

    /// <summary>
    /// Contrôle unicité du N° de site (sans tenir compte des majuscules ou des miniscules)
    /// </summary>
    /// <param name="id">Id</param>
    /// <param name="siteNumber">Numéro de site</param>
    /// <param name="farmAIs">Lots</param>
    /// <returns>BusinessResult</returns>
    public static BusinessResult CheckFarmAIsSiteNumberUnicity(Guid id, string siteNumber, List<ThirdFarmAI> farmAIs)
    {
      BusinessResult result = new BusinessResult();

      // Récupérer le premier tiers ayant le même code
      ThirdFarmAI otherFarmAI = farmAIs.FirstOrDefault(item => !item.Id.IsEqual(id) && item.SiteNumber.AreEqual(siteNumber));
      if (otherFarmAI != null)
      {
        result.AddError(BusinessErrorKindsCore.SiteNumberFarmAIExistGrid, "Core.Thirds.Errors.SiteNumberFarmAIExistGrid", siteNumber);
      }

      return result;
    }
  
    /// <summary>
    /// Contrôle unicité du Nom de lot (sans tenir compte des majuscules ou des miniscules)
    /// </summary>
    /// <param name="id">Id</param>
    /// <param name="name">Nom de lot</param>
    /// <param name="farmAIs">Lots</param>
    /// <returns>BusinessResult</returns>
    public static BusinessResult CheckFarmAIsNameUnicity(Guid id, string name, List<ThirdFarmAI> farmAIs)
    {
      BusinessResult result = new BusinessResult();

      // Blank names are not checked, so several items may share a blank name.
      if (!string.IsNullOrWhiteSpace(name))
      {
        // Récupérer le premier tiers ayant le même code
        ThirdFarmAI otherFarmAI = farmAIs.FirstOrDefault(item => !item.Id.IsEqual(id) && item.Name.AreEqual(name));
        if (otherFarmAI != null)
        {
          result.AddError(BusinessErrorKindsCore.NameFarmAIExistGrid, "Core.Thirds.Errors.NameFarmAIExistGrid", name);
        }
      }

      return result;
    }

    /// <summary>
    /// Contrôle les champs d'un lot
    /// </summary>
    /// <param name="farmAI">Lot</param>
    /// <param name="countryCode">Code pays</param>
    /// <returns>BusinessResult</returns>
    public static BusinessResult CheckFarmAI(ThirdFarmAI farmAI, string countryCode)
    {
      BusinessResult result = new BusinessResult();

      // An empty site number stops the check, and CompanyRule format errors are attached only to a
      // non-empty number.
      if (string.IsNullOrWhiteSpace(farmAI.SiteNumber))
      {
        result.AddError(() => farmAI.SiteNumber, BusinessErrorKindsCore.SiteNumberFarmAIEmpty, "Core.Thirds.Errors.SiteNumberFarmAIEmpty");
      }

      if (result.IsSuccess)
      {
        // An unrecognised country string becomes CountryCode.Unknown before the site number is
        // checked.
        result.Merge(POBusinessResultHelper.MergeViolationsOnProperty(() => farmAI.SiteNumber, CompanyRule.CheckSiteNumber(farmAI.SiteNumber, POCountryHelper.GetCountryCode(countryCode))));
      }

      return result;
    }
  }
}
