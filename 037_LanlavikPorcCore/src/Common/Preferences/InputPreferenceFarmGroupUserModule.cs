/*
 * Loads and saves the current user's preference for the navigation context's farm group through
 * PreferenceDataProvider, driven by the manager's First and Save events. The constructor attaches
 * both handlers before moving to the first item. The load handler sets the entity that the save
 * handler later sends back as the current item's updating entity.
 */
using System;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Administration;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Core.Common.Preferences.InputPreferenceFarmGroupUser;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Input;

namespace Lanlavik.Porc.Core.Common.Preferences
{
	/// <summary>Module for the input view of the user's group default value.</summary>
	public class InputPreferenceFarmGroupUserModule : POInputItemModule<UserPreferenceFarmGroup, UserPreferenceFarmGroupView>
	{
		/// <summary>Initializes an instance of the <see cref="InputPreferenceFarmGroupUserModule"/> class.</summary>
		public InputPreferenceFarmGroupUserModule()
		{
			this.Manager.FirstExecuted += this.Manager_FirstExecuted;
			this.Manager.SaveExecuted += this.Manager_SaveExecuted;

			// Runs after both subscriptions, so any FirstExecuted it raises reaches the load
			// handler.
			this.Manager.MoveCurrentToFirst();
		}

		private void Manager_SaveExecuted(Object sender, ExecutedEventArgs e)
		{
			this.CheckBusinessResult(this.InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).SaveUserPreferenceFarmGroup(UserContext.Current.Id, CurrentNavigationContext.FarmGroupId.Value, this.CurrentItem.UpdatingEntity));
		}

		private void Manager_FirstExecuted(Object sender, ExecutedEventArgs e)
		{
			BusinessResult<UserPreferenceFarmGroup> preferenceResult = this.InstanceFor<PreferenceDataProvider>(PreferenceDataProvider.Description).LoadUserPreferenceFarmGroup(UserContext.Current.Specification.Id, UserContext.Current.Id, CurrentNavigationContext.FarmGroupId.Value);
			if (this.CheckBusinessResult(preferenceResult))
			{
				this.CurrentEntity = preferenceResult.Value;
			}
			else
			{
				// A failed load clears the current entity instead of keeping a previously loaded
				// one.
				this.CurrentEntity = null;
			}
		}
	}
}
