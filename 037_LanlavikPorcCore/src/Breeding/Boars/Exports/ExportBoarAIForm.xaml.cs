using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Threading;

using Lanlavik.ComponentModel;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;

namespace Lanlavik.Porc.Core.Breeding.Boars.Exports
{
    /// <summary>
    /// Interface utilisateur affichant le formulaire d'export des verrats de vivant.
    /// </summary>
    [UIFormProxyOpenerCategoryAttribute(UIFormProxyOpenerCategory.CallerParam, "L'appelant doit fournir l'identifiant du référentiel")]
    public partial class ExportBoarAIForm : Lanlavik.Progiciel.Windows.UIForm
    {
        /// <summary>
        /// Valid only after InitializeModule has run; before that the cast works on a null module.
        /// </summary>
        public ExportBoarAIModule Module => (ExportBoarAIModule)this.InternalModule;
        /// <summary>
        /// Abstraction Lanlavik.Windows : initialisation du module associé.
        /// </summary>
        private void InitializeModule()
        {
            // The module must exist before the constructor reads Module.WizardManager.
            this.InternalModule = UIModuleFactory.CreateModule<ExportBoarAIModule>();
        }

        /// <summary>
        /// The default DialogHostWithBorder value.
        /// </summary>
        public override bool DialogHostWithBorder => false;

        /// <summary>
        /// The default IsScrollable value.
        /// </summary>
        public override bool IsScrollableDefault => false;

        /// <summary>
        /// Constructeur du formulaire, permettant une initialisation par défaut.
        /// </summary>
        public ExportBoarAIForm() : base()
        {
            // Creates xExportWizard, which must exist before it is wired below.
            this.InitializeComponent();
            this.InitializeModule();

            // Subscribed before any caller parameters arrive, so the reference source is set up as
            // soon as they do.
            this.PrepareParamChanged += this.ExportBreedingForm_PrepareParamChanged;
            // The wizard runs on the module's manager, so Module must already be built here.
            this.xExportWizard.Manager = this.Module.WizardManager;
            this.xExportWizard.Finished += ExportWizard_Finished;
        }

        private void ExportBreedingForm_PrepareParamChanged(object sender, ParamChangeEventArgs e)
        {
            // If the reference source cannot be set up, closing is queued on the dispatcher
            // instead of done inside the parameter event.
            if (!this.Module.InitializeRepository(e.Param as Guid?, null))
                this.Dispatcher.BeginInvoke(new Action(() =>
                {
                    this.Close();
                }), DispatcherPriority.Normal);
        }

        /// <summary>
        /// Maps the wizard outcome onto the form result: a cancelled wizard gives Cancel, any other
        /// finish gives Ok.
        /// </summary>
        private void ExportWizard_Finished(object sender, WizardFinishedRoutedEventArgs e)
        {
            this.DialogResult = e.IsCanceled ? DialogResult.Cancel : DialogResult.Ok;
        }
    }
}
