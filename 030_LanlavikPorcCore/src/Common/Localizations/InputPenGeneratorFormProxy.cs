/*
 * Proxy for the pen generator input form, which is named to the base only by its module and full
 * type strings.
 */
using Lanlavik.Windows;

namespace Lanlavik.Porc.Core.Common.Localizations
{
    public class InputPenGeneratorFormProxy : UIFormProxy<InputPenGeneratorFormProxy>
    {
        public InputPenGeneratorFormProxy()
            : base("PO.Core.UI", "Lanlavik.Porc.Core.Common.Localizations.InputPenGeneratorForm") { }
    }
}
