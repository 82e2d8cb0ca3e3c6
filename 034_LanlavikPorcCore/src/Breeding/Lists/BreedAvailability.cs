using System;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Lists
{
  /// <summary>
  /// Disponibilité du type d'indicateur.
  /// </summary>
  [Serializable]
  [EnumDescription("Core.Breeding.Lists.BreedAvailability")]
  public enum BreedAvailability
  {
    /// <summary>
    /// Disponible
    /// </summary>
    [EnumValueDescription("Available")]
    Available,
   
    /// <summary>
    /// Indisponible
    /// </summary>
    [EnumValueDescription("NotAvailable")]
    NotAvailable,
   
    /// <summary>
    /// Tous 
    /// </summary>
    [EnumValueDescription("All")]
    All,
    InUse = Available,
    NotInUse = NotAvailable,
  }
}
