namespace Lanlavik.Data
{
    /// <summary>
    /// Level of a business violation; only errors make a result fail.
    /// </summary>
    public enum BusinessViolationLevel
    {
        /// <summary>Information for the user.</summary>
        Information = 0,
        /// <summary>Warning: the operation is done anyway.</summary>
        Warning = 1,
        /// <summary>Error: the operation failed.</summary>
        Error = 2,
        /// <summary>Error (IP name).</summary>
        ERROR = Error,
        /// <summary>Critical error: the operation failed.</summary>
        Critical = Error,
    }
}
