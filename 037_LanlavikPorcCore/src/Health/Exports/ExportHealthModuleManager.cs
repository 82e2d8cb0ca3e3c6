/*
 * Registers the IFIP export target and filter views as adapter types for this module, adding them
 * to the event's list after the base manager has handled it.
 */
using Lanlavik.Data;
using Lanlavik.Windows.Data;
using Lanlavik.Porc.Core.Health.Exports.ExportHealth;

namespace Lanlavik.Porc.Core.Health.Exports
{
    public class ExportHealthModuleManager : UIItemModuleManager
    {
        protected override void NeedAdapterTypes(GetAdapterTypesEventArgs e)
        {
            if (e == null)
            {
                throw new System.ArgumentNullException("e");
            }

            base.NeedAdapterTypes(e);
            // These are appended after the base call, so they follow whatever types the base
            // added.
            e.AdapterTypes.Add(typeof(ExportHealthIfipTargetView));
            e.AdapterTypes.Add(typeof(ExportHealthIfipFilterView));
        }
    }
}
