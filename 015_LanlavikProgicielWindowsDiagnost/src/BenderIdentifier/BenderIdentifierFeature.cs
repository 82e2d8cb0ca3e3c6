using System.Windows;
using Lanlavik.Windows.Diagnostics;

namespace Lanlavik.Progiciel.Windows.Diagnostics.BenderIdentifier
{
    /// <summary>
    /// Diagnostic disposant d'un bouton et d'un menu déroulant afin de permettre de lancer une fenêtre de diagnostic
    /// </summary>
    public class BenderIdentifierFeatures : ToolBarDropDownButtonDiagnosticFeatureBase
    {
        #region Constructeurs
        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="BenderIdentifierFeatures"/>.
        /// </summary>
        public BenderIdentifierFeatures()
        {
            // Assignation du groupe de boutons du diagnostic
            // Pour l'instant, compatible seulement avec DiagnosticFeatureGroupKind.Test.
            this.RibbonGroup = DiagnosticFeatureGroupKind.Test;

            // Assignation du titre du diagnostic
            this.ButtonTitle = "//DiagnosticFeatureResources.Common.BenderIdentifierHeader";

            // Assignation de la bulle de tooltip du diagnostic
            this.ButtonTooltip = "//DiagnosticFeatureResources.Common.BenderIdentifierHelpHeader";

            // Assignation de l'icône du diagnostic
            this.ButtonIcon = Application.Current.Resources["IconeFlatLoupe"] as System.Windows.Media.ImageSource;

            // Ajout des fonctionnalités génériques dans le menu déroulant
            this.Register(new ControlTargeterFeature());
            this.Register(new ScanAllFeature());
        }
        #endregion
    }

    /// <summary>
    /// Diagnostic intégré dans le menu déroulant "Bender Identifier", correspond au targetting des contrôles
    /// </summary>
    class ControlTargeterFeature : ToolBarButtonDiagnosticFeatureBase
    {
        /// <summary>
        /// Toggle state. When false, no targeter is running, so the next click builds a fresh
        /// analyzer.
        /// </summary>
        private bool _isTargeterActivated;

        /// <summary>
        /// Kept between clicks so the deactivating click stops the same analyzer that was
        /// activated.
        /// </summary>
        private VisualTreeAnalyzer _visualTreeAnalyzer;

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="ControlTargeterFeature"/>.
        /// </summary>
        public ControlTargeterFeature()
        {
            // Assignation du groupe de boutons du diagnostic
            // Pour l'instant, compatible seulement avec DiagnosticFeatureGroupKind.Test.
            this.RibbonGroup = DiagnosticFeatureGroupKind.Test;

            // Assignation du titre du diagnostic
            this.ButtonTitle = "//DiagnosticFeatureResources.Common.BenderIdentifierHeader";

            // Assignation de la bulle de tooltip du diagnostic
            this.ButtonTooltip = "//DiagnosticFeatureResources.Common.BenderIdentifierHelpHeader";

            // Assignation de l'icône du diagnostic
            this.ButtonIcon = Application.Current.Resources["IconeRechercher"] as System.Windows.Media.ImageSource;
        }

        #region Méthodes
        /// <summary>
        /// Diagnostic à exécuter lors du clic sur le bouton de la feature. 
        /// </summary>
        /// <param name="commandParameter">Paramètre associé à la feature passé à l'appel de l'interne 'Execute' de la classe 'ToolBarButtonDiagnosticFeatureBase'.</param>
        public override void OnCommandExecuted(object commandParameter)
        {
            if (!_isTargeterActivated)
            {
                // A new analyzer is built on every activation. The earlier one, if any, was
                // already deactivated by the else branch.
                _visualTreeAnalyzer = new VisualTreeAnalyzer(new UIAccess.Wpf.WpfUIAccessor(),false);
                _visualTreeAnalyzer.ActivateTargeter();
                _isTargeterActivated = true;
            }
            else
            {
                // This branch only runs after an activating click, so _visualTreeAnalyzer is
                // always set here.
                _visualTreeAnalyzer.DeactivateTargeter();
                _isTargeterActivated = false;
            }
        }
        #endregion
    }

