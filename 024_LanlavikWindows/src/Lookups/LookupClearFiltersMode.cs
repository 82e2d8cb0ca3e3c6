namespace Lanlavik.Windows.Lookups
{
  /// <summary>
  /// What clearing filters does: empty them or restore the previous ones.
  /// </summary>
  public enum LookupClearFiltersMode
  {
    Clear = 0,
    Restore = 1,
    /// <summary>Reset the filters to the module's default params.</summary>
    Default = 2
  }
}
