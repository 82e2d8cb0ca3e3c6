/*
 * Wraps a User entity as an editable view, with entity-backed properties plus view-only ones for
 * the password confirmation, the password-protection choice and the license file and code. The
 * static constructor builds every descriptor, sets name, login and email length limits from
 * framework resources, and wires change handlers. Editing the first or last name derives a login
 * until the user types one, and a per-view states manager tells the two apart. Turning protection
 * off clears both password fields.
 */
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.Rights;
using Lanlavik.Progiciel.Data;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.Progiciel.Data.Authentication;
using Lanlavik.Windows.Data.PropertyDescription;
using System;
using System.Diagnostics.CodeAnalysis;
using Lanlavik.Windows.Data;

namespace Lanlavik.Progiciel.Windows.Startup.UI
{
	[SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms")]
	[SuppressMessage("Microsoft.Globalization", "CA1305:SpecifyIFormatProvider")]
	public class UserView : EntityViewBase<User>
	{
		/// <summary>
		/// Per-view state tracker; with the two State fields below it lets the login handlers tell
		/// an automatic login write from one made by the user.
		/// </summary>
		private StatesManager _statesManager = new StatesManager();

		/// <summary>
		/// _userNameChangeState is active only while UserNameChange writes Login.
		/// _loginChangedByUserState is included once the login changes outside that window and is
		/// never excluded in this class, so auto-generation stops for good on this view.
		/// </summary>
		private State _userNameChangeState = new State("UserNameChange");
		private State _loginChangedByUserState = new State("LoginChangedByUser");

		/// <summary>
		/// Domain property descriptor.
		/// </summary>
		public static readonly EntityValueProperty<User, UserView, DomainDescription> DomainProperty;

		public static readonly EntityValueProperty<User, UserView, System.Guid> IdProperty;

		[SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Login")]
		public static readonly EntityValueProperty<User, UserView, string> LoginProperty;

		/// <summary>
		/// DomainUser mot de passe du compte du domaine à créer.
		/// </summary>
		public static readonly EntityValueProperty<User, UserView, string> PasswordProperty;

		/// <summary>
		/// Prénom property descriptor.
		/// </summary>		
		public static readonly EntityValueProperty<User, UserView, string> FirstNameProperty;

		/// <summary>
		/// Nom property descriptor.
		/// </summary>
		public static readonly EntityValueProperty<User, UserView, string> LastNameProperty;

		/// <summary>
		/// Email property descriptor.
		/// </summary>
		public static readonly EntityValueProperty<User, UserView, string> EmailProperty;

		/// <summary>
		/// Is root property descriptor.
		/// </summary>
		public static readonly EntityValueProperty<User, UserView, bool> IsRootProperty;

		/// <summary>
		/// Descriptor for the whole User instance; its Initialized event gives each new view its
		/// default password-protection choice.
		/// </summary>
		public static readonly EntityInstanceProperty<User, UserView> UserInstanceProperty;

		/// <summary>
		/// Gets or sets the domain.
		/// </summary>
		/// <value>The domain.</value>
		public DomainDescription Domain
		{
			get { return GetValue(DomainProperty); }
			set { SetValue(DomainProperty, value); }
		}

		public Guid Id
		{
			get
			{
				return GetValue(IdProperty);
			}
			set
			{
				SetValue(IdProperty, value);
			}
		}

		[SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Login")]
		public string Login
		{
			get { return GetValue(LoginProperty); }
			set { SetValue(LoginProperty, value); }
		}

		public string Password
		{
			get
			{
				return GetValue(PasswordProperty);
			}
			set
			{
				SetValue(PasswordProperty, value);
			}
		}

		public string FirstName
		{
			get { return GetValue(FirstNameProperty); }
			set { SetValue(FirstNameProperty, value); }
		}

		public string LastName
		{
			get { return GetValue(LastNameProperty); }
			set { SetValue(LastNameProperty, value); }
		}

		public string Email
		{
			get { return GetValue(EmailProperty); }
			set { SetValue(EmailProperty, value); }
		}

		public Boolean IsRoot
		{
			get { return GetValue(IsRootProperty); }
			set { SetValue(IsRootProperty, value); }
		}

		public static readonly ViewValueProperty<User, UserView, string> PasswordConfirmationProperty;
		public static readonly ViewValueProperty<User, UserView, Boolean?> ProtectAccountWithPasswordProperty;
		public static readonly ViewValueProperty<User, UserView, string> LicenseFileProperty;
		public static readonly ViewValueProperty<User, UserView, string> LicenseCodeProperty;
		
		public string PasswordConfirmation
		{
			get { return GetValue(PasswordConfirmationProperty); }
			set { SetValue(PasswordConfirmationProperty, value); }
		}

		public Boolean? ProtectAccountWithPassword
		{
			get { return GetValue(ProtectAccountWithPasswordProperty); }
			set { SetValue(ProtectAccountWithPasswordProperty, value); }
		}

		/// <summary>
		/// Null and false both give DISABLED; only an explicit true makes password entry Editable.
		/// DependOn ties this computed value to the property it reads.
		/// </summary>
		[DependOn("ProtectAccountWithPassword")]
		public RightType PasswordInputRight
		{
			get 
			{
				if (!ProtectAccountWithPassword.HasValue)
					return RightType.DISABLED;

				if (!ProtectAccountWithPassword.Value)
					return RightType.DISABLED;

				return RightType.Editable;
			}
		}

		public string LicenseFile
		{
			get { return GetValue(LicenseFileProperty); }
			set { SetValue(LicenseFileProperty, value); }
		}

		public string LicenseCode
		{
			get { return GetValue(LicenseCodeProperty); }
			set { SetValue(LicenseCodeProperty, value); }
		}

		/// <summary>
		/// Order matters here: LoginProperty must exist before its MaxLength and Changing handler
		/// are set, and the Initialized handler is attached before any view exists.
		/// </summary>
		static UserView()
		{
			UserInstanceProperty = new EntityInstanceProperty<User, UserView>();

			UserInstanceProperty.Initialized += new EventHandler<EntityInstancePropertyInitializedEventArgs<User, UserView>>(UserInstanceProperty_Initialized);

			DomainProperty = new EntityValueProperty<User, UserView, DomainDescription>("Domain");
			IdProperty = new EntityValueProperty<User, UserView, Guid>("Id");
			LoginProperty = new EntityValueProperty<User, UserView, string>("Login");
			PasswordProperty = new EntityValueProperty<User, UserView, string>("Password");

			FirstNameProperty = new EntityValueProperty<User, UserView, String>("FirstName");
			// First and last name both route Changed to UserNameChange, so editing either one may
			// regenerate the login.
			FirstNameProperty.MaxLength = FrameworkResources.Instance.GetInteger("Startup.DomainInitialization.MaxFirstNameSize");
			FirstNameProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<User, UserView, string>>(UserNameChange);

			LastNameProperty = new EntityValueProperty<User, UserView, String>("LastName");
			LastNameProperty.MaxLength = FrameworkResources.Instance.GetInteger("Startup.DomainInitialization.MaxLastNameSize");
			LastNameProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<User, UserView, string>>(UserNameChange);

			LoginProperty.MaxLength = FrameworkResources.Instance.GetInteger("Startup.DomainInitialization.MaxLoginSize");
			LoginProperty.Changing += new EventHandler<UpdatablePropertyChangingEventArgs<User, UserView, string>>(LoginProperty_Changing_TestLoginSize);

			EmailProperty = new EntityValueProperty<User, UserView, String>("Email");
			EmailProperty.MaxLength = FrameworkResources.Instance.GetInteger("Startup.DomainInitialization.MaxEmailAddressSize");

			IsRootProperty = new EntityValueProperty<User, UserView, bool>("IsRoot");
			PasswordConfirmationProperty = new ViewValueProperty<User, UserView, string>("PasswordConfirmation", ViewPropertyOptions.NoValidation);
			ProtectAccountWithPasswordProperty = new ViewValueProperty<User, UserView, bool?>("ProtectAccountWithPassword", ViewPropertyOptions.NoValidation);

			ProtectAccountWithPasswordProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<User, UserView, Boolean?>>(ProtectAccountWithPasswordProperty_Changed);
            LicenseFileProperty = new ViewValueProperty<User, UserView, string>("LicenseFile");
            LicenseCodeProperty = new ViewValueProperty<User, UserView, string>("LicenseCode");
		}

		/// <summary>
		/// Null counts as off, the same as false: Password and PasswordConfirmation are both reset
		/// to null so no stale password remains.
		/// </summary>
		private static void ProtectAccountWithPasswordProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<User, UserView, Boolean?> e)
		{
			if (e.CurrentValue == null || e.CurrentValue.Value == false)
			{
				e.EntityView.Password = null;
				e.EntityView.PasswordConfirmation = null;
			}
		}

		/// <summary>
		/// Example: with MaxLoginSize 8, a proposed 10-character login records a LocalizedError
		/// violation on this entity's Login property, with 8 as the message argument. A null, empty
		/// or short enough value instead marks the login as user-chosen, unless UserNameChange is
		/// the one writing it.
		/// </summary>
		private static void LoginProperty_Changing_TestLoginSize(object sender, UpdatablePropertyChangingEventArgs<User, UserView, string> e)
		{
			int maxSize = FrameworkResources.Instance.GetInteger("Startup.DomainInitialization.MaxLoginSize");
			if (!string.IsNullOrEmpty(e.ProposedValue) && e.ProposedValue.Length > maxSize)
			{
				e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[LoginProperty.Name].Violations.Add(FrameworkBusinessErrorKinds.StartupRef.UserInfoBase,
					BusinessViolationLevel.LocalizedError,
					ResourceTypes.Startup,
					"Startup.DomainInitialization.LoginTooLongWithMaxSizeError", new object[] { maxSize });
			}
			else
			{
				// This check is why UserNameChange includes its state before assigning Login;
				// without it every generated login would count as a user edit and stop further
				// generation.
				if (!e.EntityView._statesManager.IsActive(e.EntityView._userNameChangeState))
					e.EntityView._statesManager.Include(e.EntityView._loginChangedByUserState);
			}
		}

		/// <summary>
		/// Each initialized view starts with protection explicitly false rather than null, so
		/// PasswordInputRight starts as DISABLED.
		/// </summary>
		static void UserInstanceProperty_Initialized(object sender, EntityInstancePropertyInitializedEventArgs<User, UserView> e)
		{
            e.EntityView.ProtectAccountWithPassword = false;
		}

		[SuppressMessage("Microsoft.Globalization", "CA1308:NormalizeStringsToUppercase")]
		static void UserNameChange(object sender, UpdatablePropertyChangedEventArgs<User, UserView, string> e)
		{
			var lFirstName = e.EntityView.FirstName == null ? String.Empty : e.EntityView.FirstName.ToLowerInvariant();
			var lLastName = e.EntityView.LastName == null ? String.Empty : e.EntityView.LastName.ToLowerInvariant();

			if (!String.IsNullOrEmpty(lFirstName) && !String.IsNullOrEmpty(lLastName))
			{
				string lLogin = UserDirectoryHelper.GenerateUserLogin(lFirstName, lLastName);

				// Truncation applies only for a Read trigger: with MaxLoginSize 8, a 12-character
				// login keeps its first 8 characters. Under other triggers the full login goes on,
				// and the Changing check can flag it as too long.
				if (e.PropertyChangeTrigger == PropertyChangeTrigger.Read && lLogin.Length > FrameworkResources.Instance.GetInteger("Startup.DomainInitialization.MaxLoginSize"))
				{
					lLogin = lLogin.Substring(0, FrameworkResources.Instance.GetInteger("Startup.DomainInitialization.MaxLoginSize"));
				}

				try
				{
					// Including the state before setting Login keeps the Changing handler from
					// marking this write as user-made. The finally excludes it again even if the
					// assignment throws, so later user edits are still recognised.
					e.EntityView._statesManager.Include(e.EntityView._userNameChangeState);
					if (!e.EntityView._statesManager.IsActive(e.EntityView._loginChangedByUserState))
					{
						e.EntityView.Login = lLogin;
					}
				}
				finally
				{
					e.EntityView._statesManager.Exclude(e.EntityView._userNameChangeState);
				}
			}
		}
	}
}
