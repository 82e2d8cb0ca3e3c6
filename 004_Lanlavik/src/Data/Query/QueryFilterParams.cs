using Lanlavik.Data.Query.Internal;

namespace Lanlavik.Data.Query
{
    /// <summary>
    /// A filter: every item matching the criteria, at most <see cref="CountMax"/>.
    /// </summary>
    public class QueryFilterParams : QueryParamsBase
    {
        /// <summary>Most items returned, or null for all.</summary>
        public int? CountMax { get; set; }
    }
}
