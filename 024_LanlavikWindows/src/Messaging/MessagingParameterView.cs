/*
 * Edits the mail-sending settings of a MessagingParameter and keeps dependent fields consistent as
 * the user changes them. Static property descriptors back every property, and the static
 * constructor attaches static handlers, so one set of handlers serves all views and reaches each
 * view through its event arguments. Choosing a provider copies its security type, server address
 * and authentication flag into the view; the security type then picks the port. Changing the
 * account type or provider away from the stored entity clears the account and credential fields,
 * while returning to the stored value restores them from the entity.
 */
using System;
using System.Security;
using System.Windows;
using Lanlavik.ComponentModel;
using Lanlavik.Data;
using Lanlavik.Data.Messaging;
using Lanlavik.Rights;
using Lanlavik.Security;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

// ReSharper disable CheckNamespace
namespace Lanlavik.Windows.Messaging
{
    /// <summary>
    /// Représente la vue du boîtier de messagerie.
    /// </summary>
    public class MessagingParameterView : EntityViewBase<MessagingParameter>
    {
        #region Properties

        /// <summary>
        /// Each descriptor is created with the name of the property it backs, and the getters and
        /// setters below read and write through these descriptors with GetValue and SetValue.
        /// </summary>
        public static readonly EntityInstanceProperty<MessagingParameterView> MessagingParameterViewInstance = new EntityInstanceProperty<MessagingParameterView>();
        public static readonly EntityValueProperty<MessagingParameterView, Guid> IdProperty = new EntityValueProperty<MessagingParameterView, Guid>("Id");
        public static readonly EntityValueProperty<MessagingParameterView, AccountType> AccountTypeProperty = new EntityValueProperty<MessagingParameterView, AccountType>("AccountType");
        public static readonly EntityValueProperty<MessagingParameterView, Guid> MessagingProviderProperty = new EntityValueProperty<MessagingParameterView, Guid>("MessagingProvider");
        public static readonly EntityValueProperty<MessagingParameterView, String> AccountNameProperty = new EntityValueProperty<MessagingParameterView, String>("AccountName");
        public static readonly EntityValueProperty<MessagingParameterView, String> AccountAddressProperty = new EntityValueProperty<MessagingParameterView, String>("AccountAddress");
        public static readonly EntityValueProperty<MessagingParameterView, SecureString> AccountPasswordProperty = new EntityValueProperty<MessagingParameterView, SecureString>("AccountPassword");
        public static readonly EntityValueProperty<MessagingParameterView, String> SmtpServerAddressProperty = new EntityValueProperty<MessagingParameterView, String>("SmtpServerAddress");
        public static readonly EntityValueProperty<MessagingParameterView, SecurityType> SecurityTypeProperty = new EntityValueProperty<MessagingParameterView, SecurityType>("SecurityType");
        public static readonly EntityValueProperty<MessagingParameterView, Int32> ServerPortProperty = new EntityValueProperty<MessagingParameterView, Int32>("ServerPort");
        public static readonly EntityValueProperty<MessagingParameterView, Boolean> AuthenticationRequiredProperty = new EntityValueProperty<MessagingParameterView, Boolean>("AuthenticationRequired");
        public static readonly EntityValueProperty<MessagingParameterView, string> UserNameProperty = new EntityValueProperty<MessagingParameterView, string>("UserName");
        public static readonly EntityValueProperty<MessagingParameterView, SecureString> UserPasswordProperty = new EntityValueProperty<MessagingParameterView, SecureString>("UserPassword");
        public static readonly EntityValueProperty<MessagingParameterView, Boolean> DisplayMessagingWindowsProperty = new EntityValueProperty<MessagingParameterView, Boolean>("DisplayMessagingWindows");
        public static readonly EntityValueProperty<MessagingParameterView, string> MessagingClientProperty = new EntityValueProperty<MessagingParameterView, string>("MessagingClient");
        /// <summary>
        /// Unlike the descriptors above, this one is a ViewValueProperty, even though it is read
        /// and written the same way.
        /// </summary>
        public static readonly ViewValueProperty<MessagingParameterView, Boolean> IsDetailExpendedProperty = new ViewValueProperty<MessagingParameterView, Boolean>("IsDetailExpended");

        /// <summary>
        /// Obtient ou définit l'identifiant unique.
        /// </summary>
        public Guid Id
        {
            get { return GetValue(IdProperty); }
            set { SetValue(IdProperty, value); }
        }

        /// <summary>
        /// Obtient ou définit le type de compte.
        /// </summary>
        public AccountType AccountType
        {
            get { return GetValue(AccountTypeProperty); }
            set { SetValue(AccountTypeProperty, value); }
        }

