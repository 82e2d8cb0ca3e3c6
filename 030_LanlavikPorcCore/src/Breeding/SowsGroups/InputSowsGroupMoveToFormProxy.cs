/*
 * Proxy for the sows-group move dialog, which returns the chosen target group to the caller as an
 * out value.
 */
using System;
using Lanlavik.Windows;

namespace Lanlavik.Porc.Core.Breeding.SowsGroups
{
    public class InputSowsGroupMoveToFormProxy : UIFormProxy<InputSowsGroupMoveToFormProxy>
    {
        public InputSowsGroupMoveToFormProxy()
            : base("PO.Core.UI", "Lanlavik.Porc.Core.Breeding.SowsGroups.InputSowsGroupMoveToForm") { }


        #region Methods

        public DialogResult ShowModal(Guid originSowsGroupId, int sowsNumber, out Guid? targetSowsGroupId)
        {
            // An out parameter must be assigned before it can be copied into the array, so slot 2
            // starts as null.
            targetSowsGroupId = null;
            object[] parameters =
            {
                originSowsGroupId,
                sowsNumber,
                targetSowsGroupId
            };

            DialogResult result = (DialogResult)InvokeFunction("ShowModal", parameters);

            // This is read only after the call: a boxed Guid left in slot 2 is returned, and null
            // stays null.
            targetSowsGroupId = (Guid?)parameters[2];

            return result;
        }
        #endregion
    }
}
