/*
 * Filters a column against a single double value, marking the field type as numeric for the
 * filter.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Lanlavik.Data.AdvancedFilter;

namespace Lanlavik.Windows.Controls
{
    public class NumericFilterParam : SingleValueFilterParam<double>
    {
        public NumericFilterParam()
        {
            FieldType = FieldType.Numeric;
        }
    }
}
