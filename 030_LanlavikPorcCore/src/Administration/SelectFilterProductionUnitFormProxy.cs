namespace Lanlavik.Porc.Core.Administration
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Proxy for navigation to form 'SelectFilterProductionUnitForm'.
    /// </summary>
    public class SelectFilterProductionUnitFormProxy : Lanlavik.Windows.UIFormProxy<SelectFilterProductionUnitFormProxy>
    {
        /// <summary>
        /// Creates a new instance of class 'SelectFilterProductionUnitFormProxy'.
        /// </summary>
        public SelectFilterProductionUnitFormProxy()
            : base("PO.Core.UI" , "Lanlavik.Porc.Core.Administration.SelectFilterProductionUnitForm")
        {
        }
        
        /// <summary>
        /// Shows form in a modal window.
        /// </summary>
        /// <param name="selectedKeys">Parameter 'selectedKeys'.</param>
        /// <param name="userIdSelect">Parameter 'userIdSelect'.</param>
        /// <returns>Keys selected in the form.</returns>
        public System.Collections.Generic.List<System.Guid> ShowModal(System.Collections.Generic.List<System.Guid> selectedKeys, System.Guid userIdSelect)
        {
            // Order matters: keys first, then the user id, to match the form's ShowModal
            // signature, which is only checked when the call runs.
            object[] parameters = new object[] {
                    selectedKeys,
                    userIdSelect};
            // A null result passes through the cast, so callers should handle null as well as an
            // empty list.
            return ((System.Collections.Generic.List<System.Guid>)(this.InvokeFunction("ShowModal", parameters)));
        }
    }
}
