using System;
using Lanlavik.Data.Expressions;
using Lanlavik.Data.Query.Internal;

namespace Lanlavik.Data.Query
{
    /// <summary>
    /// A search: the next item matching the criteria, from <see cref="StartItem"/> in the <see cref="Orientation"/> given.
    /// </summary>
    public class QuerySearchParams : QueryParamsBase
    {
        /// <summary>Where and which way the search goes.</summary>
        public SearchOrientation Orientation { get; set; }

        /// <summary>Item found by the previous search, or null to start over.</summary>
        public object StartItem { get; set; }

        /// <summary>True if the resolver must be initialized before searching.</summary>
        public bool ShouldInitialize { get; set; }

        /// <summary>True if the resolver must load its items before searching.</summary>
        public bool ShouldLoadItems { get; set; }

        /// <summary>Parameters handed to the function of each path (same index as <see cref="QueryParamsBase.Paths"/>), or null.</summary>
        public ExpressionFunctionParametersBase[] ExpressionFunctionsParameters { get; set; }

        /// <summary>Functions (Func&lt;ExpressionFunctionParametersBase, object&gt;) turning the value read on each path (same index) into the value compared, or null.</summary>
        public Delegate[] ExpressionAdditionalFunctions { get; set; }
    }
}
