using System.Windows.Controls;
using Lanlavik.Porc.Core.Breeding;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Resources;
using Lanlavik.Porc.Common;
using Lanlavik.Porc.Core.Company;
using Lanlavik.Porc.Core.Thirds;

namespace Lanlavik.Porc.Core.Common
{
  /// <summary>
  /// Helper pour ajouter des valeurs aux ValuePropertyDescriptor de PORC.
  /// </summary>
  public static class POValuePropertyDescriptorHelper
  {
    /// <summary>
    /// Configure le ValuePropertyDescriptor en fonction du type indiqué.
    /// </summary>
    /// <typeparam name="TEntity">Type de l'entité.</typeparam>
    /// <typeparam name="TEntityView">Type de la vue de l'entité.</typeparam>
    /// <typeparam name="TPropertyValue">Type de la valeur de la propriété.</typeparam>
    /// <param name="descriptor">ValuePropertyDescriptor à configurer.</param>
    /// <param name="propertyType">Type de la propriété.</param>
    public static void SetInputProperty<TEntity, TEntityView, TPropertyValue>(
      this ValuePropertyDescriptor<TEntity, TEntityView, TPropertyValue> descriptor,
      POPropertyType propertyType)
      where TEntity : class
      where TEntityView : ViewBase<TEntity>
    {
      // The country comes from the installed licence, so every field set up through this overload
      // follows the licensed country rather than the entity's own country.
      SetInputProperty(descriptor, propertyType, ClientContext.Current.InstalledLicence.Country);
    }

