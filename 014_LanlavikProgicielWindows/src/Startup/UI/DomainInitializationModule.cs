/*
 * Drives a startup wizard that collects a licence and a domain administrator for a new domain,
 * then assembles the final DomainInitializationInfo. GoToNextStep first opens the licence entry
 * step. It then calls GoToAdminUserManagement, which loads the licence through CheckLicenceEntity,
 * sets Domain, asks a service whether the domain is already in the database and moves the wizard
 * on. FinishDomainInitialization builds the final entity from the licence and either an existing
 * admin loaded by id or the entered user, and leaves it null on failure. The licence selection
 * mode and internet availability, read once in the constructor, decide which licence inputs are
 * allowed and which texts are shown. Validation handlers attached in the constructor add business
 * violations to the wizard item and to the admin user.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Progiciel.Data;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.Progiciel.Data.Licence;
using Lanlavik.Progiciel.Domain;
using Lanlavik.Progiciel.Licence;
using Lanlavik.Progiciel.Startup;
using Lanlavik.Progiciel.Windows.Startup.UI.Initialization;
using Lanlavik.Rights;
using Lanlavik.ServiceModel;
using Lanlavik.ServiceModel.Configuration;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;

namespace Lanlavik.Progiciel.Windows.Startup.UI
{
    /// <summary>
    /// Represents a module for initializing domains.
    /// </summary>
    public class DomainInitializationModule : UIItemModule<DomainInitializationInfo, DomainInitializationInfoView>, IDomainsProviderFactory
    {
        #region Constants

        /// <summary>
        /// Id of license entry step.
        /// </summary>
        public static readonly WizardStepId LicenseEntryStep = new WizardStepId("LicenseEntry");

        /// <summary>
        /// Id of user creation step.
        /// </summary>
        public static readonly WizardStepId UserCreationStep = new WizardStepId("UserCreation");

        /// <summary>
        /// Id of choice step between administrator account creation and selection of an existing administrator account.
        /// </summary>
        public static readonly WizardStepId AdminUserChoiceStep = new WizardStepId("AdminUserChoice");

        #endregion

        #region Fields

        /// <summary>
        /// Indicates if internet connection is available.
        /// </summary>
        private readonly bool _hasInternetConnection;

        /// <summary>
        /// Indicates the provided licence mode.
        /// </summary>
        private readonly LicenceSelectionMode _licenceSelectionMode;

        /// <summary>
        /// Domain
        /// </summary>
        private DomainDescription _domain;

        /// <summary>
        /// Gets the domain description
        /// </summary>
        /// <value>
        /// The domain description 
        /// </value>
        public DomainDescription Domain
        {
            get
            {
                return _domain;
            }
            set
            {
                // Only a changed value is stored and forwarded, so assigning the same domain again
                // does not touch the user data provider.
                if (this._domain != value)
                {
                    this._domain = value;
                    // The user data provider obtained for UserDataProvider.Description receives
                    // the same domain. Later admin lookups through UsersProvider, such as
                    // KeyToEntity in FinishDomainInitialization, then work against the domain
                    // taken from the licence.
                    InstanceFor<UserDataProvider>(UserDataProvider.Description).Domain = this._domain;
                }
            }
        }

        /// <summary>
        /// The domains provider.
        /// </summary>
        private IDomainsProvider _domainsProvider;

        /// <summary>
        /// Gets the domains provider.
        /// </summary>
        /// <value>
        /// The domains provider.
        /// </value>
        public IDomainsProvider DomainsProvider
        {
            get
            {
                // Lazy creation. When the constructor received null, as the parameterless
                // constructor always passes, the first read resolves the provider through the
                // explicit IDomainsProviderFactory.CreateInstance. That method delegates to
                // CreateIDomainsProviderInstance, and later reads reuse the cached value.
                if (_domainsProvider == null)
                {
                    _domainsProvider = ((IDomainsProviderFactory)this).CreateInstance();
                }
                return _domainsProvider;
            }
            private set
            {
                // This private setter is used only by the constructor; assigning null here just
                // defers resolution to the getter.
                _domainsProvider = value;
            }
        }

        /// <summary>
        /// Gets the license provider.
        /// </summary>
        /// <value>
        /// The license provider.
        /// </value>
        public ILicenceProvider LicenseProvider
        {
            // The provider is not cached in a field: each read asks InstanceFor again with the
            // LicenceProvider descriptor and exposes the result through the ILicenceProvider
            // interface.
            get { return InstanceFor<LicenceProvider>(LicenceProvider.Description); }
        }

        /// <summary>
        /// Gets or sets the application provider.
        /// </summary>
        /// <value>
        /// The application provider.
        /// </value>
        private IApplicationInfoProvider ApplicationProvider { get; set; }

        /// <summary>
        /// Gets or sets the specific application initialization module.
        /// </summary>
        /// <value>
        /// The specific application initialization module.
        /// </value>
        private IDomainInitializationExtendedModule SpecificDomainInitModuleProvider { get; set; }

        /// <summary>
        /// Final domain initialization info entity.
        /// </summary>
        private DomainInitializationInfo _domainInitializationInfoEntity = null;

        #endregion

        #region Properties

        /// <summary>
        /// Domain initialization info entity to be used to initialize the application.
        /// </summary>
        public DomainInitializationInfo FinalDomainInitializationInfo
        {
            // Stays null until FinishDomainInitialization succeeds, and a failed finish resets it
            // to null. Callers can therefore test it for null to know whether the initialization
            // data is ready.
            get { return _domainInitializationInfoEntity; }
        }

        /// <summary>
        /// Wizard manager for pages display.
        /// </summary>
        private WizardManager _wizardManager;

        /// <summary>
        /// Indicates if user management step should be done.
        /// </summary>
        private bool _manageUsers = true;

        /// <summary>
        /// Indicates if user management step should be done.
        /// </summary>
        public bool ManageUsers
        {
            // Defaults to true. When false, both validation handlers skip all their checks, and
            // FinishDomainInitialization rechecks the licence itself before building the result.
            get { return _manageUsers; }
            set { _manageUsers = value; }
        }

        private void DomainInitializationViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<DomainInitializationInfo, DomainInitializationInfoView> e)
        {
            // Every check in this handler is bypassed when user management is off.
            if (ManageUsers)
            {
                // The existing-admin id is required only while the wizard is on the admin choice
                // step; on other steps an empty id means a new admin is built from the entered
                // user. WizardManager must be set, because CurrentStep is read through it.
                if (this.WizardManager.CurrentStep.Id == AdminUserChoiceStep &&
                    GuidHelper.IsEqual(e.EntityView.ExistingAdminUserId, Guid.Empty))
                {
                    // The violation is attached to the ExistingAdminUserId property of the edited
                    // entity, so it is reported against that field.
                    e.BusinessResult.EntitiesRef[e.EntityView.Entity].
                        PropertiesRef[DomainInitializationInfoView.ExistingAdminUserIdProperty.Name].
                        Violations.Add(FrameworkBusinessErrorKinds.StartupRef.NoDomainAdminFoundError,
                            BusinessViolationLevel.Error,
                            ResourceTypes.LocalizedResource,
                            "Startup.DomainInitialization.NoAdminUserSelectedError");
                }

            }
            
        }

        private void UserInstanceProperty_Validating(object sender, EntityInstancePropertyValidatingEventArgs<User, UserView> e)
        {
            if (ManageUsers)
            {
                // Last name, first name and login are always mandatory when users are managed.
                // Each missing value adds its own error on its own property, so several errors can
                // be reported in one pass.
                if (string.IsNullOrEmpty(e.EntityView.LastName))
                {
                    e.BusinessResult.EntitiesRef[e.EntityView.Entity].
                        PropertiesRef[UserView.LastNameProperty.Name].Violations.Add(FrameworkBusinessErrorKinds.StartupRef.DomainAdminEntryInformationError,
                            BusinessViolationLevel.Error,
                            ResourceTypes.LocalizedResource,
                            "Startup.DomainInitialization.EmptyLastNameError");
                }
                if (string.IsNullOrEmpty(e.EntityView.FirstName))
                {
                    e.BusinessResult.EntitiesRef[e.EntityView.Entity].
                      PropertiesRef[UserView.FirstNameProperty.Name].Violations.Add(FrameworkBusinessErrorKinds.StartupRef.DomainAdminEntryInformationError,
                            BusinessViolationLevel.Error, 
                            ResourceTypes.LocalizedResource,
                            "Startup.DomainInitialization.EmptyFirstNameError");
                }
                // The non-short-circuit & evaluates both sides, so DomainsProvider is read (and
                // created lazily if needed) even when an email is given. Email is required for
                // every hosting type except HostedLanlavik.
                if (string.IsNullOrEmpty(e.EntityView.Email) &
                    !(DomainsProvider.HostingType == HostingType.HostedLanlavik))
                {
                    e.BusinessResult.EntitiesRef[e.EntityView.Entity].
                      PropertiesRef[UserView.EmailProperty.Name].Violations.Add(FrameworkBusinessErrorKinds.StartupRef.DomainAdminEntryInformationError,
                      BusinessViolationLevel.Error, 
                      ResourceTypes.LocalizedResource,
                      "Startup.DomainInitialization.EmptyEmailError");
                }
                if (string.IsNullOrEmpty(e.EntityView.Login))
                {
                    e.BusinessResult.EntitiesRef[e.EntityView.Entity].
                      PropertiesRef[UserView.LoginProperty.Name].Violations.Add(FrameworkBusinessErrorKinds.StartupRef.DomainAdminEntryInformationError,
                      BusinessViolationLevel.Error, 
                      ResourceTypes.LocalizedResource,
                      "Startup.DomainInitialization.EmptyLoginError");
                }
                // The extended module's own user check runs only when the result has no violations
                // at this point, so it only sees a user whose required fields are present. When no
                // factory was given, no module exists and this check is skipped.
                if (!e.BusinessResult.HasViolations() && SpecificDomainInitModuleProvider != null)
                {
                    SpecificDomainInitModuleProvider.ValidateUser(e);
                }
                //Add verification of email format
                if (!string.IsNullOrEmpty(e.EntityView.Email) &&
                    !StringValidationHelper.ValidateEmail(e.EntityView.Email))
                {
                    // Format is checked separately from presence. An empty email never triggers
                    // this error, and a non-empty one is checked even when the extended module did
                    // not run.
                    e.BusinessResult.EntitiesRef[e.EntityView.Entity].
                      PropertiesRef[UserView.EmailProperty.Name].Violations.Add(FrameworkBusinessErrorKinds.StartupRef.DomainAdminEntryInformationError,
                      BusinessViolationLevel.Error,
                      ResourceTypes.LocalizedResource,
                      "Startup.DomainInitialization.MalformedEmailAddressError");
                }

                // ProtectAccountWithPassword is a nullable bool. This block runs for true and for
                // null, and is skipped only for an explicit false.
                if (e.EntityView.ProtectAccountWithPassword != false)
                {
                    //Validate the password
                    if (!string.IsNullOrEmpty(e.EntityView.Password))
                    {
                        // With a password present, the confirmation must be non-empty and equal to
                        // it under an ordinal, case-sensitive comparison. Example: password "Abc1"
                        // with confirmation "abc1" fails and flags the confirmation property.
                        if (string.IsNullOrEmpty(e.EntityView.PasswordConfirmation) ||
                            (
                            !string.IsNullOrEmpty(e.EntityView.PasswordConfirmation) &&
                            !string.Equals(e.EntityView.Password, e.EntityView.PasswordConfirmation, StringComparison.Ordinal)
                            )
                                )
                        {
                            e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[UserView.PasswordConfirmationProperty.Name].Violations.Add(FrameworkBusinessErrorKinds.StartupRef.DomainAdminEntryInformationError, BusinessViolationLevel.Error, ResourceTypes.LocalizedResource, "Startup.DomainInitialization.PasswordMismatchError");
                        }
                    }
                    else
                    {
                        // An empty password is an error only when protection is explicitly true.
                        // With null protection, an empty password passes without a violation.
                        if (e.EntityView.ProtectAccountWithPassword.HasValue)
                        {
                            if (e.EntityView.ProtectAccountWithPassword.Value)
                            {
                                // If entity is proteted with password, password should be set
                                e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[UserView.PasswordProperty.Name].Violations.Add(FrameworkBusinessErrorKinds.StartupRef.DomainAdminEntryInformationError, BusinessViolationLevel.Error, ResourceTypes.LocalizedResource, "Startup.DomainInitialization.PasswordNotNullWithProtectionError");
                                // The password and the confirmation fields both receive the same
                                // error, so each input is marked.
                                e.BusinessResult.EntitiesRef[e.EntityView.Entity].PropertiesRef[UserView.PasswordConfirmationProperty.Name].Violations.Add(FrameworkBusinessErrorKinds.StartupRef.DomainAdminEntryInformationError, BusinessViolationLevel.Error, ResourceTypes.LocalizedResource, "Startup.DomainInitialization.PasswordNotNullWithProtectionError");
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DomainInitializationModule"/> class.
        /// </summary>
        public DomainInitializationModule() :
            this(Application.Current.StartupManager.ApplicationInfoProvider, null, DomainInitializationExtendedModuleFactory.Instance) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="DomainInitializationModule"/> class.
        /// </summary>
        /// <param name="applicationInfoProvider">The application info provider.</param>
        /// <param name="domainsProvider">The domains provider.</param>
        /// <param name="domainInitModuleFactory">A specific domin initialization module factory.</param>
        internal DomainInitializationModule(IApplicationInfoProvider applicationInfoProvider, IDomainsProvider domainsProvider, IDomainInitializationExtendedModuleFactory domainInitModuleFactory)
        {
            // The application provider is stored first because internet availability and licence
            // selection mode are read from it here, once. Both are readonly, so later connectivity
            // changes do not affect the right-type properties.
            ApplicationProvider = applicationInfoProvider;
            _hasInternetConnection = ApplicationProvider.CheckInternetConnection();
            _licenceSelectionMode = ApplicationProvider.LicenceSelectionMode;
            // A null domains provider is accepted; the DomainsProvider getter then resolves one on
            // first use.
            this.DomainsProvider = domainsProvider;
            // Without a factory no extended module is created, and the extra user validation in
            // UserInstanceProperty_Validating is skipped.
            if (domainInitModuleFactory != null)
            {
                SpecificDomainInitModuleProvider = domainInitModuleFactory.CreateInstance();
            }
            // These subscriptions are what make the two validation handlers run when the domain
            // initialization view and the user view validate.
            DomainInitializationInfoView.DomainInitializationViewInstance.Validating += DomainInitializationViewInstance_Validating;
            UserView.UserInstanceProperty.Validating += UserInstanceProperty_Validating;
        }
        #endregion

        #region WizardManagement

        /// <summary>
        /// Gathers information and sort them in final initialization entity.
        /// </summary>
        public void FinishDomainInitialization()
        {
            // br starts as a fresh result. Only the licence recheck, done when users are not
            // managed, can fill it before the domain admin is resolved.
            BusinessResult br = new BusinessResult();
            //Clear wrong information to proceed to final initialization entity creation.
            base.ClearBusinessResult();

            // When users are not managed, the licence check is redone here to fill
            // CurrentEntity.LicenceInfo, and its out parameter replaces br.
            if (!ManageUsers)
            {
                CheckLicenceEntity(out br);
            }

            if (br.IsSuccess)
            {
                // At first the final entity carries only the licence info from the current item;
                // the domain admin is filled in below.
                this._domainInitializationInfoEntity = new DomainInitializationInfo
                {
                    LicenceInfo = base.CurrentItem.LicenceInfo
                };
                BusinessResult domainResult;

                //The user choose to use an existing domain admin.
                if (!GuidHelper.IsEqual(base.CurrentItem.ExistingAdminUserId, Guid.Empty))
                {
                    if (br.IsSuccess)
                    {
                        domainResult = new BusinessResult();
                        // The admin is loaded by key from the user provider, which the Domain
                        // setter pointed at the current domain. Lookup messages are merged into
                        // br, and a failed lookup can leave DomainAdmin null.
                        _domainInitializationInfoEntity.DomainAdmin = this.UsersProvider.KeyToEntity(base.CurrentItem.ExistingAdminUserId, out domainResult);
                        br.Merge(domainResult);
                    }
                }
                else if (this.WizardManager.CurrentStep.Id != AdminUserChoiceStep)
                {
                    // A new root admin is built from the entered user. It gets a fresh Guid, the
                    // domain set in GoToAdminUserManagement and the client id of the licence, so
                    // LicenceInfo.Licence must be present here.
                    this._domainInitializationInfoEntity.DomainAdmin = this.CurrentItem.DomainAdmin.Entity;
                    _domainInitializationInfoEntity.DomainAdmin.IsRoot = true;
                    _domainInitializationInfoEntity.DomainAdmin.Id = Guid.NewGuid();
                    _domainInitializationInfoEntity.DomainAdmin.Domain = this.Domain;
                    _domainInitializationInfoEntity.DomainAdmin.ClientId = _domainInitializationInfoEntity.LicenceInfo.Licence.ClientId;
                }

                // Example: on the admin choice step with an empty existing admin id, neither
                // branch assigns an admin, so DomainAdmin stays null and this error is added.
                if (_domainInitializationInfoEntity.DomainAdmin == null)
                {
                    br.Violations.Add(FrameworkBusinessErrorKinds.StartupRef.NoDomainAdminFoundError,
                        BusinessViolationLevel.Error,
                        ResourceTypes.LocalizedResource,
                        "Startup.DomainInitialization.NoDomainAdminFoundError");
                }

                // Any error discards the partly built entity, so FinalDomainInitializationInfo
                // never exposes an incomplete result.
                if (!br.IsSuccess)
                {
                    _domainInitializationInfoEntity = null;
                }
            }
            // Called unconditionally, so this is the single point where the method reports its
            // outcome.
            base.ThrowBusinessResult(br);
        }
        /// <summary>
        /// Wizard manager for pages display.
        /// </summary>
        public WizardManager WizardManager
        {
            // Must be assigned before navigation or validation. The step methods,
            // FinishDomainInitialization and the first validation handler all read it.
            get { return _wizardManager; }
            set { _wizardManager = value; }
        }

        /// <summary>
        /// Gets the account protection right type.
        /// </summary>
        /// <value>
        /// The account protection right type.
        /// </value>
        public RightType AccountProtectionRightType
        {
            get
            {
                // Constant: account password protection is Optional whatever the licence mode.
                return RightType.Optional;
            }
        }

        /// <summary>
        /// Gets the licence file entry preamble.
        /// </summary>
        /// <value>
        /// The licence file entry preamble.
        /// </value>
        public string LicenceFileEntryPreamble
        {
            get
            {
                // Only the secondary GC mode has its own preamble text; every other mode,
                // including File and Id, uses the default preamble resource.
                switch (this._licenceSelectionMode)
                {
                    case LicenceSelectionMode.SecondaryLicenceGC:
                        return FrameworkResources.Instance.GetString("Startup.DomainInitialization.SecondaryLicenceGCFileEntryPreamble");
                    default:
                        return FrameworkResources.Instance.GetString("Startup.DomainInitialization.LicenceFileEntryPreamble");

                }
            }
        }

        /// <summary>
        /// Gets the license file field name.
        /// </summary>
        /// <value>
        /// The license file field name.
        /// </value>
        public string LicenseFileFieldName
        {
            get
            {
                // Same split as the preamble: only the secondary GC mode gets its own field label.
                if (_licenceSelectionMode == LicenceSelectionMode.SecondaryLicenceGC)
                {
                    return FrameworkResources.Instance.GetString("Startup.DomainInitialization.SecondaryLicenseGCFileField");
                }
                else
                {
                    return FrameworkResources.Instance.GetString("Startup.DomainInitialization.LicenseFileField");
                }
            }
        }

        /// <summary>
        /// Gets the license code right type.
        /// </summary>
        /// <value>
        /// The license code right type.
        /// </value>
        public RightType LicenseCodeRightType
        {
            get
            {
                // Code and file rights are complementary in every mode. File and secondary GC
                // allow only a file, Id allows only a code, and any other mode decides by
                // connectivity. Example: another mode with no internet gives Forbidden here and
                // Optional for the file.
                switch (this._licenceSelectionMode)
                {
                    case LicenceSelectionMode.File:
                    case LicenceSelectionMode.SecondaryLicenceGC:
                        return RightType.Forbidden;
                    case LicenceSelectionMode.Id:
                        return RightType.Optional;
                    default:
                        // This matches CheckLicenceEntity, which uses the licence code only when a
                        // connection was detected.
                        if (!this._hasInternetConnection)
                        {
                            return RightType.Forbidden;
                        }
                        else
                        {
                            return RightType.Optional;
                        }
                }
            }
        }

        /// <summary>
        /// Gets the license file right type.
        /// </summary>
        /// <value>
        /// The license file right type.
        /// </value>
        public RightType LicenseFileRightType
        {
            get
            {
                switch (this._licenceSelectionMode)
                {
                    case LicenceSelectionMode.File:
                    case LicenceSelectionMode.SecondaryLicenceGC:
                        return RightType.Optional;
                    case LicenceSelectionMode.Id:
                        return RightType.Forbidden;
                    default:
                        // Mirror of LicenseCodeRightType: in the other modes, the file is the
                        // allowed source offline and is forbidden online.
                        if (!this._hasInternetConnection)
                        {
                            return RightType.Optional;
                        }
                        else
                        {
                            return RightType.Forbidden;
                        }
                }
            }
        }

        /// <summary>
        /// Gets the users it provider.
        /// </summary>
        /// <value>
        /// The users it provider.
        /// </value>
        public UserDataProvider UsersProvider
        {
            // This is the same InstanceFor lookup as in the Domain setter, so both refer to the
            // provider obtained for UserDataProvider.Description.
            get { return InstanceFor<UserDataProvider>(UserDataProvider.Description); }
        }

        /// <summary>
        /// Goes to admin user management.
        /// </summary>
        public void GoToAdminUserManagement()
        {
            // Two results are kept. br2 holds the licence check, so its content can be merged
            // again after br is replaced by the service call below.
            BusinessResult br = new BusinessResult();
            BusinessResult br2 = new BusinessResult();
            base.ClearBusinessResult();
            CheckLicenceEntity(out br2);
            br.Merge(br2);
            // Warning : licence valid temporally can be NULL
            if (br.IsSuccess && base.CurrentItem.LicenceInfo != null)
            {
                // The domain comes from the loaded licence, and the setter also pushes it to the
                // user provider before the database check uses its Id.
                this.Domain = base.CurrentEntity.LicenceInfo.Licence.Domain;
                // br (a success so far) takes the result of the service call. This check
                // stops the same domain from being installed twice for this application name.
                bool domainExistsInDatabase = ServiceProviderHelper<IApplicationInitializationService>.Instance.DomainExistsInDatabase(this.Domain.Id, ApplicationProvider.ApplicationInfo.ApplicationName, out br);
                // An already installed domain stops the wizard here: the error is thrown and the
                // method returns before any step change.
                if (domainExistsInDatabase)
                {
                    br.Violations.Add(FrameworkBusinessErrorKinds.StartupRef.DomainAlreadyInstalled,
                        BusinessViolationLevel.Error,
                        ResourceTypes.LocalizedResource,
                        "Startup.DomainInitialization.DomainAlreadyExists");
                    base.ThrowBusinessResult(br);
                    return;
                }

                string domainQuery = null;
                IEnumerable<User> domainAdminUsers = null;
                if ((domainAdminUsers != null && domainAdminUsers.Count() > 0) || !string.IsNullOrEmpty(domainQuery))
                {
                    ApplicationProvider.SetCurrentDomainInContext(Domain.Id, string.Empty);
                    this.WizardManager.GotoStep(AdminUserChoiceStep);
                    ApplicationProvider.SetCurrentDomainInContext(-1, null);
                }
                else
                {
                    this.WizardManager.GotoStep(UserCreationStep);
                }
                // The out argument of DomainExistsInDatabase replaced br, so the licence check
                // messages are merged back. This is skipped when br2 holds a DomainIdNotFound
                // violation, which is then left out of the reported result.
                if (!br2.HasViolations(FrameworkBusinessErrorKinds.DomainRef.DomainIdNotFound))
                {
                    br.Merge(br2);
                }
            }
            else
            {
                // Reached when the licence check failed or left no licence info. For example, a
                // licence file path that does not exist only adds a warning and may leave
                // LicenceInfo null. The generic no-licence error is added to what br already
                // holds.
                br.Violations.Add(FrameworkBusinessErrorKinds.ProtectionRef.LicenceNotFound,
                    BusinessViolationLevel.Error,
                    ResourceTypes.LocalizedResource,
 "Startup.DomainInitialization.NoLicenseFoundError");
            }
            base.ThrowBusinessResult(br);

        }

        /// <summary>
        /// Checks the licence entity.
        /// </summary>
        /// <param name="br">Business result.</param>
        public void CheckLicenceEntity(out BusinessResult br)
        {
            // br is always a fresh result; whatever the caller's variable held before is
            // discarded.
            br = new BusinessResult();
            //The user has an internet connection and has filled the license code field : he wants to use a code.
            if (_hasInternetConnection && !string.IsNullOrEmpty(base.CurrentItem.LicenceCode))
            {
                BusinessResult domainResult;
                // When a connection exists and both inputs are filled, the code takes precedence
                // over the file. The entered code is decoded into a licence id and formatted with
                // the invariant culture before the purchased licence is requested, and the service
                // messages are merged.
                this.CurrentEntity.LicenceInfo = this.LicenseProvider.GetPurchasedLicenceFromIsalicence(LicenceId.Decode(base.CurrentItem.LicenceCode).ToString(CultureInfo.InvariantCulture), out domainResult);
                br.Merge(domainResult);
            }
            else if (!string.IsNullOrEmpty(base.CurrentItem.LicenseFile))
            {
                // A path that does not exist adds only a warning and returns at once. The
                // secondary-licence and application name checks below are then skipped, and
                // CurrentEntity.LicenceInfo keeps whatever it held before.
                if (!File.Exists(base.CurrentItem.LicenseFile))
                {
                    br.AddWarning(FrameworkBusinessErrorKinds.ProtectionRef.LicenceNotFound,
                        ResourceTypes.LocalizedResource,
                        "Startup.DomainInitialization.NoLicenseInfoProvidedbyUser");
                    return;
                }
                BusinessResult domainResult;
                this.CurrentEntity.LicenceInfo = this.LicenseProvider.GetPurchasedLicenceFromFile(base.CurrentItem.LicenseFile, out domainResult);
                br.Merge(domainResult);
            }
            else
            {
                // With no usable code (or no connection) and no file, an error is added. The
                // checks below still run on whatever licence info the entity already holds.
                br.Violations.Add(FrameworkBusinessErrorKinds.ProtectionRef.LicenceNotFound,
                    BusinessViolationLevel.Error,
                    ResourceTypes.LocalizedResource,
                    "Startup.DomainInitialization.NoLicenseInfoProvidedbyUser");
            }

            // In secondary GC mode the licence must exist and be flagged as secondary. Example: a
            // primary licence loaded from a file gets InvalidSecondaryLicenceProvided, while a
            // missing licence gets LicenceReadError.
            if (this._licenceSelectionMode == LicenceSelectionMode.SecondaryLicenceGC)
            {
                if (base.CurrentEntity.LicenceInfo != null && base.CurrentEntity.LicenceInfo.Licence != null && !base.CurrentEntity.LicenceInfo.Licence.IsSecondaryLicence)
                {
                    br.AddError(FrameworkBusinessErrorKinds.ProtectionRef.InvalidSecondaryLicenceProvided,
                        ResourceTypes.LocalizedResource,
                        "Startup.DomainInitialization.InvalidSecondaryLicenceProvided");
                }
                else if (base.CurrentEntity.LicenceInfo == null || base.CurrentEntity.LicenceInfo != null && base.CurrentEntity.LicenceInfo.Licence == null)
                {
                    br.AddError(FrameworkBusinessErrorKinds.ProtectionRef.LicenceReadError,
                        ResourceTypes.LocalizedResource,
                        "Licence.Licence.InvalidLicenceFormat");
                }
            }

            //Control if the application name of loaded license is coherent.
            //You cannot enter a license for an different application.
            if (base.CurrentEntity.LicenceInfo == null || CurrentEntity.LicenceInfo.Licence == null || !string.Equals(CurrentEntity.LicenceInfo.Licence.ApplicationName, ConfigDeployment.ApplicationInformations.ApplicationName, StringComparison.Ordinal))
            {
                // Added when the licence info is missing, when its licence is missing, or when the
                // licence's application name differs from the configured one, even only in letter
                // case. It can therefore accompany the errors added above.
                br.Violations.Add(FrameworkBusinessErrorKinds.ProtectionRef.InvalidApplicationNameError,
                    BusinessViolationLevel.Error,
                    ResourceTypes.LocalizedResource,
 "Startup.DomainInitialization.InvalidApplicationName");
            }

        }

        /// <summary>
        /// Goes to license entry.
        /// </summary>
        public void GoToLicenseEntry()
        {
            // Only moves the wizard; no validation runs and no business result is thrown.
            this.WizardManager.GotoStep(LicenseEntryStep);
        }

        /// <summary>
        /// Goes to next step.
        /// </summary>
        public void GoToNextStep()
        {
            WizardStep currentStep = this.WizardManager.CurrentStep;
            BusinessResult br = new BusinessResult();

            // With no current step the wizard has not started, so licence entry is shown first.
            if (currentStep == null)
            {
                this.GoToLicenseEntry();
            }
            else if (currentStep.Id == LicenseEntryStep)
            {
                // Reading DomainsProvider here may create it lazily, so this null test also covers
                // a failed resolution. LicenseProvider is resolved again on each read.
                if (LicenseProvider != null && DomainsProvider != null)
                {
                    this.GoToAdminUserManagement();
                }
                else
                {
                    br.Violations.Add(FrameworkBusinessErrorKinds.StartupRef.StartupBase,
                        BusinessViolationLevel.Error,
                        ResourceTypes.LocalizedResource,
 "Startup.DomainInitialization.ProviderNullError");
                }
            }

            // Called unconditionally; from any step other than licence entry, br stays empty.
            base.ThrowBusinessResult(br);
        }

        /// <summary>
        /// Sets the name of the license file.
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        public void SetLicenseFileName(string fileName)
        {
            // BeginEdit puts the current item into edit mode before the path is stored.
            // CheckLicenceEntity later reads this LicenseFile value.
            base.CurrentItem.BeginEdit();
            base.CurrentItem.LicenseFile = fileName;
        }
        #endregion

        #region IDomainsProviderFactory Members

        /// <summary>
        /// méthode inhérente à la procédure d'instanciation : la référence à l'interface définie est affectée, la méthode n'est pas appelable dans la hiérarchie des types
        /// </summary>
        /// <returns>Descriptor of the type corresponding to factory instantiation value.</returns>
        [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Scope = "member", Target = "Lanlavik.Progiciel.Windows.Startup.UI.DomainInitializationModule.#Lanlavik.Progiciel.Startup.IDomainsProviderFactory.CreateInstance()", Justification = "La méthode CreateIDomainsProviderInstance est proposée pour un éventuel appel depuis une classe héritée.")]
        IDomainsProvider IDomainsProviderFactory.CreateInstance()
        {
            // The explicit interface member only forwards to the protected method, which derived
            // classes can call directly.
            return this.CreateIDomainsProviderInstance();
        }

        /// <summary>
        /// méthode appelable dans la hiérarchie des types permettant de réaliser la valeur d'instanciation IDomainsProvider.
        /// </summary>
        /// <returns>Valeur d'instanciation de la propriété IDomainsProvider.</returns>
        protected IDomainsProvider CreateIDomainsProviderInstance()
        {
            // The provider is obtained through InstanceFor with the IProvidersHelper domains
            // descriptor; the lazy DomainsProvider getter relies on this source.
            return this.InstanceFor<IDomainsProvider>(IProvidersHelper.IDomainsProviderDescription);
        }

        #endregion



    }
}
