using System;
using System.Collections.Generic;

namespace Lanlavik.Data.Totalization
{
    /// <summary>
    /// One total that changed: its name, the group criteria (null for the grand total) and its new value.
    /// </summary>
    public class TotalChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Creates the arguments.
        /// </summary>
        public TotalChangedEventArgs(string totalName, IList<object> criterias, decimal? newValue)
        {
            TotalName = totalName;
            Criterias = criterias;
            NewValue = newValue;
        }

        /// <summary>Name given to the total by <see cref="DataTotalBase.AddSum"/>.</summary>
        public string TotalName { get; private set; }

        /// <summary>Group values from the first tree level down; null for the total over all the data.</summary>
        public IList<object> Criterias { get; private set; }

        /// <summary>The total after the change.</summary>
        public decimal? NewValue { get; private set; }
    }
}
