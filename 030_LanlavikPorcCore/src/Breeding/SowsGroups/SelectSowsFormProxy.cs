/*
 * Proxy for the sow selection form, whose ShowModal forwards the current keys, a navigation
 * context and a provider by name.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Windows;
using Lanlavik.ComponentModel;

namespace Lanlavik.Porc.Core.Breeding.SowsGroups
{
    public class SelectSowsFormProxy : UIFormProxy<SelectSowsFormProxy>
    {
        public SelectSowsFormProxy()
            : base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.SowsGroups.SelectSowsForm") { }

        #region Methods

        public List<Guid> ShowModal(List<Guid> selectedKeys, object navigationContext, IObjectProvider provider)
        {

            object[] parameters =
            {
                selectedKeys,
                navigationContext,
                provider
            };

            // A null reply casts to null, and a reply that is not a List<Guid> throws
            // InvalidCastException.
            return (List<Guid>)InvokeFunction("ShowModal", parameters);
        }

        #endregion
    }
}
