using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows.Data;

namespace Lanlavik.Porc.Core.Common.ImportDatabases
{
    /// <summary>
    /// Database migration form (opened through <see cref="ToolsImportDatabaseFormProxy"/>); the module does the work.
    /// </summary>
    public partial class ToolsImportDatabaseForm : UIForm
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ToolsImportDatabaseForm"/> class.
        /// </summary>
        public ToolsImportDatabaseForm()
        {
            InitializeComponent();

            InitializeModule();
        }

        /// <summary>
        /// Initialize the module of this Form
        /// </summary>
        private void InitializeModule()
        {
            InternalModule = UIModuleFactory.CreateModule<ToolsImportDatabaseModule>();
        }

        /// <summary>
        /// Gets or sets the module.
        /// </summary>
        public ToolsImportDatabaseModule Module
        {
            get { return (ToolsImportDatabaseModule)InternalModule; }
            set { InternalModule = value; }
        }
    }
}
