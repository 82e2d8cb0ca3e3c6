/*
 * Lookup over the drivers of one third party, identified by Params.Entity.ThirdId. Loading, key
 * resolution and saving each fetch the third through ThirdDataProvider for the farm of the current
 * navigation context, and Guid.Empty is passed when that farm id is null. Typed text that matches
 * no driver can become a new driver once the user confirms. SaveNewEntity then appends it to the
 * third's driver collection and writes the third back with UpdateThird.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using Lanlavik.Data;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;
using Lanlavik.ComponentModel;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Porc.Core.Company.Navigations;

namespace Lanlavik.Porc.Core.Thirds
{
    /// <summary>
    /// Module de recherche des pilotes d'un tiers.
    /// </summary>
    public class LookupThirdDriverModule : UICustomLookupModule<LookupThirdDriverModule, ThirdDriver, Guid, ThirdDriverParams>
    {
    #region Overrides

        /// <summary>
        /// Returns null when ThirdId equals Guid.Empty, when the load fails or yields no third, or
        /// when no driver's Id matches the key.
        /// </summary>
        protected override ThirdDriver KeyToEntity(Guid key)
        {
            ThirdDriver driver = null;

            if (!GuidHelper.IsEqual(Params.Entity.ThirdId, Guid.Empty))
            {
                Guid? farmId = InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.FarmId;
                BusinessResult<Third> thirdResult = InstanceFor<ThirdDataProvider>(ThirdDataProvider.Description).LoadThird(farmId.GetValueOrDefault(), Params.Entity.ThirdId);

                if (CheckBusinessResult(thirdResult) && thirdResult.Value != null)
                {
                    driver = thirdResult.Value.ThirdDrivers.FirstOrDefault(driver1 => driver1.Id.IsEqual(key));
                }
            }

            return driver;
        }

        /// <summary>
        /// Never returns null: an empty list comes back in the same cases where KeyToEntity finds
        /// nothing.
        /// </summary>
        protected override IEnumerable<ThirdDriver> LoadEntities()
        {
            List<ThirdDriver> drivers = new List<ThirdDriver>();

            if (!GuidHelper.IsEqual(Params.Entity.ThirdId, Guid.Empty))
            {
                Guid? farmId = InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.FarmId;
                BusinessResult<Third> thirdResult = InstanceFor<ThirdDataProvider>(ThirdDataProvider.Description).LoadThird(farmId.GetValueOrDefault(), Params.Entity.ThirdId);
                if(CheckBusinessResult(thirdResult) && thirdResult.Value!=null)
                {
                    drivers.AddRange(thirdResult.Value.ThirdDrivers);
                }
            }

            return drivers;
        }

        protected override string ViewToText(EntityViewBase<ThirdDriver> view)
        {
            if (view == null) throw new ArgumentNullException("view");
            return view.Entity.Name;
        }

        /// <summary>
        /// Three outcomes: null or empty text gives null without cancelling; a confirmation
        /// answered OK gives an unsaved driver with a fresh Guid and the text as its Name; any
        /// other answer gives null and sets CancelValue.
        /// </summary>
        protected override ThirdDriver UnknownValueToNewEntity(string text, UnknownValueToNewItemArgs e)
        {
            if (e == null) throw new ArgumentNullException("e");

            ThirdDriver newDriver = null;

            if (!string.IsNullOrEmpty(text))
            {
                if (DialogBox.Confirm(ApplicationResources.Instance.GetString("//Core.Thirds.Lookup.AskCreateDriver")) == MessageBoxResult.OK)
                {
                    newDriver = new ThirdDriver
                    {
                        Id = Guid.NewGuid(),
                        Name = text
                    };
                }
                else
                {
                    e.CancelValue = true;
                }
            }

            return newDriver;
        }

        /// <summary>
        /// Loads the third again instead of reusing an earlier load, then adds the driver and saves
        /// the whole third. This override does not compare ThirdId with Guid.Empty first. If the
        /// load fails, or the third or its driver list is null, the driver is not stored.
        /// </summary>
        protected override void SaveNewEntity(ThirdDriver newEntity)
        {
            if (newEntity == null) throw new ArgumentNullException("newEntity");

            Guid? farmId = InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.FarmId;
            BusinessResult<Third> thirdResult = InstanceFor<ThirdDataProvider>(ThirdDataProvider.Description).LoadThird(farmId.GetValueOrDefault(), Params.Entity.ThirdId);

            if (CheckBusinessResult(thirdResult) && thirdResult.Value != null && thirdResult.Value.ThirdDrivers != null)
            {
                thirdResult.Value.ThirdDrivers.Add(newEntity);
                // The update's result goes only to CheckBusinessResult; the method returns
                // nothing.
                CheckBusinessResult(InstanceFor<ThirdDataProvider>(ThirdDataProvider.Description).UpdateThird(farmId.GetValueOrDefault(), thirdResult.Value));
            }
        }

    #endregion
    }
}
