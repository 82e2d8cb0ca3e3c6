using System.Windows;
using Lanlavik.Windows.Controls;

namespace Lanlavik.Windows
{
    /// <summary>
    /// Gère l'indicateur de mode développeur de l'application.
    /// </summary>
    public static class DevModeHelper
    {
        /// <summary>
        /// Identifie la propriété attachée IsDevMode, héritée par les éléments enfants.
        /// </summary>
        public static readonly DependencyProperty IsDevModeProperty = DependencyProperty.RegisterAttached("IsDevMode", typeof(bool), typeof(ApplicationControlBase), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits));
    }
}
