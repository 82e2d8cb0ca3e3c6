namespace Lanlavik.Resources
{
    /// <summary>
    /// The set of resources a label is read from.
    /// </summary>
    public enum ResourcesSource
    {
        /// <summary>The resources of the application (ApplicationResources).</summary>
        Default = 0,
        /// <summary>The resources of the framework (FrameworkResources).</summary>
        Framework = 1,
        /// <summary>The resources of the reporting.</summary>
        Reporting = 2,
    }
}
