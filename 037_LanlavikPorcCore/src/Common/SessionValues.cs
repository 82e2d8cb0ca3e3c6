using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Progiciel.Data.Licence;
using Lanlavik.Progiciel.ServiceModel;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Common
{
  /// <summary>
  /// Defines SessionValues.
  /// </summary>
  public static class SessionValues
  {
    /// <summary>
    /// Intitulé du numéro de site.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Le getter effectue un calcul.")]
    public static string SiteNumberLabel
    {
      get
      {
        // Each read converts the licence country to a code and rebuilds the label, so a change of
        // installed licence shows at once.
        return CompanyRule.InitSiteNumberLabel(POCountryHelper.GetCountryCode(ClientContext.Current.InstalledLicence.Country));
      }
    }

    /// <summary>
    /// Intitulé du numéro d'élevage
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Le getter effectue un calcul.")]
    public static string CompanyNumberLabel
    {
      get
      {
        // Same pattern as the site label: computed from the licence country on every access, never
        // cached.
        return CompanyRule.InitCompanyNumberLabel(POCountryHelper.GetCountryCode(ClientContext.Current.InstalledLicence.Country));
      }
    }

    /// <summary>
    /// Intitulé du numéro de service si le client est multi-site sinon label de numéro d'élevage.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Le getter effectue un calcul.")]
    public static string LivestockNumberLabel
    {
      get
      {
        // The rule chooses the livestock label from the country code alone.
        return CompanyRule.InitLivestockNumberLabel(POCountryHelper.GetCountryCode(ClientContext.Current.InstalledLicence.Country));
      }
    }

    /// <summary>
    /// Determines if the context is a domainContext.
    /// </summary>
    public static bool IsDomainContext
    {
      get
      {
        // Only the Domain client kind counts as a domain context; every other kind reads as false.
        return ClientContext.Current.InstalledLicence.ClientKind == ClientKind.Domain;
      }
    }

    /// <summary>
    /// Determines if the license is a Genetic1 license.
    /// </summary>
    public static bool IsGenetic1License
    {
      get
      {
        // Each licence flag below checks for one licence module on the installed licence at the
        // moment of reading.
        return LicenseHelper.HasLicenseModule(ClientContext.Current.InstalledLicence, Lanlavik.Porc.Common.Administration.LicenseModule.Genetic1);
      }
    }

    /// <summary>
    /// Determines if the license is a multi-farm license.
    /// </summary>
    public static bool IsMultiFarmLicense
    {
      get
      {
        return LicenseHelper.HasLicenseModule(ClientContext.Current.InstalledLicence, Lanlavik.Porc.Common.Administration.LicenseModule.MultiExploitation);
      }
    }

    /// <summary>
    /// Determines if the license is a breeding license.
    /// </summary>
    public static bool IsBreedingLicense
    {        
      get
      {
        return LicenseHelper.HasLicenseModule(ClientContext.Current.InstalledLicence, Lanlavik.Porc.Common.Administration.LicenseModule.Breeding);
      }
    }

    /// <summary>
    /// Determines if the license is a MultiUsers license.
    /// </summary>
    public static bool IsMultiUsersLicense
    {
      get
      {
        return LicenseHelper.HasLicenseModule(ClientContext.Current.InstalledLicence, Lanlavik.Porc.Common.Administration.LicenseModule.MultiUsers);
      }
    }

    /// <summary>
    /// Indique si les clients disposent ou non de l'import/export du cahier des charges.
    /// </summary>
    public static bool IsExportLicense
    {
      get
      {
        // Any country other than FR, in any letter case, gets import and export. A null Country
        // would throw here rather than return false.
        return !ClientContext.Current.InstalledLicence.Country.Equals("FR", System.StringComparison.InvariantCultureIgnoreCase);
      }
    }
  }
}
