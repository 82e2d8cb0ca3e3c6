using System.Windows;
using System.Windows.Data;
using Lanlavik.Windows.Lookups.Descriptor;
using Lanlavik.Windows.Lookups.Internal;
using Microsoft.Windows.Controls;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Lookup form content built from a <see cref="FormDescriptor"/>: the descriptor's columns in a grid whose rows
    /// are the module's items, with an extended (multiple) selection.
    /// </summary>
    public class UIFormLookupContainer : UIFormLookupContainerBase
    {
        internal UIFormLookupContainer(FormDescriptor descriptor, LookupKindBase kind)
        {
            _descriptor = descriptor;
            DataItemsControl = UIDescriptableControlHelper.CreateDisplayDataItemsControl(descriptor.Columns, kind, true);
            DataItemsControl.Name = "PART_Lookup_DisplayDataItemsControl";
            DataItemsControl.EnableRowVirtualization = IsVirtualizing;
            DataItemsControl.SelectionMode = DataGridSelectionMode.Extended;

            var control = new UIFormLookupControl();
            control.Content = DataItemsControl;
            Content = control;

            DataContextChanged += OnDataContextChanged;
        }

        /// <summary>
        /// Binding of the lookup form's title: the description of the kind.
        /// </summary>
        internal static Binding GetBindingForTitle(LookupKindBase kind, FormDescriptor descriptor)
        {
            return new Binding("Description") { Source = kind };
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue != null)
            {
                DataItemsControl.SetBinding(System.Windows.Controls.ItemsControl.ItemsSourceProperty, new Binding("Items") { Source = e.NewValue });
            }
        }
    }
}
