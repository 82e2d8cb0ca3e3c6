/*
 * Stands in for the dynamic sows-group input form, which is named to the base by its module and
 * type strings.
 */
using Lanlavik.Windows;

namespace Lanlavik.Porc.Core.Breeding.SowsGroups
{
    public class InputDynamicSowsGroupFormProxy : UIFormProxy<InputDynamicSowsGroupFormProxy>
    {
        public InputDynamicSowsGroupFormProxy()
            : base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.SowsGroups.InputDynamicSowsGroupForm") { }
    }
}
