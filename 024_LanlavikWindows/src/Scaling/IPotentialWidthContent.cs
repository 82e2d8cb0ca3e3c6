namespace Lanlavik.Windows.Scaling
{
  /// <summary>
  /// Exposes the width available on each side of an element, so layout code can decide how far the
  /// element may grow left or right.
  /// </summary>
  internal interface IPotentialWidthContent
  {
    /// <summary>
    /// Fournit la taille disponible à gauche de l'élément.
    /// </summary>
    double LeftPotentialWidth { get; }

    /// <summary>
    /// Fournit la taille disponible à droite de l'élément.
    /// </summary>
    double RightPotentialWidth { get; }
  }
}
