namespace Lanlavik.Data.Query
{
    /// <summary>
    /// Options of a filter.
    /// </summary>
    public class QueryFilterOptions
    {
        /// <summary>True to return the completion of the text typed.</summary>
        public bool WithAutoCompletion { get; set; }

        /// <summary>True to show an error message when nothing matches.</summary>
        public bool WithErrorMessage { get; set; }
    }
}
