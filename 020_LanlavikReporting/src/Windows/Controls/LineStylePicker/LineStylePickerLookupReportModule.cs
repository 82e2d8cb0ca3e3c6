/*
 * Supplies the line styles offered by the line-style picker lookup. The list is built once and
 * cached: Continuous comes first, Unknown second, then the other LineStyle values in the order
 * System.Enum.GetValues returns them, with Inherit left out.
 */
using System.Collections.Generic;
using Lanlavik.Windows.Lookups;
using Lanlavik.Reporting.Data.ReportDescription.Graphic;

namespace Lanlavik.Reporting.Windows.Controls.LineStylePicker
{
    /// <summary>
    /// Module de lookup du composant de sélection du style de ligne
    /// </summary>
    public class LineStylePickerLookupReportModule : EnumLookupModule<LineStylePickerLookupReportModule,LineStyle>
    {
        #region fields
        /// <summary>
        /// Stays null until the first LoadValues call fills it; later calls reuse it.
        /// </summary>
        private List<LineStyle> _lineStyles = null;
        #endregion fields

        #region methods
        /// <summary>
        /// Chargement des styles de lignes
        /// </summary>
        /// <returns>Les valeurs des styles de lignes</returns>
        protected override IEnumerable<LineStyle> LoadValues()
        {
            if ( this._lineStyles == null )
            {
                this._lineStyles = new List<LineStyle>();
                this._lineStyles.Add( LineStyle.Continuous );
                this._lineStyles.Add( LineStyle.Unknown );
                // The two styles already added are skipped here so each appears only once.
                foreach ( LineStyle lineStyle in System.Enum.GetValues( typeof( LineStyle ) ) )
                {
                    if ( lineStyle != LineStyle.Continuous && lineStyle != LineStyle.Unknown && lineStyle != LineStyle.Inherit )
                    {
                        this._lineStyles.Add( lineStyle );
                    }
                }
            }
            // Every call after the first returns this same list instance.
            return this._lineStyles;
        }
        #endregion methods
    }
}
