/*
 * Proxy for the general sows-group input; unlike the other targets here, its type name string has
 * no Form suffix.
 */
using Lanlavik.Windows;

namespace Lanlavik.Porc.Core.Breeding.SowsGroups
{
    public class InputGeneralSowsGroupProxy : UIFormProxy<InputGeneralSowsGroupProxy>
    {
        public InputGeneralSowsGroupProxy()
            : base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.SowsGroups.InputGeneralSowsGroup") { }
    }
}
