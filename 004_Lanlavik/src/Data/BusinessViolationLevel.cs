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
        /// <summary>Error: the operation failed (callers' names).</summary>
        Major = Error,
        /// <summary>Error: the operation failed.</summary>
        Failure = Error,
        /// <summary>Error: the operation failed.</summary>
        SimpleError = Error,
        /// <summary>Error with a localized message: the operation failed.</summary>
        LocalizedError = Error,
        /// <summary>Minor violation: the operation is done anyway (a warning).</summary>
        Minor = Warning,
        /// <summary>Error: the validation refuses the object (callers' name).</summary>
        Valid = Error,
    }
}
