/*
 * Proxy for the cockpit form, which is named only by its module and type strings.
 */
using Lanlavik.Windows;

namespace Lanlavik.Porc.Core.Common.Cockpits
{
    public class CockpitFormProxy : UIFormProxy<CockpitFormProxy>
    {
        public CockpitFormProxy()
            : base("PO.Core.UI", "Lanlavik.Porc.Core.Common.Cockpits.CockpitForm") { }
    }
}