    /// <summary>
    /// Configure le ValuePropertyDescriptor en fonction du type indiqué.
    /// </summary>
    /// <typeparam name="TEntity">Type de l'entité.</typeparam>
    /// <typeparam name="TEntityView">Type de la vue de l'entité.</typeparam>
    /// <typeparam name="TPropertyValue">Type de la valeur de la propriété.</typeparam>
    /// <param name="descriptor">ValuePropertyDescriptor à configurer.</param>
    /// <param name="propertyType">Type de la propriété.</param>
    /// <param name="country">Code du pays.</param>
    public static void SetInputProperty<TEntity, TEntityView, TPropertyValue>(
      this ValuePropertyDescriptor<TEntity, TEntityView, TPropertyValue> descriptor,
      POPropertyType propertyType,
      string country)
      where TEntity : class
      where TEntityView : ViewBase<TEntity>
    {
      // Only the descriptor is checked; the country string goes unchecked to
      // POCountryHelper.GetCountryCode.
      if (descriptor == null)
      {
        throw new System.ArgumentNullException("descriptor");
      }

      // A property type with no case here leaves the descriptor untouched, so it keeps whatever
      // settings it already had.
      switch (propertyType)
      {
        case POPropertyType.Code:
          // The country string is turned into a CountryCode once per country-dependent case; each
          // Set method then picks its limits from that code.
          SetCodeProperty(descriptor, POCountryHelper.GetCountryCode(country));
          break;
        case POPropertyType.Name:
          descriptor.MaxLength = Constants.NameMaxLength;
          break;
        case POPropertyType.PositiveTwoDigitsIntegerValue:
          // The pattern gives the digit count: "#0" shows at least one digit and reserves room for
          // two, so 7 shows as "7" and 42 as "42".
          descriptor.FormatText = "#0";
          descriptor.InputFormatText = "#0";
          // FixedInteger and FixedDecimal together keep input to the integer width of the pattern
          // with no decimal part.
          descriptor.FixedInteger = true;
          descriptor.FixedDecimal = true;
          // Listing "-" under NotAllow blocks the minus key, and MinValue = 0 also rejects a
          // negative value that reaches the field another way.
          descriptor.FilterChar = "-";
          descriptor.FilterCharMode = FilterCharMode.NotAllow;
          descriptor.MinValue = 0;
          break;
        case POPropertyType.PositiveThreeDigitsIntegerValue:
          descriptor.FormatText = "##0";
          descriptor.InputFormatText = "##0";
          descriptor.FixedInteger = true;
          descriptor.FixedDecimal = true;
          descriptor.FilterChar = "-";
          descriptor.FilterCharMode = FilterCharMode.NotAllow;
          descriptor.MinValue = 0;
          break;
        case POPropertyType.PositiveFourDigitsIntegerValue:
          descriptor.FormatText = "###0";
          descriptor.InputFormatText = "###0";
          descriptor.FixedInteger = true;
          descriptor.FixedDecimal = true;
          descriptor.FilterChar = "-";
          descriptor.FilterCharMode = FilterCharMode.NotAllow;
          descriptor.MinValue = 0;
          break;
        case POPropertyType.PositiveFiveDigitsIntegerValue:
          descriptor.FormatText = "####0";
          descriptor.InputFormatText = "####0";
          descriptor.FixedInteger = true;
          descriptor.FixedDecimal = true;
          descriptor.FilterChar = "-";
          descriptor.FilterCharMode = FilterCharMode.NotAllow;
          descriptor.MinValue = 0;
          break;
        case POPropertyType.PositiveDecimalTwoDecimalValue:
          // Unlike the integer cases, FixedInteger stays unset, so the integer part is not capped
          // at the two places in the pattern; only the two decimals are fixed.
          descriptor.FormatText = "#0.00";
          descriptor.InputFormatText = "#0.00";
          descriptor.FixedDecimal = true;
          descriptor.FilterChar = "-";
          descriptor.FilterCharMode = FilterCharMode.NotAllow;
          descriptor.MinValue = 0;
          break;
        case POPropertyType.CompanyNumber:
          SetCompanyNumberProperty(descriptor, POCountryHelper.GetCountryCode(country));
          break;
        case POPropertyType.Comment:
          descriptor.MaxLength = 200;
          break;
        case POPropertyType.Phone:
          SetPhoneProperty(descriptor);
          break;
        case POPropertyType.Email:
          descriptor.MaxLength = 90;
          descriptor.FilterChar = " ";
          descriptor.FilterCharMode = FilterCharMode.NotAllow;
          break;
        case POPropertyType.WebSite:
          descriptor.MaxLength = 150; 
          break;
        case POPropertyType.SiteNumber:
          SetSiteNumberProperty(descriptor, POCountryHelper.GetCountryCode(country));
          break;
        case POPropertyType.LivestockNumber:
          SetLivestockNumberProperty(descriptor, POCountryHelper.GetCountryCode(country));
          break;
        case POPropertyType.RegisterNo:
          // The format is read from BreederRule so the register number on screen matches what the
          // breeder rules check.
          descriptor.FormatText = BreederRule.FormatTextRegisterNo();
          descriptor.InputFormatText = BreederRule.FormatTextRegisterNo();
          descriptor.FilterChar = Constants.RegisterNoAuthorizedFilterChar;
          descriptor.FilterCharMode = FilterCharMode.Allow;
          // Upper casing goes with the Allow filter; if the casing were dropped, lower-case
          // letters could fall outside the authorised character set.
          descriptor.CharacterCasing = CharacterCasing.Upper;
          descriptor.MaxLength = Constants.RegisterNoMaxLength;
          break;
        case POPropertyType.EarTagNo:
          descriptor.MaxLength = Constants.EarTagNoMaxLength;
          descriptor.FilterChar = Constants.EarTagNoAuthorizedFilterChar;
          descriptor.FilterCharMode = FilterCharMode.Allow;
          break;
        case POPropertyType.OriginNo:
          descriptor.CharacterCasing = CharacterCasing.Upper;
          descriptor.MaxLength = Constants.OriginNoMaxLength;
          break;
        case POPropertyType.AdditionalNo:
          descriptor.FilterCharMode = FilterCharMode.Allow;
          descriptor.CharacterCasing = CharacterCasing.Upper;
          descriptor.FilterChar = Constants.AdditionalNoAuthorizedFilterChar;
          descriptor.MaxLength = 20;
          break;
        case POPropertyType.TattooingNo:
          SetTattooingNoProperty(descriptor, POCountryHelper.GetCountryCode(country));
          break;
        case POPropertyType.SpecificNo:
          descriptor.FilterCharMode = FilterCharMode.Allow;
          descriptor.CharacterCasing = CharacterCasing.Upper;
          descriptor.FilterChar = Constants.SpecificNoAuthorizedFilterChar;
          descriptor.MaxLength = Constants.SpecificNoMaxLength;
          break;
        case POPropertyType.DeliveryNo:
          descriptor.FilterCharMode = FilterCharMode.Allow;
          descriptor.CharacterCasing = CharacterCasing.Upper;
          descriptor.FilterChar = Constants.DeliveryNoAuthorizedFilterChar;
          descriptor.MaxLength = 20;
          break;
        case POPropertyType.Weight:
          // Weight allows no decimals and no minus sign, so a weight of 12.5 can only be entered
          // as a whole number.
          descriptor.FormatText = "###";
          descriptor.InputFormatText = "###";
          descriptor.FixedInteger = true;
          descriptor.FixedDecimal = true;
          descriptor.FilterChar = "-";   
          descriptor.FilterCharMode = FilterCharMode.NotAllow;
          descriptor.MinValue = 0;
          break;
        case POPropertyType.Price:
          // Price has no minus filter and no MinValue, so negative prices stay allowed, which sets
          // it apart from Weight and DoseLevel.
          descriptor.FormatText = "#######.00";
          descriptor.InputFormatText = "#######.00";
          descriptor.FixedInteger = true;
          descriptor.FixedDecimal = true;
          break;
        case POPropertyType.VoucherNumber:
          descriptor.MaxLength = 50;
          break;
        case POPropertyType.InvoiceNumber:
          descriptor.MaxLength = 50;
          break;
        case POPropertyType.BatchNumber:
          descriptor.MaxLength = 10;
          descriptor.FilterChar = Constants.BatchNumberAuthorizedFilterChar;
          descriptor.FilterCharMode = FilterCharMode.Allow;
          descriptor.CharacterCasing = CharacterCasing.Upper;
          break;
        case POPropertyType.CenterAINumber:
          SetCenterAINumberProperty(descriptor, POCountryHelper.GetCountryCode(country));
          break;
        case POPropertyType.DoseLevel:
          // Up to four decimals: 0.0025 is shown and entered as "0.0025", while 3 shows as "3".
          descriptor.FormatText = "#######0.####";
          descriptor.InputFormatText = "#######0.####";
          descriptor.FilterChar = "-";
          descriptor.FixedInteger = true;
          descriptor.FixedDecimal = true;
          descriptor.FilterCharMode = FilterCharMode.NotAllow;
          descriptor.MinValue = 0;
          break;
        default:
          break;
      }
    }

