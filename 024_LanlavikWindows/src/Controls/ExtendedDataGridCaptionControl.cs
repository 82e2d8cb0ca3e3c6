using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace Lanlavik.Windows.Controls
{
    /// <summary>
    /// Liste des légendes (<see cref="ExtendedDataGrid.Captions"/>) d'une grille, affichée dans un popup.
    /// </summary>
    internal class ExtendedDataGridCaptionControl : ItemsControl
    {
        /// <summary>
        /// Ouvre sous <paramref name="placementTarget"/> le popup des légendes de <paramref name="dataGrid"/> ; il se ferme au clic extérieur.
        /// </summary>
        internal static void ShowPopup(UIElement placementTarget, ExtendedDataGrid dataGrid)
        {
            var popup = new Popup
            {
                PlacementTarget = placementTarget,
                Placement = PlacementMode.Bottom,
                StaysOpen = false,
                Child = new ExtendedDataGridCaptionPopupControl { Content = new ExtendedDataGridCaptionControl { ItemsSource = dataGrid.Captions } }
            };
            popup.IsOpen = true;
        }
    }
}
