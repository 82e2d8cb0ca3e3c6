using System;

namespace Lanlavik.Diagnostics
{
    /// <summary>
    /// Marks the start of an indented block; the description is always "-", and the indent level is
    /// passed through unchanged to the base item.
    /// </summary>
    public class TraceItemBeginIndentedBloc : TraceItemBase
    {
        public TraceItemBeginIndentedBloc(int num, TimeSpan ts, int currentIndentLevel, TraceItemBase previousItem) 
            : base (num, ts, "-", currentIndentLevel, previousItem)
        { }
    }

    /// <summary>
    /// Marks the end of an indented block, built like the begin marker with the fixed description
    /// "-".
    /// </summary>
    public class TraceItemEndIndentedBloc : TraceItemBase
    {
        public TraceItemEndIndentedBloc(int num, TimeSpan ts, int currentIndentLevel, TraceItemBase previousItem)
            : base(num, ts, "-", currentIndentLevel, previousItem)
        { }
    }

    /// <summary>
    /// A traced line: its text and the delay since the previous traced line.
    /// </summary>
    public class TraceItem : TraceItemBase
    {
        public TraceItem(int num, TimeSpan ts, string description, int currentIndentLevel, TraceItemBase previousItem)
            : base(num, ts, description, currentIndentLevel, previousItem)
        { }

        /// <summary>
        /// Delay since the previous traced line, in milliseconds.
        /// </summary>
        public double PreviousTotalMilliseconds
        {
            get { return Duration.TotalMilliseconds; }
        }
    }

    /// <summary>
    /// A separator line ("-" traced alone).
    /// </summary>
    public class TraceItemLine : TraceItemBase
    {
        public TraceItemLine(int num, TimeSpan ts, int currentIndentLevel, TraceItemBase previousItem)
            : base(num, ts, "-", currentIndentLevel, previousItem)
        { }
    }
}
