/*
 * Provides the code-behind for a window that edits connection string settings through a
 * ConnectionStringEditorModule. The constructor builds the UI, creates the module and wires two
 * handlers. When the window closes, the module's EndEdit runs. The Open command lets the user pick
 * a configuration file whose path is handed to the module.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Lanlavik.Data;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using MessageBox = Lanlavik.Windows.MessageBox;
using Microsoft.Win32;

namespace Lanlavik.Zenrolin.Common
{
    /// <summary>
    /// Describes the logic between the GUI and the Module
    /// </summary>
    public partial class ConnectionStringEditorForm : UIForm
    {
        #region InitializeModule

        private void InitializeModule()
        {
            // The module is kept only in InternalModule, and the Module property reads it back
            // with a cast, so this must run before any handler touches Module.
            this.InternalModule = UIModuleFactory.CreateModule<ConnectionStringEditorModule>();
        }

        /// <summary>
        /// Gets the module.
        /// </summary>
        public ConnectionStringEditorModule Module
        {
            get { return (ConnectionStringEditorModule)this.InternalModule; }
        }
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="ConnectionStringEditorForm"/> class.
        /// </summary>
        public ConnectionStringEditorForm()
        {
            InitializeComponent();
            InitializeModule();
            this.Closing += new System.ComponentModel.CancelEventHandler(ConnectionStringEditorForm_Closing);
            this.CommandBindings.Add(new CommandBinding(ApplicationCommands.Open, OpenConfigFileExecute,OpenConfigFileCanExecute));
        }

        private void ConnectionStringEditorForm_Closing(object sender, CancelEventArgs e)
        {
            Module.EndEdit();
        }

        private void OpenConfigFileCanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // The Open command is always enabled, so any control bound to ApplicationCommands.Open
            // in this window stays active.
            e.CanExecute = true;
        }

        private void OpenConfigFileExecute(object sender, ExecutedRoutedEventArgs e)
        {
            bool? res = null;

            var dialog = new OpenFileDialog();

            dialog.Filter = ApplicationResources.Instance.GetString("Common.ConnectionStringEditorForm.ConfigurationFilesFilter");
            dialog.CheckFileExists = true;

            res = dialog.ShowDialog();

            // ShowDialog returns a nullable bool, and only true (the user confirmed a file)
            // updates FilePath; cancelling or a null result leaves the previous path unchanged.
            if (res != null && res.Value)
            {
                Module.FilePath = dialog.FileName;
            }
        }
    }
}
