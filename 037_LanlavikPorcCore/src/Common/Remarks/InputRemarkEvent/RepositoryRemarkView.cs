/*
 * Builds a tooltip string from a remark's list values, joined by semicolons in ascending Sort
 * order, and returns an empty string when there are no list values.
 */
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System.CodeDom.Compiler;
using System.Linq;

namespace Lanlavik.Porc.Core.Common.Remarks.InputRemarkEvent
{
    public partial class RepositoryRemarkView
    {
        /// <summary>
        /// These attributes declare that the tooltip depends on the list's count and on each item's
        /// Value.
        /// </summary>
        [Lanlavik.Data.DependOn(nameof(RemarkListValues) + ".Count")]
        [Lanlavik.Data.DependOn(nameof(RemarkListValues) + "[AnyItems]." + nameof(RepositoryRemarkListValueView.Value))]
        public string RemarkListValueToolTip
        {
            get
            {
                string value = string.Empty;

                if (!RemarkListValues.IsNullOrEmpty())
                {

                    // Nullable Sort values order first under default LINQ ordering; for example,
                    // "x" with Sort 2 and "y" with Sort 1 give "y;x".
                    foreach (var remarkListValue in from item in RemarkListValues
                                                    orderby item.Sort ascending
                                                    select item.Value)
                    {
                        // A semicolon is added only after something has been written, so the
                        // result has no leading separator and leading empty values add nothing.
                        if (!value.IsNullOrEmpty())
                        {
                            value += ";";
                        }
                        value += remarkListValue;
                    }
                }

                return value;
            }
        }
    }
}
