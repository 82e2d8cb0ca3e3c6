using System.Diagnostics.CodeAnalysis;
using Lanlavik.Windows;

namespace Lanlavik.Porc.Core.Common.Localizations
{
    /// <summary>
    /// Logique d'interaction pour FilterLocalizationControl.xaml
    /// </summary>
    public partial class FilterLocalizationControl : UIControl
    {
        /// <summary>
        /// Instantiate a new instance
        /// </summary>
        public FilterLocalizationControl()
        {
            // Builds the XAML tree; the named parts such as xFilterSubStageTypes and
            // xFilterVisible are null until this runs.
            InitializeComponent();
        }
    }
}
