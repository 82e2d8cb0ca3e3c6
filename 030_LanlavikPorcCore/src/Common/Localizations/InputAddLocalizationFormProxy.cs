/*
 * Proxy for the add-localization input form, which is identified only by its module string and
 * full type name.
 */
using Lanlavik.Windows;

namespace Lanlavik.Porc.Core.Common.Localizations
{
    public class InputAddLocalizationFormProxy : UIFormProxy<InputAddLocalizationFormProxy>
    {
        public InputAddLocalizationFormProxy()
            : base("PO.Core.UI", "Lanlavik.Porc.Core.Common.Localizations.InputAddLocalizationForm") { }
    }
}
