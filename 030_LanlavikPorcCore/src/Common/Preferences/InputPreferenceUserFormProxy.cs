/*
 * Stands in for the user preference input form, which is identified only by "PO.Core.UI" and its
 * full type name.
 */
using Lanlavik.Windows;

namespace Lanlavik.Porc.Core.Common.Preferences
{
    public class InputPreferenceUserFormProxy : UIFormProxy<InputPreferenceUserFormProxy>
    {
        public InputPreferenceUserFormProxy()
            : base("PO.Core.UI", "Lanlavik.Porc.Core.Common.Preferences.InputPreferenceUserForm") { }
    }
}
