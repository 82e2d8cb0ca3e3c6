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
        /// <summary>A line that opens a block: the lines after it are indented (callers' name).</summary>
        IncreaseIndentLevel = Begin,
        /// <summary>A line that closes a block (callers' name).</summary>
        ReduceIndentLevel = End,
    }
}
