namespace Lanlavik.Windows
{
    /// <summary>
    /// Names of the visual modes by the look they give.
    /// </summary>
    public static class VisualMode
    {
        /// <summary>The flat 2013 look: the light render mode.</summary>
        public const VisualRenderMode V13 = VisualRenderMode.Light;
    }
}
