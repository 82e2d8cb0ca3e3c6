namespace Lanlavik.Data.Query
{
    /// <summary>
    /// Where a search starts and which way it goes.
    /// </summary>
    public enum SearchOrientation
    {
        /// <summary>From the current line towards the first.</summary>
        LineWithFirst,
        /// <summary>From the current line towards the last.</summary>
        LineWithLast,
        /// <summary>From the first line down.</summary>
        FirstLine,
        /// <summary>From the last line up.</summary>
        LastLine,
    }
}
