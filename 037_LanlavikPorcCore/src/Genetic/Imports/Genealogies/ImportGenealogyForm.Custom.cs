/*
 * Hosts an import wizard in a dialog form backed by an ImportGenealogyModule, either passed in by
 * the caller or created by a factory. The constructor builds the controls, initializes the module
 * and then gives the module's wizard manager to the wizard. When the wizard finishes, the dialog
 * result shows whether it was canceled.
 */
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
namespace Lanlavik.Porc.Core.Genetic.Imports.Genealogies
{
    public partial class ImportGenealogyForm
    {
        private void InitializeModule()
        {
            InternalModule = UIModuleFactory.CreateModule<ImportGenealogyModule>();
        }

        /// <summary>
        /// The cast throws InvalidCastException if the constructor was given a module of another
        /// type.
        /// </summary>
        public ImportGenealogyModule Module => (ImportGenealogyModule)InternalModule;

        public override bool DialogHostWithBorder => false;

        public override bool IsScrollableDefault => false;

        #region Constructors

        public ImportGenealogyForm()
            : this(null)
        {
        }

        public ImportGenealogyForm(IUIModule module)
        {
            InitializeComponent();

            if (module == null)
            {
                InitializeModule();
            }
            else
            {
                InternalModule = module;
            }

            // The module is initialized before its WizardManager is read below.
            Module.Initialize();
            xImportWizard.Finished += XImportWizard_Finished;
            xImportWizard.Manager = Module.WizardManager;
        }

        private void XImportWizard_Finished(object sender, WizardFinishedRoutedEventArgs e)
        {
            DialogResult = e.IsCanceled ? DialogResult.Cancel : DialogResult.OK;
        }

        #endregion
    }
}