        /// <summary>
        /// Obtient ou définit l'identifiant unique du fournisseur de messagerie.
        /// </summary>
        public Guid MessagingProvider
        {
            get { return GetValue(MessagingProviderProperty); }
            set { SetValue(MessagingProviderProperty, value); }
        }

        /// <summary>
        /// Obtient ou définit le nom d'affichage du compte de messagerie.
        /// </summary>
        public String AccountName
        {
            get { return GetValue(AccountNameProperty); }
            set { SetValue(AccountNameProperty, value); }
        }

        /// <summary>
        /// Obtient ou définit l'adresse électronique du compte de messagerie.
        /// </summary>
        public String AccountAddress
        {
            get { return GetValue(AccountAddressProperty); }
            set { SetValue(AccountAddressProperty, value); }
        }

        /// <summary>
        /// Obtient ou définit le mot de clé d'accès au compte de messagerie.
        /// </summary>
        public SecureString AccountPassword
        {
            get { return GetValue(AccountPasswordProperty); }
            set { SetValue(AccountPasswordProperty, value); }
        }

        /// <summary>
        /// Obtient ou définit l'adresse du serveur SMTP.
        /// </summary>
        public String SmtpServerAddress
        {
            get { return GetValue(SmtpServerAddressProperty); }
            set { SetValue(SmtpServerAddressProperty, value); }
        }

        /// <summary>
        /// Obtient ou définit le choix du niveau de sécurité de la communication entre le client et le serveur SMTP.
        /// </summary>
        public SecurityType SecurityType
        {
            get { return GetValue(SecurityTypeProperty); }
            set { SetValue(SecurityTypeProperty, value); }
        }

        /// <summary>
        /// Obtient ou définit le port utilisé pour la communication entre le client et le serveur SMTP.
        /// </summary>
        public int ServerPort
        {
            get { return GetValue(ServerPortProperty); }
            set { SetValue(ServerPortProperty, value); }
        }

        /// <summary>
        /// Obtient ou définit une valeur indiquant si l'authentification pour l'envoi de mail est requise.
        /// </summary>
        public Boolean AuthenticationRequired
        {
            get { return GetValue(AuthenticationRequiredProperty); }
            set { SetValue(AuthenticationRequiredProperty, value); }
        }

        /// <summary>
        /// Obtient ou définit le nom d'utilisateur utilisé pour l'authentification sur le serveur SMTP.
        /// </summary>
        public string UserName
        {
            get { return GetValue(UserNameProperty); }
            set { SetValue(UserNameProperty, value); }
        }

        /// <summary>
        /// Obtient ou définit le mot de passe utilisé pour l'authentification sur le serveur SMTP.
        /// </summary>
        public SecureString UserPassword
        {
            get { return GetValue(UserPasswordProperty); }
            set { SetValue(UserPasswordProperty, value); }
        }

        /// <summary>
        /// Obtient ou définit une valeur indiquant si l'affichage des fenêtres d'interface utilisateur de l'outil externe de messagerie est autorisé ou non.
        /// </summary>
        public Boolean DisplayMessagingWindows
        {
            get { return GetValue(DisplayMessagingWindowsProperty); }
            set { SetValue(DisplayMessagingWindowsProperty, value); }
        }

        /// <summary>
        /// Obtient ou définit l'outil externe utilisé pour l'envoi de mail.
        /// </summary>
        public string MessagingClient
        {
            get { return GetValue(MessagingClientProperty); }
            set { SetValue(MessagingClientProperty, value); }
        }

        /// <summary>
        /// Obtient ou définit une valeur indiquant si le détail avancé des paramètres de messagerie est affiché.
        /// </summary>
        public Boolean IsDetailExpended
        {
            get { return GetValue(IsDetailExpendedProperty); }
            set { SetValue(IsDetailExpendedProperty, value); }
        }

        /// <summary>
        /// Obtient le niveau de droits pour l'édition du mot de passe.
        /// </summary>
        [DependOn("AuthenticationRequired")]
        public RightType PasswordEnabledRightType
        {
            get
            {
                if (!AuthenticationRequired)
                {
                    return RightType.None;
                }

                return RightType.All;
            }
        }

        /// <summary>
        /// Obtient le niveau de droits pour l'édition de l'identifiant d'authentification.
        /// </summary>
        [DependOn("AuthenticationRequired")]
        public RightType AuthenticationRequiredRightType
        {
            get
            {
                if (!AuthenticationRequired)
                {
                    return RightType.Read;
                }

                return RightType.All;
            }
        }

