/*
 * Stands in for the license initialization input form, which is passed to the base as "PO.Core.UI"
 * and its full type name.
 */
using Lanlavik.Windows;

namespace Lanlavik.Porc.Core.Common.Initialization
{
    public class InputLicenseInitializationFormProxy : UIFormProxy<InputLicenseInitializationFormProxy>
    {
        public InputLicenseInitializationFormProxy()
            : base("PO.Core.UI", "Lanlavik.Porc.Core.Common.Initialization.InputLicenseInitializationForm") { }
    }
}
