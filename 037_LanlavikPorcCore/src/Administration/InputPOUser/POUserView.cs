/*
 * Exposes a POUser entity to binding through static descriptors, each naming the entity member it
 * binds. It adds a list of profiles exposed as POUserProfileView items rather than raw entities.
 * Every instance property forwards to the base class's GetValue or SetValue with its descriptor,
 * so values live behind the descriptors and not in fields. Two view-only input values and a
 * per-instance StatesManager sit beside the entity's members.
 */
using System;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Administration.InputPOUser
{
	/// <summary>
	/// Vue de l'entité <see cref="POUser"/> (écrite d'après son module et son formulaire).
	/// </summary>
	public class POUserView : EntityViewBase<POUser>
	{
		public static readonly EntityInstanceProperty<POUser, POUserView> POUserViewInstance = new EntityInstanceProperty<POUser, POUserView>();
		public static readonly EntityValueProperty<POUser, POUserView, Guid> IdProperty = new EntityValueProperty<POUser, POUserView, Guid>("Id");
		/// <summary>
		/// Nullable, so a user may belong to no farm group and the getter then returns null.
		/// </summary>
		public static readonly EntityValueProperty<POUser, POUserView, Guid?> FarmGroupIdProperty = new EntityValueProperty<POUser, POUserView, Guid?>("FarmGroupId");
		/// <summary>
		/// IsAdmin and IsRoot are two separate flags; nothing in this view ties one to the other.
		/// </summary>
		public static readonly EntityValueProperty<POUser, POUserView, bool> IsAdminProperty = new EntityValueProperty<POUser, POUserView, bool>("IsAdmin");
		public static readonly EntityValueProperty<POUser, POUserView, string> EmailProperty = new EntityValueProperty<POUser, POUserView, string>("Email");
		public static readonly EntityValueProperty<POUser, POUserView, string> LastNameProperty = new EntityValueProperty<POUser, POUserView, string>("LastName");
		public static readonly EntityValueProperty<POUser, POUserView, string> FirstNameProperty = new EntityValueProperty<POUser, POUserView, string>("FirstName");
		public static readonly EntityValueProperty<POUser, POUserView, Guid> UserDirectoryIdProperty = new EntityValueProperty<POUser, POUserView, Guid>("UserDirectoryId");
		public static readonly EntityValueProperty<POUser, POUserView, string> LoginProperty = new EntityValueProperty<POUser, POUserView, string>("Login");
		/// <summary>
		/// Named Password on the view but bound to the entity member "NewPassword", so both names
		/// refer to one value; renaming either side breaks the binding.
		/// </summary>
		public static readonly EntityValueProperty<POUser, POUserView, string> PasswordProperty = new EntityValueProperty<POUser, POUserView, string>("NewPassword");
		public static readonly EntityValueProperty<POUser, POUserView, bool> IsRootProperty = new EntityValueProperty<POUser, POUserView, bool>("IsRoot");
		/// <summary>
		/// The list descriptor pairs each POUserProfile entity with a POUserProfileView, so the
		/// view hands out profile views, not entities.
		/// </summary>
		public static readonly EntityListProperty<POUser, POUserView, POUserProfile, POUserProfileView> UserProfilesProperty = new EntityListProperty<POUser, POUserView, POUserProfile, POUserProfileView>("UserProfiles");

		/// <summary>The new password typed twice (the first one is the entity's <c>NewPassword</c>) and the reset asked for the user.</summary>
		public static readonly ViewValueProperty<POUserView, string> PasswordConfirmationProperty = new ViewValueProperty<POUserView, string>("PasswordConfirmation", ViewPropertyOptions.InputOnly);
		/// <summary>
		/// Declared with ViewValueProperty, so it has no entity member behind it and exists only on
		/// the view, like the confirmation.
		/// </summary>
		public static readonly ViewValueProperty<POUserView, bool> ResetPasswordProperty = new ViewValueProperty<POUserView, bool>("ResetPassword", ViewPropertyOptions.InputOnly);

		/// <summary>
		/// The state under which renaming the user no longer proposes a login (the login typed by the user); none of
		/// the parts includes it yet, so a login is always proposed.
		/// </summary>
		public static readonly State LogOnChangedByUserState = new State("LogOnChangedByUser");

		/// <summary>
		/// Created once with the view and readonly, so States always returns this same manager.
		/// </summary>
		private readonly StatesManager _states = new StatesManager();

		/// <summary>
		/// The states of this view (<see cref="LogOnChangedByUserState"/>).
		/// </summary>
		public StatesManager States
		{
			get { return _states; }
		}

		public Guid Id
		{
			get { return GetValue<Guid>(IdProperty); }
			set { SetValue<Guid>(IdProperty, value); }
		}

		public Guid? FarmGroupId
		{
			get { return GetValue<Guid?>(FarmGroupIdProperty); }
			set { SetValue<Guid?>(FarmGroupIdProperty, value); }
		}

		public bool IsAdmin
		{
			get { return GetValue<bool>(IsAdminProperty); }
			set { SetValue<bool>(IsAdminProperty, value); }
		}

		public string Email
		{
			get { return GetValue<string>(EmailProperty); }
			set { SetValue<string>(EmailProperty, value); }
		}

		public string LastName
		{
			get { return GetValue<string>(LastNameProperty); }
			set { SetValue<string>(LastNameProperty, value); }
		}

		public string FirstName
		{
			get { return GetValue<string>(FirstNameProperty); }
			set { SetValue<string>(FirstNameProperty, value); }
		}

		public Guid UserDirectoryId
		{
			get { return GetValue<Guid>(UserDirectoryIdProperty); }
			set { SetValue<Guid>(UserDirectoryIdProperty, value); }
		}

		public string Login
		{
			get { return GetValue<string>(LoginProperty); }
			set { SetValue<string>(LoginProperty, value); }
		}

		/// <summary>
		/// Reads and writes the entity's NewPassword; the view itself never checks it against
		/// PasswordConfirmation.
		/// </summary>
		public string Password
		{
			get { return GetValue<string>(PasswordProperty); }
			set { SetValue<string>(PasswordProperty, value); }
		}

		public bool IsRoot
		{
			get { return GetValue<bool>(IsRootProperty); }
			set { SetValue<bool>(IsRootProperty, value); }
		}

		/// <summary>
		/// Has no setter, so callers change the list's contents through the returned ListView
		/// instead of replacing the list.
		/// </summary>
		public ListView<POUserProfileView> UserProfiles
		{
			get { return GetValue<ListView<POUserProfileView>>(UserProfilesProperty); }
		}

		public string PasswordConfirmation
		{
			get { return GetValue(PasswordConfirmationProperty); }
			set { SetValue(PasswordConfirmationProperty, value); }
		}

		public bool ResetPassword
		{
			get { return GetValue(ResetPasswordProperty); }
			set { SetValue(ResetPasswordProperty, value); }
		}
	}
}
