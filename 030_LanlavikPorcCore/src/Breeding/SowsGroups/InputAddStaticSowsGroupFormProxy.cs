/*
 * Proxy for the form that adds a static sows group, which the base class receives only as
 * "PO.Core.UI" and a full type name.
 */
using Lanlavik.Windows;
using Lanlavik.ComponentModel;

namespace Lanlavik.Porc.Core.Breeding.SowsGroups
{
    public class InputAddStaticSowsGroupFormProxy : UIFormProxy<InputAddStaticSowsGroupFormProxy>
    {
        public InputAddStaticSowsGroupFormProxy()
            : base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.SowsGroups.InputAddStaticSowsGroupForm") { }
    }
}
