using System.Windows;
using System.Windows.Media;

namespace Lanlavik.Windows.Input
{
    #region ChooseColor command

    /// <summary>
    /// Représente une action permettant de choisir une couleur.
    /// </summary>
    public class ChooseColorAction : Action
    {
        /// <summary>
        /// Constructeur
        /// </summary>
        public ChooseColorAction()
        {
            // CommandParameter starts as the default color, Black, because the change callback
            // does not run for the default value.
            CommandParameter = CurrentColor;
        }

        #region Proprietés

        /// <summary>
        /// Couleur courante. Sera utilisée comme paramètre de la commande.
        /// </summary>
        public Color CurrentColor
        {
            get { return (Color)GetValue(CurrentColorProperty); }
            set { SetValue(CurrentColorProperty, value); }
        }

        /// <summary>
        /// Identifie la propriété de dépendance <see cref="CurrentColor"/>.
        /// </summary>
        public static readonly DependencyProperty CurrentColorProperty =
            DependencyProperty.Register("CurrentColor", typeof(Color), typeof(ChooseColorAction),
            new UIPropertyMetadata(System.Windows.Media.Colors.Black, CurrentColor_PropertyChanged));

        #endregion

        private static void CurrentColor_PropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            ChooseColorAction action = (ChooseColorAction)obj;
            // Every color change also executes the command right away, if it can run; nothing runs
            // while Command is null.
            action.CommandParameter = e.NewValue;
            // CanExecute is checked with null while Execute receives the new color, so the command
            // cannot refuse a particular color.
            if (action.Command != null && action.Command.CanExecute(null))
            {
                action.Command.Execute(e.NewValue);
            }
        }
    }

    #endregion
}
