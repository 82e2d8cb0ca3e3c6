/*
 * Int-backed serializable enum of breeder entry sources. Only the four members 0 to 3 carry a
 * description attribute with a name key and a one-letter code (Tattooing "T", TempHerd "H",
 * TattooingTempHerd "A", Free "F"). The many later aliases reuse those four values, and Purchase
 * (4) and TempChange (5) add new values with no attribute.
 */
using System;
using System.Diagnostics.CodeAnalysis;

using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Entries {
  /// <summary>
  /// Source de l'animal.
  /// </summary>
  [Serializable]
  [EnumDescription("Core.Breeding.Lookup")]
  public enum BreedingEntrySource : int {
    /// <summary>
    /// Tatouage
    /// </summary>
    [EnumValueDescription("Tattooing", "T")]
    Tattooing = 0,
    /// <summary>
    /// Troupeau temporaire
    /// </summary>
    [EnumValueDescription("TempHerd", "H")]
    TempHerd = 1,
    /// <summary>
    /// Tatouage et Troupeau temporaire
    /// </summary>
    [EnumValueDescription("TattooingTempHerd", "A")]
    TattooingTempHerd = 2,
    /// <summary>
    /// Saisie libre
    /// </summary>
    [EnumValueDescription("Free", "F")]
    Free = 3,
    /// <summary>
    /// Aliases share their target's number, so Supplier, iBuy and White all equal TempHerd (1), and
    /// turning 1 into a name may return any of them.
    /// </summary>
    AllotedOutside = TempHerd,
    Birth = Tattooing,
    Counter = Free,
    Evolution = TattooingTempHerd,
    ExternalRepository = TempHerd,
    ExternalRepositoryWithSuggestion = TattooingTempHerd,
    FarmSource = TattooingTempHerd,
    Farming = Tattooing,
    Green = TattooingTempHerd,
    Init = Free,
    OwnSource = Tattooing,
    Tattoo = Tattooing,
    TattooingAndTempHerd = TattooingTempHerd,
    TransferWithParturition = TempHerd,
    White = TempHerd,
    iBuy = TempHerd,
    Supplier = TempHerd,
    /// <summary>
    /// Purchase and TempChange are the only values above 3; a new distinct member needs 6 or above.
    /// </summary>
    Purchase = 4,
    TempChange = 5,
  }
}