    /// <summary>
    /// Configure le ValuePropertyDescriptor
    /// avec les paramètres définis pour un téléphone.
    /// </summary>
    /// <typeparam name="TEntity">Type de l'entité.</typeparam>
    /// <typeparam name="TEntityView">Type de la vue de l'entité.</typeparam>
    /// <typeparam name="TPropertyValue">Type de la valeur de la propriété.</typeparam>
    /// <param name="descriptor">ValuePropertyDescriptor à configurer.</param>
    private static void SetPhoneProperty<TEntity, TEntityView, TPropertyValue>(
          ValuePropertyDescriptor<TEntity, TEntityView, TPropertyValue> descriptor)
      where TEntity : class
      where TEntityView : ViewBase<TEntity>
    {
      // The phone length is the same for all countries; the per-country layout comes only from the
      // format provider and GetPhoneFormatText.
      descriptor.MaxLength = 25;
      descriptor.FormatProvider = POFormatProvider.FormatProvider;
    }

    /// <summary>
    /// Retourne le format d'affichage du téléphone pour le pays indiqué.
    /// </summary>
    /// <param name="country">Code du pays.</param>
    /// <returns>Le format du téléphone, ou une chaîne vide si le pays n'a pas de format dédié.</returns>
    public static string GetPhoneFormatText(CountryCode country)
    {
      // The pattern names are keys for a custom format provider such as POFormatProvider; a
      // country with no case gets an empty string, and the caller must handle that.
      switch (country)
      {
        case CountryCode.ES:
          return "{0:SpainPhone}";
        case CountryCode.FR:
          return "{0:FrenchPhone}";
        case CountryCode.Switzerland:
          return "{0:SwissPhone}";
        case CountryCode.IT:
          return "{0:ItalyPhone}";
        case CountryCode.PT:
          return "{0:PortugalPhone}";
        case CountryCode.NE:
          return "{0:NetherlandsPhone}";
        default:
          return string.Empty;
      }
    }

