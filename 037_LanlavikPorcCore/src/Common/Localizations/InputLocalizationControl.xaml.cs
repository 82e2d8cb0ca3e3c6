using Lanlavik.Windows;

namespace Lanlavik.Porc.Core.Common.Localizations
{
    /// <summary>
    /// Saisie d'une localisation (son code), contenue par le formulaire d'ajout d'une localisation.
    /// </summary>
    public partial class InputLocalizationControl : UIControl
    {
        public InputLocalizationControl()
        {
            InitializeComponent();
        }
    }
}
