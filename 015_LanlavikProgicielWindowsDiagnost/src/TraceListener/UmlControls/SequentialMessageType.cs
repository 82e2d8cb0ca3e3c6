namespace Lanlavik.Progiciel.Windows.Diagnostics.TraceListener.UmlControls
{
    /// <summary>
    /// Represent who a Sequential Message is set.
    /// </summary>
    public enum SequentialMessageType
    {
        /// <summary>
        /// Start, End and InLine match the StartLink, EndLink and InLineLink cells of
        /// SequentialCellType.
        /// </summary>
        Start,
        End,
        InLine
    }
}
