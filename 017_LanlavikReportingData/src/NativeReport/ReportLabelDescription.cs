namespace Lanlavik.Reporting.Data.NativeReport {
    /// <summary>
    /// Label sheet layout. All sizes and gaps are in native units, and the values default to 0.
    /// </summary>
    public class ReportLabelDescription {
        #region Properties
        public NativeReportLabelFormat LabelFormat {
            get;
            set;
        }

        /// <summary>
        /// Largeur d'une étiquette. (unité native)
        /// </summary>
        public int WidthPerLabel { 
            get;
            set; 
        }

        /// <summary>
        /// Hauteur d'une étiquette. (unité native)
        /// </summary>
        public int HeightPerLabel { 
            get;
            set; 
        }

        /// <summary>
        /// Etiquettes dont les dimensions sont exprimées en unités natives.
        /// </summary>
        public int HorizontalNumber {
            get;
            set;
        }

        /// <summary>
        /// Etiquettes dont les dimensions sont exprimées en unités natives.
        /// </summary>
        public int VerticalNumber {
            get;
            set;
        }

        /// <summary>
        /// Espace séparant les étiquettes dont les dimensions sont exprimées en unités natives.
        /// </summary>
        public int HorizontalGap {
            get;
            set;
        }

        /// <summary>
        /// Espace séparant les étiquettes dont les dimensions sont exprimées en unités natives.
        /// </summary>
        public int VerticalGap {
            get;
            set;
        } 
        #endregion Properties

        #region Constructors
        public ReportLabelDescription() {

        }
        #endregion Constructors

    }
}