    /// <summary>
    /// Configure le ValuePropertyDescriptor avec les paramètres définis pour un code.
    /// </summary>
    /// <typeparam name="TEntity">Type de l'entité.</typeparam>
    /// <typeparam name="TEntityView">Type de la vue de l'entité.</typeparam>
    /// <typeparam name="TPropertyValue">Type de la valeur de la propriété.</typeparam>
    /// <param name="descriptor">ValuePropertyDescriptor à configurer.</param>
    /// <param name="country">Le pays qui permet d'obtenir le formatage correct.</param>
    private static void SetCodeProperty<TEntity, TEntityView, TPropertyValue>(
          ValuePropertyDescriptor<TEntity, TEntityView, TPropertyValue> descriptor, CountryCode country)
      where TEntity : class
      where TEntityView : ViewBase<TEntity>
    {
      // Only the authorised characters depend on the country; length and casing below are the same
      // for every country.
      switch (country)
      {
        case CountryCode.FR:
          descriptor.FilterChar = Constants.CodeAuthorizedFilterCharFR;
          break;
        case CountryCode.ES:
          descriptor.FilterChar = Constants.CodeAuthorizedFilterCharES;
          break;
        default:
          descriptor.FilterChar = Constants.CodeAuthorizedFilterCharDefault;
          break;
      }

      // These three are set after the switch so that every country branch shares them.
      descriptor.FilterCharMode = FilterCharMode.Allow;
      descriptor.MaxLength = Constants.CodeMaxLength;
      descriptor.CharacterCasing = CharacterCasing.Upper;
    }

    /// <summary>
    /// Configure le ValuePropertyDescriptor avec les paramètres définis pour un numéro SIREN.
    /// </summary>
    /// <typeparam name="TEntity">Type de l'entité.</typeparam>
    /// <typeparam name="TEntityView">Type de la vue de l'entité.</typeparam>
    /// <typeparam name="TPropertyValue">Type de la valeur de la propriété.</typeparam>
    /// <param name="descriptor">ValuePropertyDescriptor à configurer.</param>
    /// <param name="country">Le pays qui permet d'obtenir le formatage correct.</param>
    private static void SetCompanyNumberProperty<TEntity, TEntityView, TPropertyValue>(
          ValuePropertyDescriptor<TEntity, TEntityView, TPropertyValue> descriptor,
          CountryCode country)
      where TEntity : class
      where TEntityView : ViewBase<TEntity>
    {
      // Both limits come from CompanyRule so input rules stay in step with the company-number
      // checks there.
      descriptor.MaxLength = CompanyRule.GetCompanyNumberMaxLength(country);  
      descriptor.FilterChar = CompanyRule.GetCompanyNumberFilterChar(country);
      descriptor.FilterCharMode = FilterCharMode.Allow;
    }

    /// <summary>
    /// Configure le ValuePropertyDescriptor avec les paramètres définis pour un numéro de centre IA.
    /// </summary>
    /// <typeparam name="TEntity">Type de l'entité.</typeparam>
    /// <typeparam name="TEntityView">Type de la vue de l'entité.</typeparam>
    /// <typeparam name="TPropertyValue">Type de la valeur de la propriété.</typeparam>
    /// <param name="descriptor">ValuePropertyDescriptor à configurer.</param>
    /// <param name="country">Le pays qui permet d'obtenir le formatage correct.</param>
    private static void SetCenterAINumberProperty<TEntity, TEntityView, TPropertyValue>(
          ValuePropertyDescriptor<TEntity, TEntityView, TPropertyValue> descriptor,
          CountryCode country)
      where TEntity : class
      where TEntityView : ViewBase<TEntity>
    {
      // The default code character set is used even for FR, so centre numbers do not follow the
      // French code filter used in SetCodeProperty.
      descriptor.CharacterCasing = CharacterCasing.Upper;
      descriptor.FilterCharMode = FilterCharMode.Allow;
      descriptor.FilterChar = Constants.CodeAuthorizedFilterCharDefault; 
      switch (country)
      {
        case CountryCode.FR:
          // FR centre numbers are capped at 7 characters; every other country gets 10.
          descriptor.MaxLength = 7; 
          break;
        default:
          descriptor.MaxLength = 10;  
          break;
      }    
    }

    /// <summary>
    /// Configure le ValuePropertyDescriptor avec les paramètres définis pour un numéro de troupeau.
    /// </summary>
    /// <typeparam name="TEntity">Type de l'entité.</typeparam>
    /// <typeparam name="TEntityView">Type de la vue de l'entité.</typeparam>
    /// <typeparam name="TPropertyValue">Type de la valeur de la propriété.</typeparam>
    /// <param name="descriptor">ValuePropertyDescriptor à configurer.</param>
    /// <param name="country">Le pays qui permet d'obtenir le formatage correct.</param>
    private static void SetLivestockNumberProperty<TEntity, TEntityView, TPropertyValue>(
          ValuePropertyDescriptor<TEntity, TEntityView, TPropertyValue> descriptor,
          CountryCode country)
      where TEntity : class
      where TEntityView : ViewBase<TEntity>
    {
      // Prise en compte de la taille des champs CodeExploitation et CodeTroupeau
      switch (country)
      {
        case CountryCode.FR:
          // These lengths fit the CodeExploitation and CodeTroupeau columns; raising one without
          // changing the database would let in values that cannot be stored.
          descriptor.MaxLength = 11; // Pas possible de modifier la base actuellement
          break;
        case CountryCode.ES:
          descriptor.MaxLength = 14;
          break;
        case CountryCode.IT:
          // Longueur max dans le base
          descriptor.MaxLength = 10;
          break;
        default:
          descriptor.MaxLength = 20;
          break;
      }
    }

