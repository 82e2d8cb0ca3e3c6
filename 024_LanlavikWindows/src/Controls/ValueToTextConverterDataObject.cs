using System.Windows;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Parameter of a <see cref="ValueToTextConverter"/>: the lookup manager giving the texts, and where the value is shown.
    /// </summary>
    internal class ValueToTextConverterDataObject
    {
        public ExtendedDataGridDynamicColumn Column { get; set; }
        public LookupManagerBase Manager { get; set; }
        public FrameworkElement UIComponent { get; set; }
    }
}
