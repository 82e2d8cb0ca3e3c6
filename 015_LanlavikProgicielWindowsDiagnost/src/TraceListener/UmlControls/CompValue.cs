namespace Lanlavik.Progiciel.Windows.Diagnostics.TraceListener.UmlControls
{
    /// <summary>
    /// Lates comparison result
    /// </summary>
    internal enum CompValue
    {
        /// <summary>
        /// First element is lower than the second one
        /// </summary>
        Inf = -1,
        /// <summary>
        /// First element is Equal to the second one
        /// </summary>
        Equal = 0,
        /// <summary>
        /// First element is greater than second one
        /// </summary>
        Supp = 1
    }
}
