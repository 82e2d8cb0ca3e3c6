using System;
using System.Diagnostics.CodeAnalysis;

using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Preferences
{
  /// <summary>
  /// Mode de saisie des adoptés, deplacés et morts.
  /// </summary>
  [Serializable]
  [EnumDescription("Core.Breeding.Preferences.AdoptedRemovedDeadInputMode")]
  public enum AdoptedRemovedDeadInputMode
  {
    /// <summary>
    /// Aucune
    /// </summary>
    [EnumValueDescription("None", 0, VisibleInLookup = false)]
    None = 0,
		
    /// <summary>
    /// Saisie des adoptés et déplacés.
    /// </summary>
    [EnumValueDescription("InputAdoptedRemovedShortExp", 1)]
    InputAdoptedRemoved = 1, 

    /// <summary>
    /// Saisie des morts.
    /// </summary>
    [EnumValueDescription("InputDeadShortExp", 2)]
    InputDead = 2,
    
    /// <summary>
    /// Saisie des adoptés, déplacés et des morts.
    /// </summary>
    [EnumValueDescription("InputAllShortExp", 3)]
    InputAll = 3,
		
    /// <summary>
    /// Calcul des sevrés.
    /// </summary>
    [EnumValueDescription("CalculateWeanedShortExp", 4)]
    CalculateWeaned = 4,
    Dead = InputAdoptedRemoved,
    Removed = InputDead,
    ByDead = InputAdoptedRemoved,
    ByRemoved = InputDead,
    Adopted = InputDead,
    Farrowing = InputDead,
    Both = InputAll,
    FarrowingWeaning = InputAdoptedRemoved,
    FarrowingWeaningDead = InputDead,
    Partial = InputAdoptedRemoved,
    OnlyAdopted = InputDead,
    ImpactDead = InputAdoptedRemoved,
    Hide = InputDead,
    AdoptedRemoved = InputAdoptedRemoved,
    AdoptedRemovedDeath = InputAll,
    DeadCalculate = InputDead,
    DeathAdoptedAndRemoved = InputAll,
    Recalculation = CalculateWeaned,
    RemovedCalculate = InputAdoptedRemoved,
    ByLiveBorn = 5,
    Computing = 6,
    LivebornWeanedTotal = 7,
    WeanedOnly = 8,
  }
}
