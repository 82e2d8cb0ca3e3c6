/*
 * Modal dialog that edits a UIFormProxyOpenerParams bound as its DataContext and records whether
 * Go or Cancel closed it. ExtendedShowDialog shows the dialog and returns both the result and the
 * edited parameters. The category combo lists every category except Ignored, and the chosen image
 * folder is kept in a static field so the next dialog in the process starts with it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Controls;
using Button = System.Windows.Controls.Button;
using DialogResult = System.Windows.Forms.DialogResult;
using MessageBoxResult = System.Windows.MessageBoxResult;
using UserControl = System.Windows.Controls.UserControl;
using Window = System.Windows.Window;
using Lanlavik.ComponentModel;
using Lanlavik.Diagnostics;
using Lanlavik.Windows.Diagnostics;

namespace Lanlavik.Progiciel.Windows.Diagnostics.UIFormProxyOpener
{
    /// <summary>
    /// Interface logic of UIFormProxyOpenerParamsForm.xaml
    /// </summary>
    public partial class UIFormProxyOpenerParamsForm : Window
    {
        /// <summary>
        /// Static so the value survives between dialog instances; it stays empty until the user
        /// picks a folder.
        /// </summary>
        private static String _selectedFolderPath = String.Empty;
        /// <summary>
        /// Stays MessageBoxResult.None when the window is closed without either button, for example
        /// from the title bar.
        /// </summary>
        private MessageBoxResult _result;
        private UIFormProxyOpenerParams _param;

        /// <summary>
        /// Gets or sets the UIFormProxy params
        /// /!\ Don't set this property if you use ExtendedShowDialog method.
        /// </summary>
        public UIFormProxyOpenerParams Param
        {
            // Created lazily; the constructor reads it, so the DataContext is this default
            // instance, and a later assignment does not rebind the DataContext.
            get
            {
                if (_param == null)
                    _param = new UIFormProxyOpenerParams();

                return _param;
            }
            set
            {
                _param = value;
            }
        }

        /// <summary>
        /// Init a new instance.
        /// </summary>
        public UIFormProxyOpenerParamsForm()
        {
            InitializeComponent();
            DataContext = Param;
        }

        private void Go_Click(Object sender, RoutedEventArgs e)
        {
            _result = MessageBoxResult.OK;
            Close();
        }

        private void Cancel_Click(Object sender, RoutedEventArgs e)
        {
            _result = MessageBoxResult.Cancel;
            Close();
        }

        private void Window_Loaded(Object sender, RoutedEventArgs e)
        {
            var categories = new List<String>();
            // The list follows Enum.GetValues order, which is ascending by underlying value, and
            // the module compares the selected index with those integer values.
            foreach (UIFormProxyOpenerCategory category in Enum.GetValues(typeof(UIFormProxyOpenerCategory)).Cast<UIFormProxyOpenerCategory>().Where(x=> x !=  UIFormProxyOpenerCategory.Ignored))
            {
                FieldInfo fi = category.GetType().GetField(category.ToString());
                System.ComponentModel.DescriptionAttribute[] attributes = (System.ComponentModel.DescriptionAttribute[])fi.GetCustomAttributes(
                    typeof(System.ComponentModel.DescriptionAttribute), false);
                if (attributes != null && attributes.Length > 0)
                    categories.Add(attributes[0].Description);
                else
                    categories.Add(category.ToString());
            }

            cb_Categories.ItemsSource = categories;

            // Reapplies the folder chosen in an earlier dialog onto the new parameters.
            if (!String.IsNullOrWhiteSpace(_selectedFolderPath))
                Param.GeneratedImagesDirectory = _selectedFolderPath;
        }

        private void SelectDirectory_Click(Object sender, RoutedEventArgs e)
        {
            FolderBrowserDialog folderDialog = new FolderBrowserDialog();
            DialogResult folderDialogResult = folderDialog.ShowDialog();
            if (folderDialogResult == System.Windows.Forms.DialogResult.OK)
            {
                // Stored statically as well as on the parameters so that later dialogs reuse it.
                _selectedFolderPath = folderDialog.SelectedPath;
                Param.GeneratedImagesDirectory = _selectedFolderPath;
            }
        }

        /// <summary>
        /// Show the windows as a modal window with more datas in output.
        /// </summary>
        /// <param name="param">The UIFormProxy opener parameters.</param>
        ///  <returns>The result of this windows.</returns>
        public MessageBoxResult ExtendedShowDialog(out UIFormProxyOpenerParams param)
        {
            // Blocks until the window closes; the parameters are returned whatever the result.
            ShowDialog();
            param = Param;
            return _result;
        }
    }
}
