using System.Collections;
using Lanlavik.Data.Query;

namespace Lanlavik.Windows.Controls
{
    internal partial class ExtendedDataGridSettingsColumnForm
    {
        private partial class SettingExtendedModule
        {
            /// <summary>
            /// The columns matching the quick search; null leaves the filtering to the predicate the filter plugin gives
            /// through <see cref="IFilterPredicateProvider"/>.
            /// </summary>
            private IEnumerable Filter(QueryFilterParams param, QueryFilterOptions options, out string autocompletion)
            {
                autocompletion = null;
                return null;
            }
        }
    }
}
