using System.Collections.Generic;
using Lanlavik.Data;
using Lanlavik.Progiciel.Data;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.Progiciel.Startup;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Action = Lanlavik.Windows.Input.Action;

namespace Lanlavik.Progiciel.Windows.Startup.UI.Authentication
{
    /// <summary>
    /// Module of the login form: the client, domain, login and password typed by the user, checked by the domains
    /// provider of the start sequence when the form is validated.
    /// </summary>
    public class AuthenticationModule : UICustomModule<InfosIdentification>
    {
        /// <summary>
        /// Entity of the form: the identification typed by the user.
        /// </summary>
        public static readonly EntityInstanceProperty<InfosIdentification, AuthenticationModule> InfosIdentificationViewInstance = new EntityInstanceProperty<InfosIdentification, AuthenticationModule>();

        public static readonly EntityValueProperty<InfosIdentification, AuthenticationModule, string> ClientIdProperty = new EntityValueProperty<InfosIdentification, AuthenticationModule, string>("ClientId");

        public static readonly EntityValueProperty<InfosIdentification, AuthenticationModule, EntityKey> DomainEntityKeyProperty = new EntityValueProperty<InfosIdentification, AuthenticationModule, EntityKey>("DomainEntityKey");

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Login")]
        public static readonly EntityValueProperty<InfosIdentification, AuthenticationModule, string> UserLoginProperty = new EntityValueProperty<InfosIdentification, AuthenticationModule, string>("UserLogin");

        public static readonly EntityValueProperty<InfosIdentification, AuthenticationModule, string> UserPasswordProperty = new EntityValueProperty<InfosIdentification, AuthenticationModule, string>("UserPassword");

        static AuthenticationModule()
        {
            InfosIdentificationViewInstance.SetDefaultValues += InfosIdentificationViewInstance_SetDefaultValues;
            InfosIdentificationViewInstance.Validating += InfosIdentificationViewInstance_Validating;
        }

        private readonly AuthenticationParam _authenticationParam;

        public AuthenticationModule(AuthenticationParam authenticationParam)
            : base(UIModuleBaseOptions.NotNotifyEditing)
        {
            _authenticationParam = authenticationParam ?? new AuthenticationParam();
        }

        private IDomainsProvider DomainsProvider
        {
            get { return InstanceFor(IProvidersHelper.IDomainsProviderDescription); }
        }

        /// <summary>
        /// Actions of the application added to the form's context menu.
        /// </summary>
        public IEnumerable<Action> CustomActionsList
        {
            get { return _authenticationParam.AuthenticationCustomActionsList; }
        }

        /// <summary>
        /// Whether the access was checked by a support code (limited access).
        /// </summary>
        public bool CheckedAccess { get; set; }

        /// <summary>
        /// Whether the application is hosted: the client code is then typed.
        /// </summary>
        public bool IsHostedApp
        {
            get { return DomainsProvider.IsHostedApp(); }
        }

        /// <summary>
        /// Whether the login and password are asked: not when the only user of the domains has no password.
        /// </summary>
        public bool ShowLoginPasswordFields
        {
            get
            {
                AuthenticationSpecificCases specificCases = DomainsProvider.AuthenticationSpecificCases;
                return specificCases == null || specificCases.DomainUsersState != DomainUsersState.SingleUserOut;
            }
        }

        public string ClientId
        {
            get { return GetValue<string>(ClientIdProperty); }
            set { SetValue<string>(ClientIdProperty, value); }
        }

        /// <summary>
        /// Key of the chosen domain (its id and dataset label).
        /// </summary>
        public EntityKey DomainEntityKey
        {
            get { return GetValue<EntityKey>(DomainEntityKeyProperty); }
            set { SetValue<EntityKey>(DomainEntityKeyProperty, value); }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Login")]
        public string UserLogin
        {
            get { return GetValue<string>(UserLoginProperty); }
            set { SetValue<string>(UserLoginProperty, value); }
        }

        public string UserPassword
        {
            get { return GetValue<string>(UserPasswordProperty); }
            set { SetValue<string>(UserPasswordProperty, value); }
        }

        /// <summary>
        /// The user authenticated at the last validation, null until one is.
        /// </summary>
        public User AuthenticatedUser { get; private set; }

        /// <summary>
        /// Whether the application is initialised for the domain the user logged in.
        /// </summary>
        public bool IsApplicationDomainInitialized { get; private set; }

        /// <summary>
        /// Dataset label of the domain the user logged in.
        /// </summary>
        public string DomainDataSetLabel { get; private set; }

        /// <summary>
        /// The restart of the start sequence asked from the login instead of a login: a domain to create or to restore
        /// (none by default).
        /// </summary>
        public ForcingMode ForcingMode { get; set; }

        static void InfosIdentificationViewInstance_SetDefaultValues(object sender, EntityInstancePropertySetDefaultValuesEventArgs<InfosIdentification, AuthenticationModule> e)
        {
            var module = (AuthenticationModule)sender;
            ClientAuthenticationInfo defaultInfo = module._authenticationParam.DefaultAuthenticationInfo;
            if (defaultInfo != null)
            {
                e.NewEntity.ClientId = defaultInfo.ClientId;
                e.NewEntity.UserLogin = defaultInfo.UserLogin;
                if (defaultInfo.DomainId != -1)
                {
                    e.NewEntity.DomainEntityKey["Id"] = defaultInfo.DomainId;
                    e.NewEntity.DomainEntityKey["DataSetLabel"] = module._authenticationParam.DefaultDomainDataSetLabel;
                }
            }
            e.IsRecordable = true;
        }

        /// <summary>
        /// Authenticates the typed identification through the domains provider; its refusals (unknown user, wrong
        /// password, ...) stay on the form.
        /// </summary>
        static void InfosIdentificationViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<InfosIdentification, AuthenticationModule> e)
        {
            var module = (AuthenticationModule)sender;
            module.AuthenticatedUser = null;

            EntityKey domainKey = e.EntityView.DomainEntityKey;
            object domainId = domainKey == null ? null : domainKey["Id"];
            var authenticationInfo = new ClientAuthenticationInfo
            {
                ClientId = e.EntityView.ClientId,
                DomainId = domainId == null ? -1 : (int)domainId,
                UserLogin = e.EntityView.UserLogin,
                UserPass = e.EntityView.UserPassword ?? string.Empty,
            };

            bool isApplicationDomainInitialized;
            BusinessResult br;
            User user = module.DomainsProvider.Authenticate(authenticationInfo, module.CheckedAccess, out isApplicationDomainInitialized, out br);
            if (user == null || !br.IsSuccess)
            {
                e.BusinessResult.Merge(br);
                e.Handled = true;
                return;
            }

            module.AuthenticatedUser = user;
            module.IsApplicationDomainInitialized = isApplicationDomainInitialized;
            module.DomainDataSetLabel = domainKey == null ? null : (string)domainKey["DataSetLabel"];
        }
    }
}
