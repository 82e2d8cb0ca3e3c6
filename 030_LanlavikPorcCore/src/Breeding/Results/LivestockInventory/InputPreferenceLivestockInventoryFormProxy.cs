/*
 * Proxy for the livestock-inventory preference form, exposing one modal call that is forwarded by
 * name through InvokeFunction.
 */
using System;
using Lanlavik.Windows;

namespace Lanlavik.Porc.Core.Breeding.Results.LivestockInventory
{
    public class InputPreferenceLivestockInventoryFormProxy : UIFormProxy<InputPreferenceLivestockInventoryFormProxy>
    {
        public InputPreferenceLivestockInventoryFormProxy()
            : base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.Results.LivestockInventory.InputPreferenceLivestockInventoryForm")
        { }


        #region Methods

        /// <summary>
        /// Wraps the untyped preference object as the only argument, and casts InvokeFunction's
        /// reply to DialogResult, so a reply of any other type throws InvalidCastException.
        /// </summary>
        public DialogResult ShowModal(Object preferenceLivestockInventory)
        { 
            object[] parameters =
            {
                preferenceLivestockInventory
            };

            return (DialogResult)InvokeFunction("ShowModal", parameters);
        }
        #endregion
    }
}
