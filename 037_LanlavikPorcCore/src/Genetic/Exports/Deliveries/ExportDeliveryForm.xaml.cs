/*
 * Hosts an export wizard in a form. The constructor builds the UI, creates the module, binds the
 * wizard to the module's wizard manager and hooks two handlers. When a parameter is prepared, its
 * repository and delivery identifiers are passed to the module, and a failed initialization closes
 * the form. When the wizard finishes, its cancel flag becomes the form's dialog result.
 */
namespace Lanlavik.Porc.Core.Genetic.Exports.Deliveries
{
    using System;
    using System.Windows;

    using Lanlavik.Progiciel.Windows;
    using Lanlavik.Windows;
    using Lanlavik.Windows.Controls;
    using Lanlavik.Windows.Data;
    using System.Diagnostics.CodeAnalysis;

    public partial class ExportDeliveryForm : UIForm
    {
        /// <summary>
        /// Must run before anything reads Module, which casts the InternalModule assigned here.
        /// </summary>
        void InitializeModule()
        {
            this.InternalModule = UIModuleFactory.CreateModule<ExportDeliveryModule>();
        }

        new public ExportDeliveryModule Module
        {
            get
            {
                return (ExportDeliveryModule)base.InternalModule;
            }
        }

        public override bool DialogHostWithBorder
        {
            get
            {
                return false;
            }
        }

        public override bool IsScrollableDefault
        {
            get
            {
                return false;
            }
        }

        public ExportDeliveryForm()
        {
            this.InitializeComponent();
            // This runs after InitializeComponent so xExportWizard exists, and before the lines
            // below that read Module.WizardManager.
            this.InitializeModule();

            this.PrepareParamChanged += new EventHandler<ParamChangeEventArgs>(this.ExportDeliveryForm_PrepareParamChanged);
            this.xExportWizard.Manager = this.Module.WizardManager;
            this.xExportWizard.Finished += new EventHandler<WizardFinishedRoutedEventArgs>(this.ExportWizard_Finished);
        }

        private void ExportDeliveryForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            Guid? 
            repositoryId = null;
            Guid? 
            deliveryId = null;
            // A UIExportDeliveryFormParam supplies both identifiers, while a bare Guid supplies
            // only the delivery identifier and leaves repositoryId null. Any other value,
            // including null, throws.
            if (e.Param is UIExportDeliveryFormParam)
            {
                UIExportDeliveryFormParam editParam = (UIExportDeliveryFormParam)e.Param;
                repositoryId = editParam.RepositoryId;
                deliveryId = editParam.DeliveryId;
            }
            else
            {
                if (e.Param is Guid)
                {
                    deliveryId = (Guid)e.Param;
                }
                else
                {
                    throw new ArgumentException("Missing or incorrect repository identifier");
                }
            }

            if (!this.Module.InitializeRepository(repositoryId, deliveryId))
            {
                // BeginInvoke queues the close on the dispatcher, so it runs after this handler
                // has returned rather than inside it.
                this.Dispatcher.BeginInvoke(
                    new Action(
                        () =>
                        {
                            // Destroy the form
                            this.Close();
                        }));
            }
        }

        private void ExportWizard_Finished(object sender, WizardFinishedRoutedEventArgs e)
        {
            // Save dialog result for child forms
            this.DialogResult = e.IsCanceled ?
                Windows.DialogResult.Cancel:
                Windows.DialogResult.OK;
        }
    }
}