        #endregion

        #region Logic

        /// <summary>
        /// Runs once per type, so each handler is attached a single time and is shared by every
        /// view.
        /// </summary>
        static MessagingParameterView()
        {
            MessagingParameterViewInstance.SetDefaultValues += MessagingParameterViewInstance_SetDefaultValues;

            SecurityTypeProperty.Changed += SecurityTypeProperty_Changed;

            AccountTypeProperty.Changed += AccountTypeProperty_Changed;

            MessagingProviderProperty.Changed += MessagingProviderProperty_Changed;

            // Caps the account display name at 40 characters.
            AccountNameProperty.MaxLength = 40;
        }

		/// <summary>
		/// Guid.ToString() yields lowercase hex, so the comparison must ignore case to match this
		/// uppercase literal; it is true only for the final entry built by
		/// MessagingProviderDataProvider.CreateProviderList, the one labelled from the
		/// "OtherMessagingProvider" resource.
		/// </summary>
		[DependOn("MessagingProvider")]
		public bool IsAdvancedParametersPanelOpen
		{
			get { return MessagingProvider.ToString().Equals("0CAE4C89-FC9C-4744-9610-030B1E8F25F0",StringComparison.OrdinalIgnoreCase); }
		}

        /// <summary>
        /// Fills a new entity: Id becomes Guid.Empty, the account type and client depend on whether
        /// a default mail program exists, and the port is 25, the port that
        /// SecurityTypeProperty_Changed gives SecurityType.None.
        /// </summary>
        private static void MessagingParameterViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<MessagingParameter, MessagingParameterView> e)
        {
            e.NewEntity.Id = default(Guid);

            // A non-empty default program selects LanlavikActiveMail with that program as client;
            // null or empty falls back to Smtp with an empty client.
            if (!string.IsNullOrEmpty(e.EntityView.DefaultProgram))
            {
                e.NewEntity.AccountType = AccountType.LanlavikActiveMail;
                e.NewEntity.MessagingClient = e.EntityView.DefaultProgram;
            }
            else
            {
                e.NewEntity.AccountType = AccountType.Smtp;
                e.NewEntity.MessagingClient = string.Empty;
            }

            e.NewEntity.ServerPort = 25;
        }

