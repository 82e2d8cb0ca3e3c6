namespace Lanlavik.Windows
{
    /// <summary>
    /// The visual mode the application is rendered in (Normal: full effects and animations; Light: the flat look).
    /// </summary>
    public static class VisualModeExtension
    {
        /// <summary>The visual mode of the application.</summary>
        public static VisualRenderMode Mode { get; set; }
    }
}
