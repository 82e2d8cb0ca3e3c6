using Lanlavik.Reporting.Data.NativeReport;

namespace Lanlavik.Reporting.Designing
{
    /// <summary>
    /// Paramétres du designer de rapport.
    /// </summary>
    public class DesignerSettings
    {
        #region Properties

        /// <summary>
        /// Paramétres du designer.
        /// </summary>
        internal DesignerInterfaceSettings DesignerInterfaceSettings { get; set; }

        /// <summary>
        /// Indique si il faut l'action d'affichage du printer
        /// </summary>
        public bool ShowPrinterAction { get; set; }

        /// <summary>
        /// Indique si il faut afficher ou non la grille
        /// </summary>
        public bool ShowGrid { get; set; }

        /// <summary>
        /// Le pas de la grille en x
        /// </summary>
        public double GridStepX { get; set; }

        /// <summary>
        /// Le pas de la grille en y
        /// </summary>
        public double GridStepY { get; set; }

        /// <summary>
        /// Type de design
        /// </summary>
        public ReportDesignType ReportDesignType { get; set; }

        /// <summary>
        /// Indique si il faut créer un nouveau rapport vide, sans lancer le designeur sur ce rapport, car le designeur va s'ouvrire sur le rapport du runtime.
        /// </summary>
        public bool CreateReportWithoutShowDesigner { get; set; }

        /// <summary>
        /// Indique si il faut afficher le designeur en modal si il est ouvert.
        /// </summary>
        public bool ShowModal { get; set; }
        #endregion

        #region Constructor

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public DesignerSettings() {
            // Defaults: printer action and grid are hidden, and the grid step is 0 in both
            // directions.
            ShowPrinterAction = false;
            ShowGrid = false;
            GridStepX = 0.0;
            GridStepY = 0.0;
            // A new designer opens in Design mode unless told otherwise.
            ReportDesignType = ReportDesignType.Design;
            CreateReportWithoutShowDesigner = false;
            // The designer is modal by default; only turning this off gives a non-modal window.
            ShowModal = true;
        }
        #endregion

    }
}
