using System.Windows;
using System.Windows.Controls;

namespace Lanlavik.Windows.Touch
{
    /// <summary>
    /// Cadre du pavé numérique affiché dans un popup à côté de la zone de saisie.
    /// </summary>
    public class NumPadControlOnPopup : Border
    {
        public NumPadControlOnPopup()
        {
            InternalNumPadControl = new NumPadControl();
            Background = SystemColors.ControlBrush;
            BorderBrush = SystemColors.ActiveBorderBrush;
            BorderThickness = new Thickness(1);
            Padding = new Thickness(2);
            Child = InternalNumPadControl;
        }

        /// <summary>
        /// Le pavé numérique du cadre.
        /// </summary>
        public NumPadControl InternalNumPadControl { get; private set; }
    }
}
