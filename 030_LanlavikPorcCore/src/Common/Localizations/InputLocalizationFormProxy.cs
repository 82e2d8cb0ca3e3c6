/*
 * Stands in for the localization input form, which the base class receives only as "PO.Core.UI"
 * and a type name.
 */
using Lanlavik.Windows;

namespace Lanlavik.Porc.Core.Common.Localizations
{
    public class InputLocalizationFormProxy : UIFormProxy<InputLocalizationFormProxy>
    {
        public InputLocalizationFormProxy()
            : base("PO.Core.UI", "Lanlavik.Porc.Core.Common.Localizations.InputLocalizationForm") { }
    }
}
