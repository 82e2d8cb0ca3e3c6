using System;
using System.Windows;
using Lanlavik.Progiciel.Windows;
using Lanlavik.Windows;
using Lanlavik.Windows.Controls;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Host;

namespace Lanlavik.Porc.Core.Breeding.Imports.ImportBreedings
{
    /// <summary>
    /// Formulaire d'import d'élevage
    /// </summary>
    public partial class ImportBreedingForm : UIForm
    {
        #region Initialize
        /// <summary>
        /// Initialisation du module
        /// </summary>
        private void InitializeModule()
        {
            // Appel du module
            InternalModule = UIModuleFactory.CreateModule<ImportBreedingModule>();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Recupération du module courant
        /// </summary>
        public ImportBreedingModule Module
        {
            get { return (ImportBreedingModule)InternalModule; }
        }

        /// <summary>
        /// Mode par défaut pour la gestion de l'affichage d’UI Scrollable.
        /// </summary>
        public override bool IsScrollableDefault
        {
            get { return false; }
        }

        /// <summary>
        /// Booléen déterminant si un bord doit être affiché autour de la sous-fenêtre.
        /// </summary>
        public override Boolean DialogHostWithBorder
        {
            get { return false; }
        }
        #endregion
        #region Constructors
        /// <summary>
        /// Constructeur
        /// </summary>
        public ImportBreedingForm()
        {
            InitializeComponent();
            InitializeModule();

            // The wizard's logic can end the dialog through the module's Close event,
            // independently of the wizard finishing.
            Module.Close += Module_Close;
            xImportWizard.Finished += ImportWizard_Finished;
            // The module must exist before this line, since the wizard is driven by the module's
            // manager.
            xImportWizard.Manager = Module.WizardManager;

            // Other open windows must close before the import starts; if any refuses, this form
            // closes itself too.
            if (!UIManager.CloseAll())
            {
                // Close is posted to the dispatcher rather than called directly, because the form
                // is still being constructed and not yet shown.
                Dispatcher.BeginInvoke(new Action(() => { Close(); }), System.Windows.Threading.DispatcherPriority.Normal);
            }
        }
        #endregion

        #region Private Methods
        private void ImportWizard_Finished(object sender, WizardFinishedRoutedEventArgs e)
        {
            // A cancelled wizard yields Cancel; any other finish counts as Ok.
            DialogResult = e.IsCanceled ? Lanlavik.Windows.DialogResult.Cancel : Lanlavik.Windows.DialogResult.Ok;
        }

        void Module_Close(object sender, EventArgs e)
        {
            Close();
        }
        #endregion
    }
}
