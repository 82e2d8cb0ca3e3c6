namespace Lanlavik.Porc.Core.Administration
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Linq;
	using Lanlavik.Data;
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Lookups;

	/// <summary>
	/// Determines attributes for lookup POUser form.<br/>
	/// Fields and business logic, and also basic attributes for lookup POUser form.
	/// </summary>
	public class LookupPOUserModule : UICustomLookupModule<LookupPOUserModule, POUser, Guid, POUserParams>
	{
		#region Methods

		/// <summary>
		/// Converts a <paramref name="key"/> to an entity.
		/// </summary>
		/// <param name="key">Key presented by <see cref="UIModule.ViewKey"/>.</param>
		/// <exception cref="Exception"/>
		protected override POUser KeyToEntity(Guid key)
		{
			BusinessResult<POUser> result = new BusinessResult<POUser>() { Value = new POUser() };
			// The empty result built above is always replaced by this call, so only the loaded
			// user is returned.
			result = InstanceFor<POUserDataProvider>(POUserDataProvider.Description).LoadUser(Params.Entity.FarmGroupId, key);

			this.CheckBusinessResult(result);
			return result.Value;
		}

		/// <summary>
		/// Method which return list of entities depeding on the search settings.
		/// </summary>
		/// <exception cref="Exception">Error loading source for all entities.</exception>
		protected override IEnumerable<POUser> LoadEntities()
		{
			// Users are loaded for the farm group given in the parameters.
			BusinessResult<IEnumerable<POUser>> result = InstanceFor<POUserDataProvider>(POUserDataProvider.Description).LoadUsers(Params.Entity.FarmGroupId);

			this.CheckBusinessResult(result);
			// Admins stay only when AllowAdmin is set, and any id in ExcludeUsers is dropped. The
			// sort key is last name, then first name, both lowered with the current culture, so
			// "Martin Anne" sorts before "Martin Paul" whatever the case. The same rule as
			// IsUserAllowed, kept inline, so both must change together.
			return result.Value.Where(user => (Params.Entity.AllowAdmin || !user.IsAdmin) && !Params.Entity.ExcludeUsers.Contains(user.Id)).OrderBy(user => user.LastName.ToLower(CultureInfo.CurrentCulture) + " " + user.FirstName.ToLower(CultureInfo.CurrentCulture));
		}

		/// <summary>
		/// Converts a <paramref name="view" /> to a display text.
		/// </summary>
		/// <param name="view">Entity view presented by <see cref="UIModule.ViewGetter"/>.</param>
		protected override string ViewToText(EntityViewBase<POUser> view)
		{
			if (view == null)
			{
				throw new ArgumentNullException("view");
			}

			// The display order is first then last name, unlike the sort key.
			return view.Entity.FirstName + " " + view.Entity.LastName;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="LookupPOUserModule"/> class.
		/// </summary>
		public LookupPOUserModule()
		{
		}

#pragma warning restore SA1501

		#endregion
		#region Private Methods

		/// <summary>
		/// If the user is admin, exclude the user.
		/// </summary>
		/// <param name="user">The user to check.</param>
		/// <returns>True if it's ok, else false.</returns>
		private bool IsUserAllowed(POUser user)
		{
			return (Params.Entity.AllowAdmin || !user.IsAdmin) && !Params.Entity.ExcludeUsers.Contains(user.Id);
		}
		#endregion
	}
}
