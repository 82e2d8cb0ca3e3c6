using System;
using Lanlavik.Data.Query;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Arguments of a query run by a <see cref="QueryControl"/>.
    /// </summary>
    public class QueryControlExecuteEventArgs : EventArgs
    {
        internal QueryControlExecuteEventArgs(SearchOrientation? searchOrientation, bool withAutoCompletion)
        {
            SearchOrientation = searchOrientation;
            WithAutoCompletion = withAutoCompletion;
        }

        /// <summary>Orientation asked for this run, or null for the plugin's own.</summary>
        public SearchOrientation? SearchOrientation { get; private set; }

        /// <summary>True if the criteria may be completed.</summary>
        public bool WithAutoCompletion { get; private set; }

        /// <summary>Completed criteria given back by the plugin, or null.</summary>
        public string CompletedValue { get; set; }
    }
}
