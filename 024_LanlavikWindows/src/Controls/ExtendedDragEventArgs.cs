using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Provide data regarding which items are being dragged and dropped.
    /// La propriété <see cref="Data" /> permet de définir les donnees circulant lors de la DragNdrop.
    /// La propriété <see cref="AllowedEffects" /> permet de définir quels sont les opérations autorisées sur ces données.
    /// </summary>
    public class ExtendedDragEventArgs : EventArgs
    {
        #region Fields

        private readonly ReadOnlyCollection<object> _selectedItems;
        private object _data;
        /// <summary>
        /// Starts at DragDropEffects.None until a handler sets it.
        /// </summary>
        private DragDropEffects _allowedEffects;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// The selection is wrapped, not copied. Later changes to the source list are visible
        /// through SelectedItems, and a null list throws.
        /// </summary>
        internal ExtendedDragEventArgs(IList<object> selectedItems)
        {
            _selectedItems = new ReadOnlyCollection<object>(selectedItems);
        }

        #endregion Constructors

        public object Data
        {
            get
            {
                return _data;
            }
            set
            {
                _data = value;
            }
        }
        public DragDropEffects AllowedEffects
        {
            get
            {
                return _allowedEffects;
            }
            set
            {
                _allowedEffects = value;
            }
        }

        public ReadOnlyCollection<object> SelectedItems
        {
            get
            {
                return _selectedItems;
            }
        }
    }
}
