using System;

namespace Lanlavik.Diagnostics
{
    /// <summary>
    /// One entry of the in-memory trace: its number, the delay since the previous trace, its text, its
    /// indent level and the entry before it.
    /// </summary>
    public abstract class TraceItemBase
    {
        protected TraceItemBase(int num, TimeSpan ts, string description, int currentIndentLevel, TraceItemBase previousItem)
        {
            this.Num = num;
            this.Duration = ts;
            this.Description = description;
            this.IndentLevel = currentIndentLevel;
            this.PreviousItem = previousItem;
        }

        public int Num { get; private set; }

        public TimeSpan Duration { get; private set; }

        public string Description { get; private set; }

        public int IndentLevel { get; private set; }

        public TraceItemBase PreviousItem { get; private set; }
    }
}
