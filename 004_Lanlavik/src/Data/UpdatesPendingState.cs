namespace Lanlavik.Data
{
    /// <summary>
    /// The update of an <see cref="IUpdatableObject"/> still to save.
    /// </summary>
    public enum UpdatesPendingState
    {
        /// <summary>Nothing to save.</summary>
        None,
        /// <summary>Being added.</summary>
        Adding,
        /// <summary>Added, not saved.</summary>
        Added,
    }
}
