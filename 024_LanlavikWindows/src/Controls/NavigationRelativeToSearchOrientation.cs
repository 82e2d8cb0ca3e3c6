namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Direction of a navigation taken relative to the search orientation.
    /// </summary>
    public enum NavigationRelativeToSearchOrientation
    {
        /// <summary>Against the search orientation.</summary>
        Before,
    }
}