        /// <summary>
        /// Reacts to a new account type by comparing e.CurrentValue with the type stored on the
        /// underlying entity.
        /// </summary>
        private static void AccountTypeProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<MessagingParameter, MessagingParameterView, AccountType> e)
        {
            // LanlavikActiveMail uses the default mail program and no provider, so the provider is
            // reset to Guid.Empty; the program is fetched from the provider here rather than
            // through the view's cached DefaultProgram.
            if (e.EntityView.AccountType.Equals(AccountType.LanlavikActiveMail))
            {
                e.EntityView.MessagingClient = e.EntityView.Module.InstanceFor<MailProgramDataProvider>(MailProgramDataProvider.Description).DefaultProgram;

                e.EntityView.MessagingProvider = Guid.Empty;
            }

            // A type different from the stored one invalidates everything tied to the old account,
            // so all account fields and both passwords are blanked.
            if (e.CurrentValue != e.EntityView.Entity.AccountType)
            {
                e.EntityView.AccountName = String.Empty;
                e.EntityView.AccountAddress = String.Empty;
                e.EntityView.AccountPassword = SecureStringHelper.ConvertToSecureString(String.Empty);

                e.EntityView.UserName = String.Empty;
                e.EntityView.UserPassword = SecureStringHelper.ConvertToSecureString(String.Empty);
            }
            else
            {
                // Returning to the stored type restores the name from the entity; the address and
                // account password are restored only for Smtp, and UserName and UserPassword are
                // left as they are.
                e.EntityView.AccountName = e.EntityView.Entity.AccountName;

                if (e.CurrentValue == AccountType.Smtp)
                {
                    e.EntityView.AccountAddress = e.EntityView.Entity.AccountAddress;

                    // A null stored password is treated as an empty one; the stored password is
                    // copied back only when it holds characters, so an empty stored value never
                    // overwrites what the view has.
                    if (!((e.EntityView.Entity.AccountPassword ?? new SecureString()).ConvertToString()).IsNullOrEmpty())
                    {
                        e.EntityView.AccountPassword = e.EntityView.Entity.AccountPassword;
                    }
                }
            }
        }

        /// <summary>
        /// Maps the security type to a default SMTP port: None gives 25, Ssl 465, Tls 587; any
        /// other value leaves the port unchanged.
        /// </summary>
        private static void SecurityTypeProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<MessagingParameter, MessagingParameterView, SecurityType> e)
        {
            switch (e.CurrentValue)
            {
                case SecurityType.None:
                    e.EntityView.ServerPort = 25;
                    break;
                case SecurityType.Ssl:
                    e.EntityView.ServerPort = 465;
                    break;
                case SecurityType.Tls:
                    e.EntityView.ServerPort = 587;
                    break;
            }
        }

        /// <summary>
        /// Prefills server settings from the chosen provider, then clears or restores account
        /// fields depending on whether the choice matches the provider stored on the entity.
        /// </summary>
        private static void MessagingProviderProperty_Changed(object sender, UpdatablePropertyChangedEventArgs<MessagingParameter, MessagingParameterView, Guid> e)
        {
            MessagingParameterView view = sender as MessagingParameterView;

            // Looks up the provider by key in MessagingProviderDataProvider; the settings are
            // copied only when the lookup passes CheckBusinessResult and the key is not empty, so
            // Guid.Empty, as set for LanlavikActiveMail, copies nothing.
            BusinessResult<MessagingProvider> ret = e.EntityView.Module.InstanceFor<MessagingProviderDataProvider>(MessagingProviderDataProvider.Description).KeyToEntity(e.CurrentValue);
            if (e.EntityView.CheckBusinessResult(ret) && !(e.CurrentValue).IsNullOrEmpty())
            {
                // SecurityType is set before the other settings; when its Changed handler fires
                // for this assignment the port follows, e.g. a Tls provider yields port 587.
                view.SecurityType = ret.Value.SecurityType;
                view.SmtpServerAddress = ret.Value.SmtpServerAddress;
                view.AuthenticationRequired = ret.Value.AuthenticationRequired;
            }

            // Choosing a provider other than the stored one blanks the account name, address, user
            // name and both passwords.
            if (!e.CurrentValue.IsEqual(e.EntityView.Entity.MessagingProvider))
            {
                e.EntityView.AccountName = String.Empty;
                e.EntityView.AccountAddress = String.Empty;
                e.EntityView.AccountPassword = SecureStringHelper.ConvertToSecureString(String.Empty);

                e.EntityView.UserName = String.Empty;
                e.EntityView.UserPassword = SecureStringHelper.ConvertToSecureString(String.Empty);
            }
            else
            {
                // Re-selecting the stored provider restores the name and address; the password is
                // copied back only when the stored one is non-null and non-empty, and UserName and
                // UserPassword are left as they are.
                e.EntityView.AccountName = e.EntityView.Entity.AccountName;
                e.EntityView.AccountAddress = e.EntityView.Entity.AccountAddress;

                if (e.EntityView.Entity.AccountPassword != null && !((e.EntityView.Entity.AccountPassword).ConvertToString()).IsNullOrEmpty())
                {
                    e.EntityView.AccountPassword = e.EntityView.Entity.AccountPassword;
                }
            }
        }

        /// <summary>
        /// The provider list is editable only for Smtp accounts and read-only for any other account
        /// type.
        /// </summary>
        [DependOn("AccountType")]
        public RightType ProviderChoiceRightType
        {
            get
            {
                return AccountType != AccountType.Smtp ? RightType.Read : RightType.All;
            }
        }

        /// <summary>
        /// Null until first read; caches the visibility computed from the default program, and the
        /// internal setter can replace it.
        /// </summary>
        private Visibility? _accountTypeSelectZoneVisibility = null;
        private string _defaultProgram;

        /// <summary>
        /// Fetched on first access and cached; only a null result causes a fetch on the next
        /// access, while an empty string is kept.
        /// </summary>
        private string DefaultProgram
        {
            get
            {
                if (_defaultProgram == null)
                {
                    _defaultProgram = Module.InstanceFor<MailProgramDataProvider>(MailProgramDataProvider.Description).DefaultProgram;
                }
                return _defaultProgram;
            }
        }

        /// <summary>
        /// Shows the account-type selection only when a default mail program exists; computed once
        /// and then served from the cache.
        /// </summary>
        public Visibility AccountTypeSelectZoneVisibility
        {
            get
            {
                if (!_accountTypeSelectZoneVisibility.HasValue)
                {
                    _accountTypeSelectZoneVisibility = BoolToVisibility(!string.IsNullOrEmpty(DefaultProgram));
                }

                return _accountTypeSelectZoneVisibility.Value;
            }
            internal set { _accountTypeSelectZoneVisibility = value; }
        }

        #endregion
    }
}
