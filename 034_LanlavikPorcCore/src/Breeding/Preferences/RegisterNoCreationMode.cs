using System;
using System.Diagnostics.CodeAnalysis;

using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Preferences
{
  /// <summary>
  /// Mode de création du numéro de boucle truie.
  /// </summary>
  [Serializable]
  [EnumDescription("Core.Breeding.Preferences.RegisterNoCreationMode")]  
  public enum RegisterNoCreationMode
  {
    /// <summary>
    /// Aucune
    /// </summary>
    [EnumValueDescription("None", 0)]
    None = 0,

    /// <summary>
    /// En Saisie supplémentaire, Extraction Désactivée
    /// </summary>
    [EnumValueDescription("AdditionalNoExtract", 1)]
    AdditionalNoExtract = 1,

    /// <summary>
    /// En Saisie supplémentaire, Extraction Désactivée
    /// </summary>
    [EnumValueDescription("AdditionalNoExtractWithOneYearShortExpr", 2)]
    AdditionalNoExtractWithOneYear = 2,

    /// <summary>
    /// En Saisie supplémentaire, Extraction Désactivée
    /// </summary>
    [EnumValueDescription("AdditionalNoExtractWithTwoYearShortExpr", 3)]
    AdditionalNoExtractWithTwoYear = 3,
    EndOfAdditionalNo = AdditionalNoExtract,
    AnimalNoAndEndOfAdditionalNo = AdditionalNoExtractWithOneYear,
    YearAndEndOfAdditionalNo = AdditionalNoExtractWithTwoYear,
  }
}
