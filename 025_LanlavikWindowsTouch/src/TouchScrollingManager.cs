using System.Windows;
using System.Windows.Controls;

namespace Lanlavik.Windows.Touch
{
    /// <summary>
    /// Gestionnaire de scrolling au doigt
    /// </summary>
    public static class TouchScrollingManager
    {
        #region IsTouchScrollingEnabled

        /// <summary>
        /// Définit la valeur de la propriété attachée IsTouchScrollingEnabled pour l'élément spécifié
        /// </summary>
        /// <param name="element">Element dont la propriété attachée est à définir</param>
        /// <param name="value">La nouvelle valeur de la propriété attachée IsTouchScrollingEnabled</param>
        public static void SetIsTouchScrollingEnabled(DependencyObject element, bool value)
        {
            element.SetValue(IsTouchScrollingEnabledProperty, value);
        }

        /// <summary>
        /// Obtient la valeur de la propriété attachée IsTouchScrollingEnabled pour l'élément spécifié
        /// </summary>
        /// <param name="element">Element dont la propriété attachée est à retourner</param>
        public static bool GetIsTouchScrollingEnabled(DependencyObject element)
        {
            return (bool)element.GetValue(IsTouchScrollingEnabledProperty);
        }

        /// <summary>
        /// DependencyProperty "attachée" IsTouchScrollingEnabled pour activer le scrolling au doigt sur un ScrollViewer.
        /// Pour une utilisation en XAML.
        /// </summary>
        public readonly static DependencyProperty IsTouchScrollingEnabledProperty = DependencyProperty.RegisterAttached(
            "IsTouchScrollingEnabled",
            typeof(bool),
            typeof(TouchScrollingManager),
            new FrameworkPropertyMetadata(false, new PropertyChangedCallback(OnIsTouchScrollingEnabledChanged)));

        /// <summary>
        /// Only a ScrollViewer is attached, and only when the value becomes true. Setting it back
        /// to false does nothing here.
        /// </summary>
        private static void OnIsTouchScrollingEnabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ScrollViewer scrollViewer = d as ScrollViewer;
            if (scrollViewer != null && (bool)e.NewValue)
                Behavior.TouchBehaviorFactory.AttachBehavior(scrollViewer);
        }

        #endregion
    }
}
