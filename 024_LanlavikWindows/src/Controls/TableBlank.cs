#region Référence

#endregion

namespace Lanlavik.Windows.Controls
{
    #region Classe

#pragma warning disable 1591

    /// <summary>
    /// Permet de contenir une cellule du TableLayout  vide
    /// </summary>    	
    public class TableBlank : System.Windows.UIElement
    {
        #region Accessors

        #endregion

        #region Events

        #endregion

        #region Constructors

        /// <summary>
        /// Placeholder child that takes up a cell so later children move to the next column.
        /// </summary>
        public TableBlank()
            : base()
        {

        }
        #endregion
    }

#pragma warning restore 1591

    #endregion

}//fin du namespace
