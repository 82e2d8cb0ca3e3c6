namespace Lanlavik.Porc.Core.Administration
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using Lanlavik.Data;
	using Lanlavik.Porc.Core.Company.Navigations;
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Lookups;

	/// <summary>
	/// Determines attributes for lookup POProfile form.<br/>
	/// Fields and business logic, and also basic attributes for lookup POProfile form.
	/// </summary>
	public class LookupPOProfileModule : UICustomLookupModule<LookupPOProfileModule, POProfile, Guid, POProfileParams>
	{
		#region Methods

		/// <summary>
		/// Converts a <paramref name="key"/> to an entity.
		/// </summary>
		/// <param name="key">Key presented by <see cref="UIModule.ViewKey"/>.</param>
		/// <exception cref="Exception"/>
		protected override POProfile KeyToEntity(Guid key)
		{
			// The profile is loaded within the PO context of the current navigation, so the key is
			// resolved against that context only.
			BusinessResult<POProfile> result = InstanceFor<POProfileDataProvider>(POProfileDataProvider.Description).LoadProfile(InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext, key);
			this.CheckBusinessResult(result);
			return result.Value;
		}

		/// <summary>
		/// Method which return list of entities depeding on the search settings.
		/// </summary>
		/// <exception cref="Exception">Error loading source for all entities.</exception>
		protected override IEnumerable<POProfile> LoadEntities()
		{
			BusinessResult<List<POProfile>> result = InstanceFor<POProfileDataProvider>(POProfileDataProvider.Description).LoadProfiles(InstanceFor<NavigationDataProvider>(NavigationDataProvider.Description).CurrentNavigationContext.POContext);
			// The type filter runs only on a successful, non-null result, so a failed load reaches
			// CheckBusinessResult unchanged.
			if (result.IsSuccess && result.Value != null)
			{
				// Get only the profile with the same type
				result.Value = result.Value.Where(profile => Params.Entity.ProfileType == profile.ProfileType).ToList();
			}

			// Checked after filtering, so an error result is still reported even though the filter
			// was skipped.
			this.CheckBusinessResult(result);
			return result.Value;
		}

		/// <summary>
		/// Converts a <paramref name="view" /> to a display text.
		/// </summary>
		/// <param name="view">Entity view presented by <see cref="UIModule.ViewGetter"/>.</param>
		protected override string ViewToText(EntityViewBase<POProfile> view)
		{
			if (view == null)
			{
				throw new ArgumentNullException("view");
			}

			// Shows the profile name only; the view's entity is used without a null check.
			return view.Entity.Name;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="LookupPOProfileModule"/> class.
		/// </summary>
		public LookupPOProfileModule()
		{
		}

#pragma warning restore SA1501

		#endregion
		#region Private Methods

		/// <summary>
		/// Condition to allow the profile.
		/// </summary>
		/// <param name="profile">The profile to check.</param>
		/// <returns>True if it's ok, else false.</returns>
		private bool IsProfileAllowed(POProfile profile)
		{
			return Params.Entity.ProfileType == profile.ProfileType;
		}
		#endregion
	}
}
