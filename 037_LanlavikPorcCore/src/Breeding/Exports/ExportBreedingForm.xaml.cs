/*
 * Hosts an export wizard in a dialog form backed by an ExportBreedingModule. The constructor
 * creates the module, hands its wizard manager to the wizard and subscribes to parameter and
 * finish events. When the caller's parameter arrives, the repository is initialized from it, and
 * the form closes if that fails. Finishing the wizard sets the dialog result.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using Lanlavik.ComponentModel;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;

namespace Lanlavik.Porc.Core.Breeding.Exports
{
    [UIFormProxyOpenerCategory(UIFormProxyOpenerCategory.CallerParam, "L'appelant doit fournir l'identifiant du référentiel")] 
    public partial class ExportBreedingForm
    {
        private void InitializeModule()
        {
            InternalModule = UIModuleFactory.CreateModule<ExportBreedingModule>();
        }
        public new ExportBreedingModule Module
        {
            get
            {
                // The cast holds because InitializeModule stores an ExportBreedingModule in
                // InternalModule.
                return (ExportBreedingModule)base.InternalModule;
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
        { get { return false; } }

        public ExportBreedingForm()
        {
            // InitializeComponent runs first so xExportWizard exists, and the module must exist
            // before its WizardManager is read below.
            InitializeComponent();
            this.InitializeModule();
            this.PrepareParamChanged += this.ExportBreedingForm_PrepareParamChanged;
            this.xExportWizard.Manager = this.Module.WizardManager;
            this.xExportWizard.Finished += this.ExportWizard_Finished;
        }

        /// <summary>
        /// Initialise le référentiel à partir du paramètre fourni
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExportBreedingForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            // Any parameter that is not a Guid, null included, leaves the id null, and
            // initialization is still attempted with it.
            Guid? repositoryId = null;
            if (e.Param is Guid)
            {
                repositoryId = (Guid)e.Param;
            }

            if (!this.Module.InitializeRepository(repositoryId, null))
            {
                // Closing is queued on the dispatcher rather than done inline, so it runs after
                // the current parameter handling returns.
                this.Dispatcher.BeginInvoke((Action)(() =>
                {
                    this.Close();
                }), DispatcherPriority.Normal);
                return;
            }
        }

        /// <summary>
        /// Permet de gérer la fin de l'assistant
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExportWizard_Finished(object sender, WizardFinishedRoutedEventArgs e)
        {
            // A canceled wizard gives Cancel; every other finish gives OK.
            this.DialogResult = e.IsCanceled ? DialogResult.Cancel : DialogResult.OK;
        }
    }
}
