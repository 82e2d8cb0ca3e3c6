using System;

using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Results.PeriodResults
{
  /// <summary>
  /// Colonne de période choisie pour les résultats des portées (sa valeur est l'index de la colonne dans FilterPeriodResultColumns).
  /// </summary>
  [Serializable]
  [EnumDescription("Core.Breeding.Results.PeriodResults.PeriodResultColumn")]
  public enum PeriodResultColumn
  {
    [EnumValueDescription("Column1", "0")]
    Column1 = 0,
    [EnumValueDescription("Column2", "1")]
    Column2 = 1,
    [EnumValueDescription("Column3", "2")]
    Column3 = 2,
    [EnumValueDescription("Column4", "3")]
    Column4 = 3,
    // the first column, always offered by LookupPeriodResultColumnModule
    PeriodColumn1 = Column1,
  }
}
