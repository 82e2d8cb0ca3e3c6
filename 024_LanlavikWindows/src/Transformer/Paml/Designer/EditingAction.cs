namespace Lanlavik.Windows.Transformer.Paml.Designer
{
  /// <summary>
  /// Représente une action d'édition.
  /// </summary>
  public enum EditingAction
  {
    /// <summary>
    /// Aucune action.
    /// </summary>
    None,

    /// <summary>
    /// Couper.
    /// </summary>
    Cut,

    /// <summary>
    /// Copier.
    /// </summary>
    Copy
  }
}
