/*
 * Loads and saves the current user's preference for the navigation context's farm through
 * PreferenceDataProvider, driven by the manager's First and Save events. Loading needs the user's
 * specification id, user id and farm id, while saving passes only the user id and farm id with the
 * current item's updating entity.
 */
using System;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Preferences.InputPreferenceFarmUser;
using Lanlavik.Windows.Data;

namespace Lanlavik.Porc.Core.Common.Preferences
{
	/// <summary>Module for the input view of the user's farm default value.</summary>
	public class InputPreferenceFarmUserModule : POInputItemModule<UserPreferenceFarm, UserPreferenceFarmView>
	{
		/// <summary>Initializes an instance of the <see cref="InputPreferenceFarmUserModule"/> class.</summary>
		public InputPreferenceFarmUserModule()
		{
			this.Manager.FirstExecuted += this.Manager_FirstExecuted;
			this.Manager.SaveExecuted += this.Manager_SaveExecuted;

			// Comes after both subscriptions, so any FirstExecuted it raises is already handled.
			this.Manager.MoveCurrentToFirst();
		}

		private void Manager_FirstExecuted(Object sender, ExecutedEventArgs e)
		{
			BusinessResult<UserPreferenceFarm> preferenceResult = this.InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).LoadUserPreferenceFarm(UserContext.Current.Specification.Id, UserContext.Current.Id, CurrentNavigationContext.FarmId.Value);
			if (this.CheckBusinessResult(preferenceResult))
			{
				this.CurrentEntity = preferenceResult.Value;
			}
			else
			{
				// When the result check fails, the view is left with no entity.
				this.CurrentEntity = null;
			}
		}

		private void Manager_SaveExecuted(Object sender, ExecutedEventArgs e)
		{
			this.CheckBusinessResult(this.InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).SaveUserPreferenceFarm(UserContext.Current.Id, CurrentNavigationContext.FarmId.Value, this.CurrentItem.UpdatingEntity));
		}
	}
}
