namespace Lanlavik.Diagnostics
{
    /// <summary>
    /// Spécifie la verbosité à partir de laquelle un message de trace est émis.
    /// </summary>
    public enum TraceLevel
    {
        /// <summary>
        /// No level: a message traced without parameters
        /// </summary>
        Off = -1,
        /// <summary>No level (callers' name).</summary>
        None = Off,
        /// <summary>
        /// Error 1
        /// </summary>
        Error = 0,
        /// <summary>
        /// Error + Warning 2
        /// </summary>
        Warning = 1,
        /// <summary>
        /// Error + Warning + verbose 3
        /// </summary>
        Verbose = 2,
        /// <summary>
        /// Information, traced with the verbose messages
        /// </summary>
        Info = Verbose,
        /// <summary>Information (callers' name).</summary>
        Information = Info,
        /// <summary>Debug: the most detailed level, beyond verbose.</summary>
        Debug = 3,
        Min = Error,
    }
}
