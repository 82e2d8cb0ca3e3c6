using System.Collections.ObjectModel;
using System.Windows;
using Microsoft.Windows.Controls;

namespace Lanlavik.Windows.Lookups.Descriptor
{
    /// <summary>
    /// How a lookup shows its items: the columns of its list, and the kind of control (<see cref="Mode"/>).
    /// </summary>
    public abstract class ControlDescriptor : DependencyObject
    {
        private readonly ObservableCollection<DataGridColumn> _columns = new ObservableCollection<DataGridColumn>();

        /// <summary>
        /// The columns of the list of items.
        /// </summary>
        public ObservableCollection<DataGridColumn> Columns
        {
            get { return _columns; }
        }

        /// <summary>
        /// The kind of control the lookup opens.
        /// </summary>
        public abstract LookupUIMode Mode { get; }
    }
}
