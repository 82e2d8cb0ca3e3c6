using System.Collections.Generic;

namespace Lanlavik.Data.Totalization
{
    /// <summary>
    /// A property path of the data read by the totals, with the names of the totals summing it.
    /// </summary>
    public class DataTotalColumnInformation
    {
        internal DataTotalColumnInformation(string name)
        {
            Name = name;
            TotalNames = new List<string>();
        }

        /// <summary>Property path read on each data item.</summary>
        public string Name { get; private set; }

        /// <summary>Totals summing this path.</summary>
        public IList<string> TotalNames { get; private set; }
    }
}
