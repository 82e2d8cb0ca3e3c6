using System.Collections;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Lanlavik.Porc.Common.Controls.ListToList
{
    /// <summary>
    /// Shows the two lists of the ListToListModule of its data context (a module's ListToListModule property): the items
    /// selected in one list move to the other.
    /// </summary>
    public partial class ListToListControl : UserControl
    {
        public ListToListControl()
        {
            InitializeComponent();
        }

        private IListToListModule Module
        {
            get { return DataContext == null ? null : DataContext.GetType().GetProperty("ListToListModule")?.GetValue(DataContext, null) as IListToListModule; }
        }

        private void Select_Click(object sender, RoutedEventArgs e)
        {
            Module?.Select(xSelectableItems.SelectedItems.Cast<object>().ToList());
        }

        private void Unselect_Click(object sender, RoutedEventArgs e)
        {
            Module?.Unselect(xSelectedItems.SelectedItems.Cast<object>().ToList());
        }
    }
}
