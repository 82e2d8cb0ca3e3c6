using System;

namespace Lanlavik.Porc.Core.Breeding.Lists
{
  using Lanlavik.Data;

  /// <summary>
  /// Origine de la semence utilisé au moment de la saillie
  /// </summary>
  [Serializable]
  [EnumDescription("Core.Breeding.Lists.CoveringTypeBoarOrigin")]
  public enum CoveringTypeBoarOrigin
  {
    /// <summary>
    /// None
    /// </summary>
    [EnumValueDescription("None", 0, VisibleInLookup = false)]
    None = 0,

    /// <summary>
    /// NaturalInsemination
    /// </summary>
    [EnumValueDescription("NaturalInsemination", 1)]
    NaturalInsemination = 1,

    /// <summary>
    /// IA fraiche de l'élevage
    /// </summary>
    [EnumValueDescription("AIFromFarm", 2)]
    AIFromFarm = 2,

    /// <summary>
    /// IA fraiche d'un centre de collecte
    /// </summary>
    [EnumValueDescription("AIFromCenter", 3)]
    AIFromCenter = 3,

    /// <summary>
    /// Semence congelée
    /// </summary>
    [EnumValueDescription("DeepFrozenSemen", 4)]
    DeepFrozenSemen = 4,

    /// <summary>
    /// Autre
    /// </summary>
    [EnumValueDescription("Other", 5)]
    Others = 5,
    NaturalVerrat = NaturalInsemination,
    SperminDoseFresh = AIFromCenter,
    Stud = AIFromFarm,
    Fresh = AIFromCenter,
    CenterAI = AIFromCenter,
    Center = DeepFrozenSemen,
    Farrow = NaturalInsemination,
    Rearing = AIFromFarm,
    Other = Others,
    NotSet = None,
    IndoorUnit = AIFromFarm,
    Spoteane = NaturalInsemination,
    NuclearCenter = DeepFrozenSemen,
    Production = AIFromCenter,
    DiscBoar = Others,
    Unknown = None,    
    /// <summary>Centre IA, semence congelée.</summary>
    AICenterFrozenSemen = DeepFrozenSemen,
    /// <summary>Sélection.</summary>
    Selection = 6,
    /// <summary>Multiplication.</summary>
    Multiplication = 7,
    /// <summary>Centre IA.</summary>
    AICenter = 8,
    /// <summary>Production et centre IA.</summary>
    ProductionAndAICenter = 9,
    AllBoar = None,
    FarmBought = 10,
    FarmProducer = AIFromFarm,
    OwnerAI = 11,
  }
}
