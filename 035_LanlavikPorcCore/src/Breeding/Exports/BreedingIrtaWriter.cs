namespace Lanlavik.Porc.Core.Breeding.Exports
{
  /// <summary>
  ///   Export des données d'élevage pour IRTA : le fichier VSI de la carrière des reproducteurs (l'implémentation l'écrit en "&lt;FileName&gt;.vsi"),
  ///   écrit après les contrôles IRTA (numéro national, date de naissance, cause de réforme, événements exclus).
  /// </summary>
  public class BreedingIrtaWriter : BreedingVSIWriter
  {
  }
}
