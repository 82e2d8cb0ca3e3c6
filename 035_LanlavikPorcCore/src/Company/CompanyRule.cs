namespace Lanlavik.Porc.Core.Company
{
  using Lanlavik.Data;
  using Lanlavik.Porc.Core.Common;
  using Lanlavik.Resources;

  /// <summary>
  /// Représente les règles liées à l'exploitation
  /// </summary>
  public static class CompanyRule
  {
    /// <summary>
    /// Vérifie la validité du numéro de site en fonction du pays
    /// </summary>
    /// <param name="number">Numéro à vérifier</param>
    /// <param name="country">Le pays à considérer pour la vérification</param>
    /// <returns>Les erreurs ou rien sinon</returns>
    public static BusinessResult CheckSiteNumber(string number, CountryCode country)
    {
      BusinessResult result = new BusinessResult();

      // An empty number yields only the mandatory error; the format checks below are not run.
      if (string.IsNullOrEmpty(number))
      {
        result.AddError(BusinessErrorKindsCore.SiteMandatoryValue, "Core.Common.Errors.MandatoryValue");
      }
      else if (country == CountryCode.FR)
      {
        if (result.IsSuccess)
        {
          // A French number must be exactly this length, country prefix included; the later checks
          // read fixed positions and rely on it.
          if (number.Length != Constants.FrenchSiteNumberMaxLength)
          {
            result.AddError(BusinessErrorKindsCore.WrongLength, "Core.Company.Errors.SiteNumberFrenchInvalidLength");
          }
        }

        // France
        if (result.IsSuccess)
        {
          // The prefix is checked case-insensitively, and the checks that follow still run after a
          // prefix error, so several errors can be reported together.
          if (!number.StartsWith("FR", System.StringComparison.CurrentCultureIgnoreCase))
          {
            result.AddError(BusinessErrorKindsCore.InvalidFormat, "Core.Company.Errors.SiteNumberFrenchInvalidCountry");
          }

          // Les 2 premiers caracteres doivent etre le numéro du département
          string dptNumber = number.Substring(2, 2);
          int outNumber;
          if (int.TryParse(dptNumber, out outNumber))
          {
            // Accepted departments are 1 to 95, 97 and 98: "35" and "97" pass, "00", "96" and "99"
            // fail.
            if ((outNumber < 1 || outNumber > 95) && outNumber != 97 && outNumber != 98)
            {
              result.AddError(BusinessErrorKindsCore.InvalidFormat, "Core.Company.Errors.SiteNumberFrenchInvalidRegion");
            }
          }
          else if (dptNumber != "2A" && dptNumber != "2B")
          {
            result.AddError(BusinessErrorKindsCore.InvalidFormat, "Core.Company.Errors.SiteNumberFrenchInvalidRegion");
          }

          // Les 3 caractères suivants doivent faire partie des caractères autorisés
          for (int i = 4; i < 7; i++)
          {
            char c = number[i];
            if (Constants.FrenchSiteNumberAuthorizedFilterChar.IndexOf(c) == -1)
            {
              result.AddError(BusinessErrorKindsCore.InvalidFormat, "Core.Company.Errors.SiteNumberFrenchInvalidChar");
              break;
            }
          }
        }
      }
      else
      {
        // Numbers from other countries have no fixed layout; only a maximum length and an allowed
        // character set apply.
        if (result.IsSuccess)
        {
          if (number.Length > Constants.ExportSiteNumberMaxLength)
          {
            // "20" is passed as the message argument.
            result.AddError(BusinessErrorKindsCore.WrongLength, "Core.Company.Errors.SiteNumberExportInvalidLength", "20");
          }
        }

        if (result.IsSuccess)
        {
          // The first forbidden character stops the scan, so at most one character error is
          // reported.
          for (int i = 0; i < number.Length; i++)
          {
            char c = number[i];

            if (Constants.ExportSiteNumberAuthorizedFilterChar.IndexOf(c) == -1)
            {
              result.AddError(BusinessErrorKindsCore.InvalidFormat, "Core.Company.Errors.SiteNumberExportInvalidChar");
              break;
            }
          }
        }
      }

      return result;
    }

    /// <summary>
    /// Vérifie la validité du numéro de site de France
    /// </summary>
    /// <param name="number">Numéro à vérifier</param>
    /// <returns>Les erreurs ou rien sinon</returns>
    public static BusinessResult CheckSiteNumberFR(string number)
    {
      // Unlike CheckSiteNumber, a null number throws here instead of giving a validation error.
      if (number == null)
      {
        throw new System.ArgumentNullException("number");
      }

      BusinessResult result = new BusinessResult();

      if (result.IsSuccess)
      {
        // The number is expected without its "FR" prefix, so it must be two characters shorter
        // than the full French number.
        if (("FR" + number).Length != Constants.FrenchSiteNumberMaxLength)
        {
          result.AddError(BusinessErrorKindsCore.WrongLength, "Core.Company.Errors.SiteNumberFrenchInvalidLength2");
        }
      }

      // France
      if (result.IsSuccess)
      {
        // Les 2 premiers caracteres doivent etre le dpt
        string dptNumber = number.Substring(0, 2);
        int outNumber;
        if (int.TryParse(dptNumber, out outNumber))
        {
          if ((outNumber < 1 || outNumber > 95) && outNumber != 97 && outNumber != 98)
          {
            result.AddError(BusinessErrorKindsCore.InvalidFormat, "Core.Company.Errors.SiteNumberFrenchInvalidRegion2");
          }
        }
        else if (dptNumber != "2A" && dptNumber != "2B")
        {
          result.AddError(BusinessErrorKindsCore.InvalidFormat, "Core.Company.Errors.SiteNumberFrenchInvalidRegion2");
        }
      }

      return result;
    }

    /// <summary>
    /// Renvoie le libellé du no du site spécifique au pays de l'exploitation, définis par les spécifications
    /// de l'Lanlavik.Porc.Core's   domaine. Le libellé reste par défaut "N° site" si le pays n'est pas explicitement défini.
    /// </summary>
    /// <param name="countryCode">Le code du pays</param>
    /// <returns>Le libellé (en local) du numéro du site</returns>
    public static string InitSiteNumberLabel(CountryCode countryCode)
    {
      string label;

      // Only France has its own site label; every other country gets the generic one.
      if (countryCode == Resources.CountryCode.FR)
      {
        label = ApplicationResources.Instance.GetString("Core.Common.Messages.SiteNumberFR");
      }
      else
      {
        label = ApplicationResources.Instance.GetString("Core.Common.Messages.SiteNumber");
      }

      return label;
    }

    /// <summary>
    /// Renvoie le libellé du no de l'exploitation spécifique au pays de l'exploitation, définis par les spécifications
    /// de l'Lanlavik.Porc.Core's   domaine. Le libellé reste par défaut "Code élevage" si le pays n'est pas explicitement défini.
    /// </summary>
    /// <param name="countryCode">Le code du pays</param>
    /// <returns>Le libellé (en local) du no de l'exploitation</returns>
    public static string InitCompanyNumberLabel(CountryCode countryCode)
    {
      string label;

      // Countries without a case of their own get the generic company number label.
      switch (countryCode)
      {
        case Resources.CountryCode.FR:
          label = ApplicationResources.Instance.GetString("Core.Common.Messages.CompanyNumberFR");
          break;

        case Resources.CountryCode.ES:
          label = ApplicationResources.Instance.GetString("Core.Common.Messages.CompanyNumberES");
          break;

        case Resources.CountryCode.IT:
          label = ApplicationResources.Instance.GetString("Core.Common.Messages.CompanyNumberIT");
          break;

        case Resources.CountryCode.PT:
          label = ApplicationResources.Instance.GetString("Core.Common.Messages.CompanyNumberPT");
          break;

        case Resources.CountryCode.DE:
          label = ApplicationResources.Instance.GetString("Core.Common.Messages.CompanyNumberDE");
          break;

        default:
          label = ApplicationResources.Instance.GetString("Core.Common.Messages.CompanyNumber");
          break;
      }

      return label;
    }

    /// <summary>
    /// Renvoie le libellé du no de l'exploitation spécifique au pays de l'exploitation, définis par les spécifications
    /// de l'Lanlavik.Porc.Core's   domaine. Le libellé reste par défaut "Code élevage" si le pays n'est pas explicitement défini.
    /// </summary>
    /// <param name="countryCode">Le code du pays</param>
    /// <returns>Le libellé (en local) du no de l'exploitation</returns>
    public static string InitLivestockNumberLabel(CountryCode countryCode)
    {
      string label;

      // Germany has no livestock label of its own and falls to the default, unlike the company
      // number label.
      switch (countryCode)
      {
        case Resources.CountryCode.FR:
          label = ApplicationResources.Instance.GetString("Core.Common.Messages.LivestockNumberFR");
          break;

        case Resources.CountryCode.ES:
          label = ApplicationResources.Instance.GetString("Core.Common.Messages.LivestockNumberES");
          break;

        case Resources.CountryCode.IT:
          label = ApplicationResources.Instance.GetString("Core.Common.Messages.LivestockNumberIT");
          break;

        case Resources.CountryCode.PT:
          label = ApplicationResources.Instance.GetString("Core.Common.Messages.LivestockNumberPT");
          break;

        default:
          label = ApplicationResources.Instance.GetString("Core.Common.Messages.LivestockNumber");
          break;
      }

      return label;
    }

    /// <summary>
    /// Donne la longueur maximum du numero du site selon le pays
    /// </summary>
    /// <param name="countryCode">Le code du pays</param>
    /// <returns>La longueur maximum du numéro de site du pays</returns>
    public static int GetCompanyNumberMaxLength(CountryCode countryCode)
    {
      int coutryCode = 0;

      // France 14, Spain and Portugal 9, Germany 13, Italy 16, and 20 for any other country.
      switch (countryCode)
      {
        case Resources.CountryCode.FR:
          coutryCode = 14;
          break;

        case Resources.CountryCode.ES:
          coutryCode = 9;
          break;

        case Resources.CountryCode.PT:
          coutryCode = 9;
          break;

        case Resources.CountryCode.DE:
          coutryCode = 13;
          break;

        case Resources.CountryCode.IT:
          coutryCode = 16;
          break;

        default:
          coutryCode = 20;
          break;
      }

      return coutryCode;
    }

    /// <summary>
    /// Donne le filtre utilisé pour le numéro du site selon le pays
    /// </summary>
    /// <param name="countryCode">Le code du pays</param>
    /// <returns>Le filtre d'autorisation pour le numero du site</returns>
    public static string GetCompanyNumberFilterChar(CountryCode countryCode)
    {
      string value = string.Empty;

      // Only Portugal has its own character set; every other country uses the default one.
      switch (countryCode)
      {
        case Resources.CountryCode.PT:
          value = Constants.PortugalCompanyNumberAuthorizedFilterChar;
          break;

        default:
          value = Constants.DefaultCompanyNumberAuthorizedFilterChar;
          break;
      }

      return value;
    }
  }
}
