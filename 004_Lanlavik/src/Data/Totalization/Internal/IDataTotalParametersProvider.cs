using System.Collections.Generic;

namespace Lanlavik.Data.Totalization.Internal
{
    /// <summary>
    /// A data context that tells where its total is (path) and which group of it to read (criteria).
    /// </summary>
    public interface IDataTotalParametersProvider
    {
        /// <summary>Group values, or null for the whole total.</summary>
        IList<object> DataTotalCriterias { get; }

        /// <summary>Binding path of the total from the data context.</summary>
        string DataTotalPath { get; }
    }
}
