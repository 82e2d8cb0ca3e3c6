namespace Lanlavik.Windows.Input
{
  /// <summary>
  /// Indique le déclenchement de l'évaluation de la disponibilité d'une commande.
  /// </summary>
  public enum CanExecuteTrigger
  {
    /// <summary>
    /// None is 0, which is the default value.
    /// </summary>
    None = 0,
    Explicit = 1,
    Automatic = 2,
    DependOn = Automatic,
    PropertyChanged = DependOn,
  }
}
