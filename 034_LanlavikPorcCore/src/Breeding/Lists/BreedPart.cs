using System;
using System.Diagnostics.CodeAnalysis;

namespace Lanlavik.Porc.Core.Breeding.Lists
{
  /// <summary>
  /// Filtre des races
  /// </summary>
  [Flags]
  [SuppressMessage("Microsoft.Design", "CA1008:EnumsShouldHaveZeroValue", Justification = "None pas assez parlant")]
  public enum BreedPart
  {
    /// <summary>
    /// Aucune
    /// </summary>
    Default = 0,
    /// <summary>
    /// Race utilisée
    /// </summary>
    IsUsed = 1,
    /// <summary>
    /// Referentiel
    /// </summary>
    Repository = 2,
    /// <summary>
    /// Les deux
    /// </summary>
    All = IsUsed | Repository,
    AnimalsBag = Default,
    BasePart = Default,
    Breed = Default,
    Main = Default,
    RepositoryConceptLinks = Repository,
    RepositoryConceptsLinks = Repository,
    UsedBreeds = IsUsed,
    /// <summary>Aucune partie.</summary>
    None = Default,
    /// <summary>Partie standard.</summary>
    Standard = Default,
    BasicInformation = Default,
    BreedRepositories = Repository,
    MotherFather = 4,
      Group = Default,
      Code = Default,
  }
}
