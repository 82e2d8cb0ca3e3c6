using Lanlavik.Data.Expressions;

namespace Lanlavik.Data.Query.Internal
{
    /// <summary>
    /// What a lookup or a search asks of its data: the text typed, how to compare it and the property paths compared.
    /// </summary>
    public abstract class QueryParamsBase
    {
        /// <summary>Text looked for.</summary>
        public string Criteria { get; set; }

        /// <summary>How <see cref="Criteria"/> is compared with the values.</summary>
        public OperatorType Operator { get; set; }

        /// <summary>Property paths of the items compared with <see cref="Criteria"/>.</summary>
        public string[] Paths { get; set; }
    }
}