    /// <summary>
    /// Configure le ValuePropertyDescriptor avec les paramètres définis pour un numéro de site.
    /// </summary>
    /// <typeparam name="TEntity">Type de l'entité.</typeparam>
    /// <typeparam name="TEntityView">Type de la vue de l'entité.</typeparam>
    /// <typeparam name="TPropertyValue">Type de la valeur de la propriété.</typeparam>
    /// <param name="descriptor">ValuePropertyDescriptor à configurer.</param>
    /// <param name="country">Le pays qui permet d'obtenir le formatage correct.</param>
    private static void SetSiteNumberProperty<TEntity, TEntityView, TPropertyValue>(
          ValuePropertyDescriptor<TEntity, TEntityView, TPropertyValue> descriptor,
          CountryCode country)
      where TEntity : class
      where TEntityView : ViewBase<TEntity>
    {
      // Both branches set the same four properties, and only the constants change, so a new
      // setting must be added to both.
      if (country == CountryCode.FR)
      {
        descriptor.MaxLength = Constants.FrenchSiteNumberMaxLength;
        descriptor.CharacterCasing = CharacterCasing.Upper;
        descriptor.FilterChar = Constants.FrenchSiteNumberAuthorizedFilterChar;
        descriptor.FilterCharMode = FilterCharMode.Allow;
      }
      else
      {
        descriptor.MaxLength = Constants.ExportSiteNumberMaxLength;
        descriptor.CharacterCasing = CharacterCasing.Upper;
        descriptor.FilterChar = Constants.ExportSiteNumberAuthorizedFilterChar;
        descriptor.FilterCharMode = FilterCharMode.Allow;
      }
    }

    /// <summary>
    /// Returns the max length of the additionalNo.
    /// </summary>
    /// <param name="identificationKind">The identification kind.</param>
    /// <returns>The max length of the additionalNo</returns>
    public static int GetAdditionalNoMaxLength(IdentificationKind identificationKind)
    {
      switch (identificationKind)
      {
        // Only the official kind uses the fixed French length; every other kind, including values
        // added later, falls back to the free maximum.
        case IdentificationKind.French:
          return Constants.FrenchAdditionalNoLength;  
        default:
          return Constants.FreeAdditionalNoMaxLength;
      }
    }

    /// <summary>
    /// Configure le ValuePropertyDescriptor avec les paramètres définis pour une identification Tatouage.
    /// </summary>
    /// <typeparam name="TEntity">Type de l'entité.</typeparam>
    /// <typeparam name="TEntityView">Type de la vue de l'entité.</typeparam>
    /// <typeparam name="TPropertyValue">Type de la valeur de la propriété.</typeparam>
    /// <param name="descriptor">ValuePropertyDescriptor à configurer.</param>
    /// <param name="country">Le pays qui permet d'obtenir le formatage correct.</param>
    private static void SetTattooingNoProperty<TEntity, TEntityView, TPropertyValue>(
         ValuePropertyDescriptor<TEntity, TEntityView, TPropertyValue> descriptor,
         CountryCode country)
      where TEntity : class
      where TEntityView : ViewBase<TEntity>
    {
      descriptor.CharacterCasing = CharacterCasing.Upper;
      descriptor.FilterCharMode = FilterCharMode.Allow;
      descriptor.FilterChar = Constants.TattooingNoAuthorizedFilterChar;
      // Non-FR countries reuse the free additional-number length rather than a tattoo-specific
      // one.
      if (country == CountryCode.FR)
      {
        descriptor.MaxLength = Constants.FrenchFormatedTattooingNoLength;
      }
      else
      {
        // The limit here is shared with GetAdditionalNoMaxLength, so changing that constant
        // changes both fields.
        descriptor.MaxLength = Constants.FreeAdditionalNoMaxLength;
      }
    }
  }
}