    /// <summary>
    /// Outlines the mappable controls of every open window on one click, and removes those outlines
    /// on the next click.
    /// </summary>
    class ScanAllFeature : ToolBarButtonDiagnosticFeatureBase
    {
        private bool _isScannerActivated;
        private VisualTreeAnalyzer _visualTreeAnalyzer;

        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="ScanAllFeature"/>.
        /// </summary>
        public ScanAllFeature()
        {
            // Assignation du groupe de boutons du diagnostic
            // Pour l'instant, compatible seulement avec DiagnosticFeatureGroupKind.Test.
            this.RibbonGroup = DiagnosticFeatureGroupKind.Test;

            // Assignation du titre du diagnostic
            this.ButtonTitle = "//DiagnosticFeatureResources.Common.BenderIdentifierScanAllHeader";

            // Assignation de la bulle de tooltip du diagnostic
            this.ButtonTooltip = "//DiagnosticFeatureResources.Common.BenderIdentifierScanAllHelpHeader";

            // Assignation de l'icône du diagnostic
            this.ButtonIcon = Application.Current.Resources["IconeRechercher"] as System.Windows.Media.ImageSource;
        }

        #region Méthodes
        /// <summary>
        /// Diagnostic à exécuter lors du clic sur le bouton de la feature. 
        /// </summary>
        /// <param name="commandParameter">Paramètre associé à la feature passé à l'appel de l'interne 'Execute' de la classe 'ToolBarButtonDiagnosticFeatureBase'.</param>
        public override void OnCommandExecuted(object commandParameter)
        {
            // The analyzer is only created on the showing click. The cleaning click reuses the
            // analyzer that drew the outlines.
            if (!_isScannerActivated)
            { 
                _visualTreeAnalyzer = new VisualTreeAnalyzer(new UIAccess.Wpf.WpfUIAccessor(), false);
            }
            // The flag flips before the loop so the loop acts on the new state: odd clicks show,
            // even clicks clean.
            _isScannerActivated = !_isScannerActivated;

            // Application.Current.Windows is read at click time, so a window opened after the
            // showing click gets no outline.
            foreach(System.Windows.Window window in Application.Current.Windows)
            {
                if (_isScannerActivated)
                    _visualTreeAnalyzer.ShowAllMappableChildren(new UIAccess.Wpf.WpfUIItem() { VisualObject = window });
                else
                    _visualTreeAnalyzer.CleanAllMappableChildren(new UIAccess.Wpf.WpfUIItem() { VisualObject = window });
            }
        }
        #endregion
    }

    /// <summary>
    /// Diagnostic correspondant à la création d'une version du context de mappage 
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1812:AvoidUninstantiatedInternalClasses")]
    class CreateNewVersionFeature : ToolBarButtonDiagnosticFeatureBase
    {
        /// <summary>
        /// Initialise une nouvelle instance de la classe <see cref="CreateNewVersionFeature"/>.
        /// </summary>
        public CreateNewVersionFeature()
        {
            // Assignation du groupe de boutons du diagnostic
            // Pour l'instant, compatible seulement avec DiagnosticFeatureGroupKind.Test.
            this.RibbonGroup = DiagnosticFeatureGroupKind.Test;

            // Assignation du titre du diagnostic
            this.ButtonTitle = "//DiagnosticFeatureResources.Common.BenderIdentifierNewVersionHeader";

            // Assignation de la bulle de tooltip du diagnostic
            this.ButtonTooltip = "//DiagnosticFeatureResources.Common.BenderIdentifierNewVersionHelpHeader";

            // Assignation de l'icône du diagnostic
            this.ButtonIcon = Application.Current.Resources["IconeRechercher"] as System.Windows.Media.ImageSource;
        }

        #region Methodes
        /// <summary>
        /// Diagnostic à exécuter lors du clic sur le bouton de la feature. 
        /// </summary>
        /// <param name="commandParameter">Paramètre associé à la feature passé à l'appel de l'interne 'Execute' de la classe 'ToolBarButtonDiagnosticFeatureBase'.</param>
        public override void OnCommandExecuted(object commandParameter)
        {
            // Each click opens a separate non-modal window with its own view model. Show returns
            // at once.
            UI.CreateNewVersion createNewVersion = new UI.CreateNewVersion();
            UI.ViewModelCreateNewVersion dataContext = new UI.ViewModelCreateNewVersion();
            createNewVersion.DataContext = dataContext;
            createNewVersion.Show();
        }
        #endregion
    }
}
