/*
 * A button list for tab items whose shared close command closes the form passed as its parameter,
 * and whose default style is looked up under the key "TabControlItemsButtonListStyle".
 */
using System.Windows;
using System.Windows.Input;
using Lanlavik.Windows.Input;

namespace Lanlavik.Windows.Controls
{
    internal class TabControlItemsButtonList : ItemsButtonList
    {
        /// <summary>
        /// Initializes static members of the TabControlItemsButtonList class.
        /// </summary>
        static TabControlItemsButtonList()
        {
            // The command is static, so every instance shares it; the item to close is carried by
            // the command parameter rather than by the list.
            CloseItemCommand = new DelegateCommand(CloseItemCommandExecute);
            // The default style key is a resource key string rather than the type, with the
            // Inherits flag set on the metadata.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(TabControlItemsButtonList), new FrameworkPropertyMetadata("TabControlItemsButtonListStyle", FrameworkPropertyMetadataOptions.Inherits));
        }

        public static ICommand CloseItemCommand;
        private static void CloseItemCommandExecute(object parameter)
        {
            // Any parameter that is not a UIFormBase, including null, makes the command do
            // nothing.
            UIFormBase form = parameter as UIFormBase;
            if (form != null)
            {
                form.Close();
            }
        }
    }
}
