namespace Lanlavik.Porc.Core.Breeding.Exports
{
  /// <summary>
  ///   Export des données d'élevage au format XML - VSI, pour Topigs International : le même fichier que l'export VSI.
  /// </summary>
  public class BreedingVsiTopigsInternationalWriter : BreedingVSIWriter
  {
  }
}
