using System.Diagnostics.CodeAnalysis;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Progiciel.Data.Domain;

namespace Lanlavik.Progiciel.Windows.Startup.UI.Initialization
{
	/// <summary>
	/// Represents in UI the data structure used to authenticate into the domain.
	/// </summary>
	public class AuthenticationInfoView : EntityViewBase<AuthenticationInfo>
	{
		#region Static fields

		#region AuthenticationInfoViewProperty

		/// <summary>
		/// Describes the AuthenticationInfoView property.
		/// </summary>
		public static readonly EntityInstanceProperty<AuthenticationInfo, AuthenticationInfoView> AuthenticationInfoViewProperty =
			new EntityInstanceProperty<AuthenticationInfo, AuthenticationInfoView>();

		#endregion

		#region ClientIdProperty

		/// <summary>
		/// Describes the ClientId property.
		/// </summary>
		public static readonly EntityValueProperty<AuthenticationInfo, AuthenticationInfoView, string> ClientIdProperty =
			new EntityValueProperty<AuthenticationInfo, AuthenticationInfoView, string>("ClientId");

		#endregion

		#region DomainIdProperty

		/// <summary>
		/// Describes the DomainId property.
		/// </summary>
		public static readonly EntityValueProperty<AuthenticationInfo, AuthenticationInfoView, int> DomainIdProperty =
			new EntityValueProperty<AuthenticationInfo, AuthenticationInfoView, int>("DomainId");

		#endregion

		#region DomainNameProperty

		/// <summary>
		/// Describes the DomainName property.
		/// </summary>
		public static readonly EntityValueProperty<AuthenticationInfo, AuthenticationInfoView, string> DomainNameProperty =
			new EntityValueProperty<AuthenticationInfo, AuthenticationInfoView, string>("DomainName");

		#endregion

		#region UserLoginProperty

		/// <summary>
		/// Describes the UserLogin property.
		/// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Login")]
		public static readonly EntityValueProperty<AuthenticationInfo, AuthenticationInfoView, string> UserLoginProperty =
			new EntityValueProperty<AuthenticationInfo, AuthenticationInfoView, string>("UserLogin");

		#endregion

		#region UserPassProperty

		/// <summary>
		/// Describes the UserPass property.
		/// </summary>
		public static readonly EntityValueProperty<AuthenticationInfo, AuthenticationInfoView, string> UserPassProperty =
			new EntityValueProperty<AuthenticationInfo, AuthenticationInfoView, string>("UserPass");

		#endregion

		#region UserPassConfirmationProperty

		/// <summary>
		/// Describes the UserPassConfirmation property.
		/// </summary>
		public static readonly ViewValueProperty<AuthenticationInfo, AuthenticationInfoView, string> UserPassConfirmationProperty =
			new ViewValueProperty<AuthenticationInfo, AuthenticationInfoView, string>("UserPassConfirmation");

		#endregion

		#region ProtectAccountProperty

		/// <summary>
		/// Describes the ProtectAccount property.
		/// </summary>
		public static readonly ViewValueProperty<AuthenticationInfo, AuthenticationInfoView, bool?> ProtectAccountProperty =
			new ViewValueProperty<AuthenticationInfo, AuthenticationInfoView, bool?>("ProtectAccount");

		#endregion

		#endregion

		#region Properties

		#region ClientId

		/// <summary>
		/// Gets or sets the client id.
		/// </summary>
		/// <value>The client id.</value>
		public string ClientId
		{
			// The string passed to ClientIdProperty must match the AuthenticationInfo member name.
			// Renaming one side without the other breaks the binding.
			get { return GetValue(ClientIdProperty); }
			set { SetValue(ClientIdProperty, value); }
		}

		#endregion

		#region DomainId

		/// <summary>
		/// Gets or sets the domain id.
		/// </summary>
		/// <value>The domain id.</value>
		public int DomainId
		{
			// This is a value type, so an entity that was never set reads as the int default
			// rather than null.
			get { return GetValue(DomainIdProperty); }
			set { SetValue(DomainIdProperty, value); }
		}

		#endregion

		#region DomainName

		/// <summary>
		/// Gets or sets the domain name.
		/// </summary>
		/// <value>The domain name.</value>
		public string DomainName
		{
			get { return GetValue(DomainNameProperty); }
			set { SetValue(DomainNameProperty, value); }
		}

		#endregion

		#region UserLogin

		/// <summary>
		/// Gets or sets the user login.
		/// </summary>
		/// <value>The user login.</value>
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Login")]
		public string UserLogin
		{
			// The Login suppression is repeated on the descriptor field and on this property,
			// because code analysis checks each one separately.
			get { return GetValue(UserLoginProperty); }
			set { SetValue(UserLoginProperty, value); }
		}

		#endregion

		#region UserPass

		/// <summary>
		/// Gets or sets the user pass.
		/// </summary>
		/// <value>The user pass.</value>
		public string UserPass
		{
			// UserPass is an entity property, so its value flows into AuthenticationInfo. The
			// confirmation below does not.
			get { return GetValue(UserPassProperty); }
			set { SetValue(UserPassProperty, value); }
		}

		#endregion

		#region UserPassConfirmation

		/// <summary>
		/// Gets or sets the user pass confirmation.
		/// </summary>
		/// <value>The user pass confirmation.</value>
		public string UserPassConfirmation
		{
			// UserPassConfirmation is a ViewValueProperty. It lives only on the view and has no
			// matching member on AuthenticationInfo, so it is never persisted. Comparing it with
			// UserPass has to happen on the view side.
			get { return GetValue(UserPassConfirmationProperty); }
			set { SetValue(UserPassConfirmationProperty, value); }
		}


		#endregion

		#region ProtectAccount

		/// <summary>
		/// Gets or sets a boolean indicating whether to protect account with a password.
		/// </summary>
		/// <value>The protect account.</value>
		public bool? ProtectAccount
		{
			// ProtectAccount is view-only and nullable. Null means the user has made no choice
			// yet, which is separate from an explicit false.
			get { return GetValue(ProtectAccountProperty); }
			set { SetValue(ProtectAccountProperty, value); }
		}

		#endregion

		#endregion
	}
}
