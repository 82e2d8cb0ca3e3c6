using System;
using Lanlavik.Resources;

namespace Lanlavik.Porc.Core.Thirds
{
  /// <summary>
  /// Classe regroupant des méthodes statiques pour le traitement des tiers
  /// </summary>
  public static class POCountryHelper
  {
    #region Methodes publiques

    /// <summary>
    /// Retourne le code pays a partir de la valeur passéé en paramètre
    /// </summary>
    /// <param name="countryCodeISO">
    /// <para>
    /// ISO 3166-1 alpha-2 
    /// Le code de pays (choix d’après code ISO 3166-1 alpha-2 : recherche sur le code exemple : FR )
    /// </para>
    /// </param>
    /// <returns>CountryCode</returns>
    public static CountryCode GetCountryCode(this string countryCodeISO)
    {
      CountryCode result = CountryCode.Unknown;
      // Enum.TryParse also accepts numeric strings such as "250", so the first character must be a
      // letter; null, empty or unmatched codes give Unknown. Matching ignores case.
      if (string.IsNullOrEmpty(countryCodeISO) || Char.IsLetter(countryCodeISO[0]) == false || Enum.TryParse(countryCodeISO, true, out result) == false)
      {
        // TryParse sets result to default on failure, so Unknown is reassigned explicitly.
        result = CountryCode.Unknown;
      }

      return result;
    }

    #endregion
  }
}
