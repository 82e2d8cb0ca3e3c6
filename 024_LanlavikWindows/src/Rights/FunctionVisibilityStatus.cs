namespace Lanlavik.Windows.Rights
{
    /// <summary>
    /// How a component's visibility is overridden: left to the rights, or collapsed.
    /// </summary>
    public enum FunctionVisibilityStatus
    {
        Inherit = 0,
        Collapsed = 1,
    }
}
