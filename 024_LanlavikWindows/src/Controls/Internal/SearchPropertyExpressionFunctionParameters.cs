/*
 * Adds to the property function parameters the column whose converted value the search function
 * reads.
 */
using Lanlavik.Data.Expressions;
using Lanlavik.Windows.Data;

namespace Lanlavik.Windows.Controls.Internal
{
    class SearchPropertyExpressionFunctionParameters : PropertyExpressionFunctionParameters
    {
        public IConvertedValueColumn ConvertedValueColumn
        {
            get;
            set;
        }
    }
}
