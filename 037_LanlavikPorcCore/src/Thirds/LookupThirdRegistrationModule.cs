/*
 * Offers a lookup of one third's registration numbers, where the third is Params.Entity.ThirdId on
 * the current farm. Registrations are never loaded alone: KeyToEntity and LoadEntities load the
 * whole third and read its ThirdRegistrations. Typed text that matches no entry can become a new
 * registration once the user confirms in UnknownValueToNewEntity. SaveNewEntity then stores it by
 * reloading the third, appending the registration and writing the third back with UpdateThird. The
 * farm id is read with GetValueOrDefault, so a missing one becomes Guid.Empty instead of throwing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Company.Navigations;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;

namespace Lanlavik.Porc.Core.Thirds
{
	public class LookupThirdRegistrationModule : UICustomLookupModule<LookupThirdRegistrationModule, ThirdRegistration, Guid, ThirdRegistrationParams>
	{
		protected override ThirdRegistration KeyToEntity(Guid key)
		{
			ThirdRegistration result = null;
			// An empty ThirdId means no third is chosen yet, so null is returned without a data
			// call.
			if (!GuidHelper.IsEqual(base.Params.Entity.ThirdId, Guid.Empty))
			{
				Guid value = this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.FarmId.GetValueOrDefault();
				BusinessResult<Third> businessResult = this.InstanceFor<ThirdDataProvider>(ThirdDataProvider.Description).LoadThird(value, base.Params.Entity.ThirdId);
				if (base.CheckBusinessResult(businessResult) && businessResult.Value != null)
				{
					// The key is compared with each registration's Id; null if none has it.
					result = businessResult.Value.ThirdRegistrations.FirstOrDefault((ThirdRegistration registration) => GuidHelper.IsEqual(registration.Id, key));
				}
			}
			return result;
		}

		protected override IEnumerable<ThirdRegistration> LoadEntities()
		{
			List<ThirdRegistration> list = new List<ThirdRegistration>();
			// Same guard as KeyToEntity: with no third chosen the list stays empty.
			if (!GuidHelper.IsEqual(base.Params.Entity.ThirdId, Guid.Empty))
			{
				Guid value = this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.FarmId.GetValueOrDefault();
				BusinessResult<Third> businessResult = this.InstanceFor<ThirdDataProvider>(ThirdDataProvider.Description).LoadThird(value, base.Params.Entity.ThirdId);
				if (base.CheckBusinessResult(businessResult) && businessResult.Value != null)
				{
					list.AddRange(businessResult.Value.ThirdRegistrations);
				}
			}
			return list;
		}

		protected override string ViewToText(EntityViewBase<ThirdRegistration> view)
		{
			if (view == null)
			{
				throw new ArgumentNullException("view");
			}
			return view.Entity.RegistrationNumber;
		}

		protected override ThirdRegistration UnknownValueToNewEntity(string text, UnknownValueToNewItemArgs e)
		{
			if (e == null)
			{
				throw new ArgumentNullException("e");
			}
			ThirdRegistration result = null;
			// Null or empty text returns null without showing the dialog.
			if (!string.IsNullOrEmpty(text))
			{
				if (DialogBox.Confirm(ApplicationResources.Instance.GetString("//Core.Thirds.Lookup.AskCreateRegistrationNo")) == MessageBoxResult.OK)
				{
					// The new registration gets a fresh Guid and the typed text as its number; it
					// is not stored until SaveNewEntity runs.
					result = new ThirdRegistration
					{
						Id = Guid.NewGuid(),
						RegistrationNumber = text
					};
				}
				else
				{
					// On refusal the typed value is cancelled and null is returned.
					e.CancelValue = true;
				}
			}
			return result;
		}

		protected override void SaveNewEntity(ThirdRegistration newEntity)
		{
			if (newEntity == null)
			{
				throw new ArgumentNullException("newEntity");
			}
			Guid value = this.InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.FarmId.GetValueOrDefault();
			// The third is loaded again here rather than reused from an earlier load, and the new
			// registration is added to this fresh copy.
			BusinessResult<Third> businessResult = this.InstanceFor<ThirdDataProvider>(ThirdDataProvider.Description).LoadThird(value, base.Params.Entity.ThirdId);
			// If the load fails, the third is missing or its list is null, nothing is added or
			// saved.
			if (base.CheckBusinessResult(businessResult) && businessResult.Value != null && businessResult.Value.ThirdRegistrations != null)
			{
				businessResult.Value.ThirdRegistrations.Add(newEntity);
				// The registration is already in the loaded list before the update, and the
				// update's result is only checked.
				base.CheckBusinessResult(this.InstanceFor<ThirdDataProvider>(ThirdDataProvider.Description).UpdateThird(value, businessResult.Value));
			}
		}
	}
}
