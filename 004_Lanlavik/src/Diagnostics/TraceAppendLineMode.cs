namespace Lanlavik.Diagnostics
{
    /// <summary>
    /// Explicit values: InLine is 0 and therefore the default.
    /// </summary>
    public enum TraceAppendLineMode
    {
        InLine = 0,
        Begin = 1,
        End = 2,
        Started = Begin,
        Ended = End,
    }
}
