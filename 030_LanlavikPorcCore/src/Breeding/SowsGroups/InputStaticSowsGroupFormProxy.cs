/*
 * Stands in for the static sows-group input form, which is named to the base only by "PO.Core.UI"
 * and its type name.
 */
using Lanlavik.Windows;

namespace Lanlavik.Porc.Core.Breeding.SowsGroups
{
    public class InputStaticSowsGroupFormProxy : UIFormProxy<InputStaticSowsGroupFormProxy>
    {
        public InputStaticSowsGroupFormProxy()
            : base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.SowsGroups.InputStaticSowsGroupForm") { }
    }
}
