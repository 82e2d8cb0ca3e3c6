/*
 * Exposes a HostedUser entity to binding through descriptor objects: each static
 * EntityValueProperty names the entity member it reads and writes. Each instance property only
 * forwards to the base class's GetValue or SetValue with its descriptor, so the view keeps no
 * field of its own for those values. The two ViewValueProperty descriptors hold input that exists
 * on the view alone. The StatesManager keeps per-instance states apart from the entity's values.
 */
using System;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Porc.Core.Administration
{
	/// <summary>
	/// Vue de l'entité <see cref="HostedUser"/> (écrite d'après son module et son formulaire).
	/// </summary>
	public class HostedUserView : EntityViewBase<HostedUser>
	{
		/// <summary>
		/// Descriptor of the view instance itself, declared with the same entity and view type
		/// arguments as the value descriptors that follow.
		/// </summary>
		public static readonly EntityInstanceProperty<HostedUser, HostedUserView> HostedUserViewInstance = new EntityInstanceProperty<HostedUser, HostedUserView>();
		public static readonly EntityValueProperty<HostedUser, HostedUserView, Guid> IdProperty = new EntityValueProperty<HostedUser, HostedUserView, Guid>("Id");
		public static readonly EntityValueProperty<HostedUser, HostedUserView, string> EmailProperty = new EntityValueProperty<HostedUser, HostedUserView, string>("Email");
		public static readonly EntityValueProperty<HostedUser, HostedUserView, string> LastNameProperty = new EntityValueProperty<HostedUser, HostedUserView, string>("LastName");
		public static readonly EntityValueProperty<HostedUser, HostedUserView, string> FirstNameProperty = new EntityValueProperty<HostedUser, HostedUserView, string>("FirstName");
		/// <summary>
		/// A non-nullable Guid, unlike IntegratedProfileId, so this value can never read as null
		/// through the view.
		/// </summary>
		public static readonly EntityValueProperty<HostedUser, HostedUserView, Guid> UserDirectoryIdProperty = new EntityValueProperty<HostedUser, HostedUserView, Guid>("UserDirectoryId");
		public static readonly EntityValueProperty<HostedUser, HostedUserView, string> LoginProperty = new EntityValueProperty<HostedUser, HostedUserView, string>("Login");
		/// <summary>
		/// The view calls this Password, but it binds the entity member "NewPassword", so the two
		/// names are the same value; renaming either side breaks the binding.
		/// </summary>
		public static readonly EntityValueProperty<HostedUser, HostedUserView, string> PasswordProperty = new EntityValueProperty<HostedUser, HostedUserView, string>("NewPassword");
		public static readonly EntityValueProperty<HostedUser, HostedUserView, HostedUserType> HostedUserTypeProperty = new EntityValueProperty<HostedUser, HostedUserView, HostedUserType>("HostedUserType");
		/// <summary>
		/// Nullable, so a user may carry no integrated profile and the getter then returns null.
		/// </summary>
		public static readonly EntityValueProperty<HostedUser, HostedUserView, Guid?> IntegratedProfileIdProperty = new EntityValueProperty<HostedUser, HostedUserView, Guid?>("IntegratedProfileId");

		/// <summary>The new password typed twice (the first one is the entity's <c>NewPassword</c>) and the reset asked for the user.</summary>
		public static readonly ViewValueProperty<HostedUserView, string> PasswordConfirmationProperty = new ViewValueProperty<HostedUserView, string>("PasswordConfirmation", ViewPropertyOptions.InputOnly);
		/// <summary>
		/// Declared with ViewValueProperty rather than EntityValueProperty, so it has no entity
		/// member to bind to and lives only on the view, like the confirmation.
		/// </summary>
		public static readonly ViewValueProperty<HostedUserView, bool> ResetPasswordProperty = new ViewValueProperty<HostedUserView, bool>("ResetPassword", ViewPropertyOptions.InputOnly);

		/// <summary>
		/// The state under which renaming the user no longer proposes a login (the login typed by the user); none of
		/// the parts includes it yet, so a login is always proposed.
		/// </summary>
		public static readonly State LogOnChangedByUserState = new State("LogOnChangedByUser");

		/// <summary>
		/// Created once with the view and readonly, so every caller of States shares this one
		/// manager for the view's whole life.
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
		/// Reads and writes the entity's NewPassword through PasswordProperty; nothing in this view
		/// compares it with PasswordConfirmation.
		/// </summary>
		public string Password
		{
			get { return GetValue<string>(PasswordProperty); }
			set { SetValue<string>(PasswordProperty, value); }
		}

		public HostedUserType HostedUserType
		{
			get { return GetValue<HostedUserType>(HostedUserTypeProperty); }
			set { SetValue<HostedUserType>(HostedUserTypeProperty, value); }
		}

		public Guid? IntegratedProfileId
		{
			get { return GetValue<Guid?>(IntegratedProfileIdProperty); }
			set { SetValue<Guid?>(IntegratedProfileIdProperty, value); }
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
