using System;
using System.Collections.Generic;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Breeding.Preferences;
using Lanlavik.Porc.Core.Breeding.SowInputDelays;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Windows;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Data;
using Lanlavik.Data;

namespace Lanlavik.Porc.Core.Breeding.Results.SowInputDelays
{
    /// <summary>
    /// Lookup on Sow Input Delay.
    /// </summary>
    public class LookupSowInputDelayModule
        : POCustomLookupModule<LookupSowInputDelayModule, SowInputDelay,
        ResultSowInputDelay.SowInputDelayView, Guid, SowInputDelayParams, ResultSowInputDelay.SowInputDelayParamsView>
    {
        /// <summary>
        /// Gets batches management preference.
        /// </summary>
        /// <value>The batches management preference.</value>
        public PreferenceBatchesManagement PreferenceBatchesManagement
        {
            get
            {
                // Re-read on every access, so the preference follows the production unit currently
                // navigated to; ProductionUnitId.Value throws if no unit is selected.
                return BreedingPreferenceContext.DefaultContext.GetPreferenceBatchesManagement(
                    InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value);
            }
        }

        /// <summary>
        /// Gets the batch column right type.
        /// </summary>
        /// <value>
        /// The batch column right type.
        /// </value>
        public Rights.RightType BatchColumnRightType
        {
            get
            {
                // Only batch management by animal makes the batch column Available; every other
                // mode leaves it Visible.
                if (this.PreferenceBatchesManagement.BatchesManagementMode
                    == BatchesManagementMode.BatchManagementByAnimal)
                    return Rights.RightType.Available;
                else
                    return Rights.RightType.Visible;
            }
        }

        /// <summary>
        /// Gets the additional number column right type.
        /// </summary>
        /// <value>
        /// The additional number column right type.
        /// </value>
        public static Rights.RightType AdditionalNumberColumnRightType
        {
            get
            {
                // Static because the additional-number preference is farm-wide, not per production
                // unit.
                if (!BreedingPreferenceContext.DefaultContext.PreferenceInputFarm.IsInputAdditionalNo)
                    return Rights.RightType.Available;
                else
                    return Rights.RightType.Visible;
            }
        }

        /// <summary>
        /// Gets the localization column right type.
        /// </summary>
        /// <value>
        /// The localization column right type.
        /// </value>
        public Rights.RightType LocalizationColumnRightType
        {
            get
            {
                // Localization is editable-looking (Available) when the unit does not input
                // localization, and Readonly when it does.
                if (!BreedingPreferenceContext.DefaultContext.GetPreferenceInputProductionUnit(
                    InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value).IsInputLocalization)
                    return Rights.RightType.Available;
                else
                    return Rights.RightType.Readonly;
            }
        }

        /// <summary>
        /// Loads an entity from a key.
        /// </summary>
        /// <param name="key">The key of the entity to load.</param>
        /// <returns>The entity found from the key specified; <code>null</code> if no entity found
        /// for this key.</returns>
        protected override SowInputDelay KeyToEntity(Guid key)
        {
            // The key alone is not enough: the delay is looked up within the current production
            // unit.
            return InstanceFor<SowInputDelayDataProvider>(SowInputDelayDataProvider.Description).LoadSowInputDelay(
                InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value, key);
        }

        /// <summary>
        /// Loads the sow input delays.
        /// </summary>
        protected override IEnumerable<SowInputDelay> LoadEntities()
        {
            // UpdatingEntity is passed so the list can be built relative to the entity being
            // edited.
            BusinessResult<List<SowInputDelay>> sowInputDelayResult =
                InstanceFor<SowInputDelayDataProvider>(SowInputDelayDataProvider.Description).LoadSowInputDelays(UserContext.Current.Specification.Id,
                    InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value,
                    this.Params.UpdatingEntity);

            // Must run before reading Value, so a failed business result is reported rather than
            // returning its value.
            CheckBusinessResult(sowInputDelayResult);
            return sowInputDelayResult.Value;
        }

        /// <summary>
        /// Handler currently attached to the kind picker's Initialize event.
        /// </summary>
        private static EventHandler<InitializeLookupModuleEventArgs<InputDelayKindParams>> s_kindInitializeHandler;

        /// <summary>
        /// Initializes a new instance of the LookupSowInputDelayModule class.
        /// </summary>
        public LookupSowInputDelayModule()
        {
            // Hooks the kind picker bound to the Kind property, so its params are filled before
            // LoadValues reads IsCoveringVisible.
            if (s_kindInitializeHandler != null)
                LookupInputDelayKindModule.LookupEvents[ResultSowInputDelay.SowInputDelayParamsView.KindProperty].Initialize -=
                    s_kindInitializeHandler;
            s_kindInitializeHandler = new EventHandler<InitializeLookupModuleEventArgs<InputDelayKindParams>>
                (LookupSowInputDelayModule_Initialize);
            LookupInputDelayKindModule.LookupEvents[ResultSowInputDelay.SowInputDelayParamsView.KindProperty].Initialize +=
                s_kindInitializeHandler;
        }

        /// <summary>
        /// Handles the Initialize event of the LookupSowInputDelayModule control. IsCoveringVisible parameter initialize according to Preference.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Lanlavik.Windows.Lookups.InitializeLookupModuleEventArgs{InputDelayKindParams}"/> instance containing the event data.</param>
        private void LookupSowInputDelayModule_Initialize(object sender, InitializeLookupModuleEventArgs<InputDelayKindParams> e)
        {
            // Covering delays are offered only when the current production unit records covering
            // events.
            e.Params.IsCoveringVisible =
                BreedingPreferenceContext.DefaultContext.GetPreferenceInputProductionUnit(
                    InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.ProductionUnitId.Value).IsInputCoveringEvent;
        }
    }
}
