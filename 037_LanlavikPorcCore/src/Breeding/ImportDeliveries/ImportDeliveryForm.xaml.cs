/*
 * Hosts the delivery import wizard in a dialog, and turns the wizard's finish into the dialog
 * result. The module is either built here or supplied by the caller. Each case gets its own
 * navigation right. The wizard's manager is taken from the module only after the module is set.
 */
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Rights;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Porc.Core.Breeding.ImportDeliveries
{
    /// <summary>
    /// Interaction logic for ImportDeliveryForm.xaml
    /// </summary>
    public partial class ImportDeliveryForm
    {
        #region Code spécifique module
        private void InitializeModule()
        {
            InternalModule = UIModuleFactory.CreateModule<ImportDeliveryModule>();
        }

        public ImportDeliveryModule Module
        {
            // The cast throws if the constructor was given a module of another type.
            get { return (ImportDeliveryModule)InternalModule; }
            set { InternalModule = value; }
        }
        #endregion
        public override bool IsScrollableDefault
        {
            get
            {
                return false;
            }
        }
        public override bool DialogHostWithBorder
        {
            get
            {
                return false;
            }
        }
        public ImportDeliveryForm()
            : this(null)
        {
        }
        public ImportDeliveryForm(IUIModule module)
        {
            InitializeComponent();

            // INITIALISATION DU FORM 
            if (module == null)
            {
                InitializeModule();
                // A module built here gets write rights, while one passed in is only read.
                Module.NavigationRightType = RightType.Write;
            }
            else
            {
                InternalModule = module;
                Module.NavigationRightType = RightType.Read;
            }

            xImportWizard.Finished += ImportWizard_Finished;
            // This must follow module setup, since Module reads InternalModule.
            xImportWizard.Manager = Module.WizardManager;
        }

        private void ImportWizard_Finished(object sender, WizardFinishedRoutedEventArgs e)
        {
            // Any finish that is not canceled closes the dialog as OK.
            DialogResult = e.IsCanceled ? Lanlavik.Windows.DialogResult.Cancel : Lanlavik.Windows.DialogResult.OK;
        }
    }
}
