/*
 * Proxy for the sow input-delay preference form, which the base class locates only through
 * "PO.Core.UI" and the form's full type name string.
 */
using Lanlavik.Windows;

namespace Lanlavik.Porc.Core.Breeding.Results.SowInputDelays.Preferences
{
    public class InputPreferenceSowInputDelayFormProxy : UIFormProxy<InputPreferenceSowInputDelayFormProxy>
    {
        public InputPreferenceSowInputDelayFormProxy()
            : base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Results.SowInputDelays.Preferences.InputPreferenceSowInputDelayForm")
        { }
    }
}
