/*
 * A delegate that takes no arguments and returns a BusinessResult wrapping a FilterField.
 */
using Lanlavik.Data;
using Lanlavik.Data.AdvancedFilter;

namespace Lanlavik.Windows.Controls.AdvancedFilter
{
    public delegate BusinessResult<FilterField> OtherFieldsChoice();
}
