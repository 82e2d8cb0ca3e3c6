/*
 * Stands in for the sows-group assign-to form, which is passed to the base as "PO.Core.UI" and its
 * full type name.
 */
using Lanlavik.Windows;

namespace Lanlavik.Porc.Core.Breeding.SowsGroups
{
    public class InputSowsGroupAssignToFormProxy : UIFormProxy<InputSowsGroupAssignToFormProxy>
    {
        public InputSowsGroupAssignToFormProxy()
            : base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.SowsGroups.InputSowsGroupAssignToForm") { }
    }
}
