/*
 * Read-only view model behind the move-to dialog, holding the origin group id, the sow count and
 * the chosen target group id as view properties. The constructor hooks the lookup events for
 * TargetSowsGroupId, so each time that lookup initializes, its parameters get the origin id, the
 * Static group type and IsActive set to false. InitializeData sets the origin id, so it has to run
 * before the lookup opens for those parameters to carry it.
 */
using System;
using System.Collections.Generic;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Porc.Core.Breeding.SowsGroups
{
    public class InputSowsGroupMoveToModule : POCustomModule<SowsGroup>
    {
        #region Data Properties

        /// <summary>
        /// Read by the lookup initialize handler when it builds the search parameters.
        /// </summary>
        public static readonly ViewValueProperty<InputSowsGroupMoveToModule, Guid> OriginSowsGroupIdProperty = new ViewValueProperty<InputSowsGroupMoveToModule, Guid>("OriginSowsGroupId");

        public Guid OriginSowsGroupId
        {
            get
            {
                return GetValue(OriginSowsGroupIdProperty);
            }

            set
            {
                SetValue(OriginSowsGroupIdProperty, value);
            }
        }

        public static readonly ViewValueProperty<InputSowsGroupMoveToModule, int> SowsNumberProperty = new ViewValueProperty<InputSowsGroupMoveToModule, int>("SowsNumber");

        public int SowsNumber
        {
            get
            {
                return GetValue(SowsNumberProperty);
            }

            set
            {
                SetValue(SowsNumberProperty, value);
            }
        }

        /// <summary>
        /// Bound to the target lookup; the form copies it out once ShowDialog returns.
        /// </summary>
        public static readonly ViewValueProperty<InputSowsGroupMoveToModule, Guid?> TargetSowsGroupIdProperty = new ViewValueProperty<InputSowsGroupMoveToModule, Guid?>("TargetSowsGroupId");

        public Guid? TargetSowsGroupId
        {
            get
            {
                return GetValue(TargetSowsGroupIdProperty);
            }

            set
            {
                SetValue(TargetSowsGroupIdProperty, value);
            }
        }

        #endregion

        #region Constructeurs

        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public InputSowsGroupMoveToModule() : base(UIModuleBaseOptions.ReadOnly)
        {
            // The handler is attached to the lookup events for the target property, once for each
            // module instance.
            LookupSowsGroupModule.LookupEvents[TargetSowsGroupIdProperty].Initialize += InputSowsGroupMoveTo_Initialize;
        }

        private void InputSowsGroupMoveTo_Initialize(object sender, InitializeLookupModuleEventArgs<SowsGroupParams> e)
        {
            // OriginSowsGroupId is read when the lookup initializes, not when the handler is
            // attached, so it holds the value from the latest InitializeData call.
            e.Params.SowsGroupsIds = new List<Guid>() { OriginSowsGroupId };
            e.Params.SowsGroupType = SowsGroupType.Static;
            e.Params.IsActive = false;
        }

        #endregion

        #region Methodes

        /// <summary>
        /// Initialise les données
        /// </summary>
        public void InitializeData(Guid originSowsGroupId, int sowsNumber)
        {
            // Both values come from the caller; the form calls this before showing the dialog.
            SowsNumber = sowsNumber;
            OriginSowsGroupId = originSowsGroupId;
        }

        #endregion
    }
}
