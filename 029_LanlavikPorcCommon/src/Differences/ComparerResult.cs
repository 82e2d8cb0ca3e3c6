using System.Collections.Generic;

namespace Lanlavik.Porc.Common
{
    /// <summary>
    /// Result of an <see cref="IResourceComparer{T}"/>: equality and the differing properties
    /// </summary>
    public class ComparerResult
    {
        private readonly List<Difference> _differences = new List<Difference>();

        /// <summary>
        /// True when both versions are equal
        /// </summary>
        public bool IsEqual { get; set; }

        /// <summary>
        /// Differing properties
        /// </summary>
        public List<Difference> Differences
        {
            get { return _differences; }
        }
    }
}
