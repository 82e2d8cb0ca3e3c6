namespace Lanlavik.Data.Internal
{
    /// <summary>
    /// The resources the message of a business violation is read from.
    /// </summary>
    public enum ResourceTypes
    {
        /// <summary>The application resources (ApplicationResources).</summary>
        Application = 0,
        /// <summary>The framework resources (FrameworkResources).</summary>
        Framework = 1,
    }
}
