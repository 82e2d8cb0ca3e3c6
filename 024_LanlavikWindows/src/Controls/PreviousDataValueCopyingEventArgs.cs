using System;

namespace Lanlavik.Windows.Controls
{
    public class PreviousDataValueCopyingEventArgs : EventArgs
    {
        #region Fields

        /// <summary>
        /// Defaults to false, so the grid retrieves the value itself unless a handler sets this to
        /// true.
        /// </summary>
        private Boolean _handled = false;
        private Microsoft.Windows.Controls.DataGridColumn _lostFocusColumn;
        private readonly Microsoft.Windows.Controls.DataGridColumn _currentColumn;
        private readonly Object _currentItem;

        private readonly Object _previousItem;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Hidden so the readonly column and items can only be supplied through the internal
        /// constructor.
        /// </summary>
        private PreviousDataValueCopyingEventArgs() { }

        /// <summary>
        /// The lost-focus column starts equal to the current column. A handler may redirect it
        /// through LostFocusColumn to copy from a different column.
        /// </summary>
        internal PreviousDataValueCopyingEventArgs(Microsoft.Windows.Controls.DataGridColumn currentColumn, Object currentItem, Object previousItem)
        {
            _currentColumn = currentColumn;
            _lostFocusColumn = currentColumn;
            _currentItem = currentItem;
            _previousItem = previousItem;
        }

        #endregion Constructors

        /// <summary>
        /// Retourne ou définit la valeur d'un booléen qui indique si le gestionnaire d'evenement aura traité la logique de récuperation de la valeur de la donnee
        /// ou si il souhaite deleguer, a la datagrid, le soin de récuperer la valeur d'affichage de la donnee lors du rendermenct de la cellule.
        /// TRUE si le gestionnaire indique lui meme la logique de récuperation et definition de la valeur de la donnee.
        /// FALSE Si le gestionnaire souhaite deleguer a la grille la récupération de la valeur de la donnee.
        /// </summary>
        public Boolean Handled
        {
            get
            {
                return _handled;
            }
            set
            {
                _handled = value;
            }
        }

        /// <summary>
        /// Retourne l'objet reference correspondant a la ligne sur laquelle le focus est géré par la grille.
        /// C'est donc l'item de destination.
        /// </summary>
        public Object CurrentItem
        {
            get { return _currentItem; }
        }

        /// <summary>
        /// Retourne l'object reference correspondant a la ligne sur laquelle le focus a perdu le focus par la grille.
        /// C'est donc l'item d'origine.
        /// </summary>
        public Object PreviousItem
        {
            get { return _previousItem; }
        }

        /// <summary>
        /// Retourne la colonne correspondant a la cellule courante gerer par la grille au moment de l'execution de l'event.
        /// Autrement dit, la cellule qui vient de recevoir le focus.
        /// </summary>
        public Microsoft.Windows.Controls.DataGridColumn CurrentColumn
        {
            get { return _currentColumn; }
        }

        /// <summary>
        /// Retourne la colonne correspondant a celle ayant perdu le focus.
        /// Les donnees sont copiées de cette colonne. Il s'agit donc de la colonne d'origine.
        /// </summary>
        public Microsoft.Windows.Controls.DataGridColumn LostFocusColumn
        {
            get { return _lostFocusColumn; }
            set { _lostFocusColumn = value; }
        }
    }
}
