namespace Lanlavik.Windows.Input
{
  /// <summary>
  /// Mode de gestion du requery des commandes.
  /// </summary>
  public enum RequerySuggestedMode
  {
    /// <summary>
    /// Auto is 0, which is the default. BasedOnRequerySuggested tests for it.
    /// </summary>
    Auto = 0,
    Standard = 1,
    Optimized = 2
  }
}
