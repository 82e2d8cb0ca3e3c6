/*
 * Drives editing of the default values used for breeding outputs, such as the culling cause and
 * the recipient third. The constructor wires the two lookups and the culling-cause change handler.
 * Initialize must then supply the entity and subscribe to the added-item notifiers. A culling
 * cause or a third created elsewhere can be assigned straight to the current item. Choosing a
 * culling cause may also overwrite LeavingReason with the mode stored on that cause.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Breeding.Lists;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Preferences;
using Lanlavik.Porc.Core.Thirds;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Porc.Core.Breeding.Inputs.Outputs
{
    public class InputDefaultValueBreedingOutputModule : Lanlavik.Porc.Core.Common.Modules.POInputItemModule<DefaultValueBreedingOutput, InputDefaultValueBreedingOutput.DefaultValueBreedingOutputView>
    {
        /// <summary>
        /// This is the key the form passes to InstanceFor to obtain this module; it is declared
        /// with ObjectScope.CreateNew.
        /// </summary>
        public static readonly Lanlavik.ComponentModel.ObjectDescription<InputDefaultValueBreedingOutputModule> InputDefaultValueBreedingOutputModuleDescription = new Lanlavik.ComponentModel.ObjectDescription<InputDefaultValueBreedingOutputModule>(Lanlavik.ComponentModel.ObjectScope.CreateNew);
        #region Constructors
        /// <summary>
        /// constructor of InputDefaultValueBreedingOutputModule
        /// </summary>
        public InputDefaultValueBreedingOutputModule()
            : base(UIModuleBaseOptions.ReadOnly)
        {
            LookupCullingCauseModule.LookupEvents[InputDefaultValueBreedingOutput.DefaultValueBreedingOutputView.CullingCauseIdProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<CullingCauseParam>>(LookupCullingCause_Initialize);
            LookupThirdModule.LookupEvents[InputDefaultValueBreedingOutput.DefaultValueBreedingOutputView.RecipientThirdIdProperty].Initialize += new EventHandler<InitializeLookupModuleEventArgs<ThirdParam>>(LookupThird_Initialize);
            // The Changed event belongs to the shared static property descriptor, so the handler
            // works on whichever view e.EntityView names.
            InputDefaultValueBreedingOutput.DefaultValueBreedingOutputView.CullingCauseIdProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<DefaultValueBreedingOutput, InputDefaultValueBreedingOutput.DefaultValueBreedingOutputView, Nullable<Guid>>>(CullingCauseIdProperty_Changed);
        }
        #endregion Constructors

        #region Events management for notifier

        /// <summary>
        /// Method called when a CullingCause is send
        /// </summary>
        private void AddCullingCause_Notified(object sender, Lanlavik.Porc.Core.Common.UINotifierAddedEventArgs<CullingCause> e)
        {
            // BeginEdit puts the item in edit mode before the id is assigned; the assignment is
            // what CullingCauseIdProperty_Changed reacts to.
            this.CurrentItem.BeginEdit();
            this.CurrentItem.CullingCauseId = e.Value.Id;
        }

        /// <summary>
        /// Method called when a Third is send
        /// </summary>
        private void AddThird_Notified(object sender, Lanlavik.Porc.Core.Common.UINotifierAddedEventArgs<Third> e)
        {
            // Only thirds with one of the five client functions used by the lookup filter are
            // accepted; any other third is ignored without a message.
            if (e.Value.ThirdFunctions.Contains(ThirdFunction.Client) ||
                e.Value.ThirdFunctions.Contains(ThirdFunction.ClientBuyer) ||
                e.Value.ThirdFunctions.Contains(ThirdFunction.ClientBeef) ||
                e.Value.ThirdFunctions.Contains(ThirdFunction.ClientCarcassBuyer) ||
                e.Value.ThirdFunctions.Contains(ThirdFunction.ClientSlaughterhouse))
            {
                this.CurrentItem.BeginEdit();
                this.CurrentItem.RecipientThirdId = e.Value.Id;
            }
        }
        #endregion Events management for notifier

        #region Events management for lookup
        private void LookupCullingCause_Initialize(object sender, InitializeLookupModuleEventArgs<CullingCauseParam> e)
        {
            // Both flags are left null rather than true or false, so the lookup receives no sow or
            // boar value.
            e.Params.IsUsedForSow = null;
            e.Params.IsUsedForBoar = null;
        }

        private void LookupThird_Initialize(object sender, InitializeLookupModuleEventArgs<ThirdParam> e)
        {
            // Calling Value requires a farm in the navigation context; if FarmId is null, this
            // throws InvalidOperationException.
            Guid farmId = CurrentNavigationContext.FarmId.Value;
            e.Params.FarmId = farmId;
            // The Company type is added to the existing list, while ThirdFunctions below is
            // replaced with a new list.
            e.Params.ThirdTypes.Add(ThirdType.Company);
            e.Params.OnlyVisible = true;
            e.Params.ThirdFunctions = new List<ThirdFunction> { ThirdFunction.Client, ThirdFunction.ClientBuyer, ThirdFunction.ClientBeef, ThirdFunction.ClientCarcassBuyer, ThirdFunction.ClientSlaughterhouse };
        }
        #endregion Events management for lookup

        #region Events Management
        private void CullingCauseIdProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<DefaultValueBreedingOutput, InputDefaultValueBreedingOutput.DefaultValueBreedingOutputView, Nullable<Guid>> e)
        {
            // LeavingReason is only replaced while it is CalfOrFattrainingPig or Boar. For
            // example, if the reason is Boar and the loaded cause has Mode X, the reason becomes
            // X. Any other reason the user chose is kept.
            if (e.CurrentValue.HasValue && ((e.EntityView.LeavingReason == Lanlavik.Porc.Core.Breeding.LeavingMode.CalfOrFattrainingPig) || (e.EntityView.LeavingReason == Lanlavik.Porc.Core.Breeding.LeavingMode.Boar)))
            {
                var result = this.InstanceFor<CullingCauseDataProvider>(CullingCauseDataProvider.Description).LoadCullingCause(e.EntityView.CullingCauseId.GetValueOrDefault());
                // If loading fails, CheckBusinessResult returns false and LeavingReason stays as
                // it was. Setting LeavingReason does not raise this handler again, because it is a
                // different property.
                if (e.EntityView.CheckBusinessResult(result))
                {
                    e.EntityView.LeavingReason = result.Value.Mode;
                }
            }
        }
        #endregion Events Management

        #region Properties
        public PreferenceInputProductionUnit PreferenceInputProductionUnit
        {
            get
            {
                // This is read again on every get. It requires a ProductionUnitId; if the id is
                // null, Value throws.
                return BreedingPreferenceContext.DefaultContext.GetPreferenceInputProductionUnit(this.CurrentNavigationContext.ProductionUnitId.Value);
            }
        }
        #endregion Properties

        #region Internal methods
        public void Initialize(DefaultValueBreedingOutput entity)
        {
            // The entity must be set before the notifiers fire, because both handlers write to
            // CurrentItem. Each call to Initialize adds another pair of subscriptions, so a
            // repeated call makes the handlers run once per call.
            this.CurrentEntity = entity;
            this.InstanceFor<Lanlavik.ComponentModel.UINotifier<Lanlavik.Porc.Core.Common.UINotifierAddedEventArgs<Lanlavik.Porc.Core.Breeding.Lists.CullingCause>>>(Lanlavik.Porc.Core.Common.UINotifierDescriptions.CullingCauseAddedUINotifierDescription).Notified += new EventHandler<UINotifierAddedEventArgs<CullingCause>>(AddCullingCause_Notified);
            this.InstanceFor<Lanlavik.ComponentModel.UINotifier<Lanlavik.Porc.Core.Common.UINotifierAddedEventArgs<Lanlavik.Porc.Core.Thirds.Third>>>(Lanlavik.Porc.Core.Common.UINotifierDescriptions.ThirdAddedUINotifierDescription).Notified += new EventHandler<UINotifierAddedEventArgs<Third>>(AddThird_Notified);
        }
        #endregion Internal methods
    }
}
