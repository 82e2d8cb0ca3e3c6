using System.Collections;
using System.Windows;
using System.Windows.Controls;
using Lanlavik.Windows;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Items buttons list
    /// </summary>
    public class ItemsButtonList : Lanlavik.Windows.UIControl
    {
        #region Construteur

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public ItemsButtonList() : base() { }

        #endregion

        #region Items d'affichage

        /// <summary>
        /// Dependency Property pour <see cref="Items"/>.
        /// </summary>
        public static readonly DependencyProperty ItemsProperty =
            DependencyProperty.Register("Items", typeof(IEnumerable), typeof(ItemsButtonList), new FrameworkPropertyMetadata((PropertyChangedCallback)null));

        /// <summary>
        /// Items à afficher
        /// </summary>
        public IEnumerable Items
        {
            get
            {
                // May return null when no items are assigned.
                return (IEnumerable)GetValue(ItemsProperty);
            }
            set
            {
                SetValue(ItemsProperty, value);
            }
        }

        /// <summary>
        /// Indicates if the Items Collection has at least two items
        /// </summary>
        public bool HasTwoOrMoreItems
        {
            // True only when the items are an ItemCollection; any other enumerable, even with many
            // elements, gives false.
            get
            {
                var items = this.Items as ItemCollection;
                // Count above one, so a single item or an empty collection gives false.
                return items != null && items.Count > 1;
            }
        }

        #endregion
    }
}
