namespace Lanlavik.Platform
{
    /// <summary>
    /// Platform of an operating system or of a package; None when not given.
    /// </summary>
    public enum OSPlatformEnum
    {
        None
    }
}
