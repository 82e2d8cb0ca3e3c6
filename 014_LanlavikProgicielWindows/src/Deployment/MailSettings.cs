/*
 * Pairs the MailSettings entity with a view that exposes its mail server fields: server name,
 * port, SSL flag, authentication flag, user name and password. Each property reads and writes the
 * entity through a static descriptor identified by a member name. One computed property turns the
 * authentication flag into a right level for the credential fields.
 */
using Lanlavik.Windows.Data;
using Lanlavik.Rights;
using Lanlavik.Data;
using Lanlavik.Data.Deployment;
using System.Windows;
using System.Windows.Controls;
namespace Lanlavik.Progiciel.Windows.Deployment
{
	/// <summary>
	/// The module adds nothing to its base. Its generic arguments alone pick the entity type and
	/// the view type.
	/// </summary>
	public class MailSettingsModule : UIItemModule<MailSettings, MailSettingsView>
	{
		public MailSettingsModule()
			: base()
		{
		}
	}

	public class MailSettingsView : EntityViewBase<MailSettings>
	{
		/// <summary>
		/// Each descriptor is identified by a string name, and the wrapper property below only
		/// forwards to GetValue or SetValue.
		/// </summary>
		public static readonly EntityValueProperty<MailSettingsView, string> ServerNameProperty = new EntityValueProperty<MailSettingsView, string>("ServerName");
		public string ServerName
		{
			get { return GetValue(ServerNameProperty); }
			set { SetValue(ServerNameProperty, value); }
		}

		public static readonly EntityValueProperty<MailSettingsView, int> PortProperty = new EntityValueProperty<MailSettingsView, int>("Port");
		public int Port
		{
			get { return GetValue(PortProperty); }
			set { SetValue(PortProperty, value); }
		}

		public static readonly EntityValueProperty<MailSettingsView, bool> UseSslProperty = new EntityValueProperty<MailSettingsView, bool>("UseSsl");
		public bool UseSsl
		{
			get { return GetValue(UseSslProperty); }
			set { SetValue(UseSslProperty, value); }
		}

		public static readonly EntityValueProperty<MailSettingsView, bool> AuthenticationRequiredProperty = new EntityValueProperty<MailSettingsView, bool>("AuthenticationRequired");
		public bool AuthenticationRequired
		{
			get { return GetValue(AuthenticationRequiredProperty); }
			set { SetValue(AuthenticationRequiredProperty, value); }
		}

		public static readonly EntityValueProperty<MailSettingsView, string> AuthenticateUserNameProperty = new EntityValueProperty<MailSettingsView, string>("AuthenticateUserName");
		public string AuthenticateUserName
		{
			get { return GetValue(AuthenticateUserNameProperty); }
			set { SetValue(AuthenticateUserNameProperty, value); }
		}

		public static readonly EntityValueProperty<MailSettingsView, string> AuthenticatePasswordProperty = new EntityValueProperty<MailSettingsView, string>("AuthenticatePassword");
		public string AuthenticatePassword
		{
			get { return GetValue(AuthenticatePasswordProperty); }
			set { SetValue(AuthenticatePasswordProperty, value); }
		}

		/// <summary>
		/// The property has no setter and is marked as depending on AuthenticationRequired. It
		/// returns Mandatory when authentication is required. Otherwise it returns UserAuthorized,
		/// so AuthenticationRequired set to false gives UserAuthorized.
		/// </summary>
		[DependOn("AuthenticationRequired")]
		public Lanlavik.Rights.RightType UserAndPasswordRightType
		{
			get
			{
				if (AuthenticationRequired)
					return RightType.Mandatory;
				else
					return RightType.UserAuthorized;
			}
		}
	}
}
