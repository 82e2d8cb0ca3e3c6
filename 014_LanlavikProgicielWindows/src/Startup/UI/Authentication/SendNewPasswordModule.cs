/*
 * Drives the form that requests a new password by email over a PasswordRetrieveInfo entity. The
 * constructor keeps a default domain and login, which the static SetDefaultValues handler copies
 * into each new entity. While the mail is being entered, a Changing handler flags any non-empty
 * value that fails the email check. At validation, an empty login or mail is flagged, and then the
 * domains provider is asked to send a new password. Provider violations are merged into the
 * validation result and stop the operation; otherwise a confirmation naming the mail address is
 * shown.
 */
using System;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Windows;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Data;
using Lanlavik.Progiciel.Data;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.Progiciel.Startup;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Data.Internal;
using System.Windows;

namespace Lanlavik.Progiciel.Windows.Startup.UI.Authentication
{
    /// <summary>
    /// Module personnalisé de la demande d'envoi d'un nouveau mot de passe par email
    /// </summary>
    public class SendNewPasswordModule : UICustomModule<PasswordRetrieveInfo>
    {
        /// <summary>
        /// Propriété d'entité qui contient les informations pour la demande d'envoi d'un nouveau mot de passe
        /// </summary>
        public static readonly EntityInstanceProperty<PasswordRetrieveInfo, SendNewPasswordModule> PasswordRetrieveInfoViewInstance = new EntityInstanceProperty<PasswordRetrieveInfo, SendNewPasswordModule>();

        /// <summary>
        /// Login de l'utilisateur
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Login")]
        public static readonly EntityValueProperty<PasswordRetrieveInfo, SendNewPasswordModule, string> UserLoginProperty = new EntityValueProperty<PasswordRetrieveInfo, SendNewPasswordModule, string>("UserLogin"); 

        /// <summary>
        /// Adresse email
        /// </summary>
        public static readonly EntityValueProperty<PasswordRetrieveInfo, SendNewPasswordModule, string> UserMailProperty = new EntityValueProperty<PasswordRetrieveInfo, SendNewPasswordModule, string>("UserMail");

        /// <summary>
        /// Constructeur statique, initialise les propriétés
        /// </summary>
        static SendNewPasswordModule()
        {
            // Handlers are static and shared by every instance; each casts the sender to reach the
            // module's stored defaults.
            PasswordRetrieveInfoViewInstance.SetDefaultValues += PasswordRetrieveInfoViewInstance_SetDefaultValues;
            PasswordRetrieveInfoViewInstance.Validating += PasswordRetrieveInfoViewInstance_Validating;
            UserMailProperty.Changing += UserMailProperty_Changing;
        }

        /// <summary>
        /// Login par défaut de l'utilisateur
        /// </summary>
        string _defaultUserLogin;

        /// <summary>
        /// Domaine par défaut
        /// </summary>
        DomainDescription _defaultDomain;

        /// <summary>
        /// Instancie un nouveau module de demande d'envoi d'un nouveau mot de passe par email
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Login")]
        public SendNewPasswordModule(DomainDescription domain, string userLogin)
            : base(UIModuleBaseOptions.NotNotifyEditing)
        {
            // domain must not be null, because the defaults handler reads its Id when a new entity
            // is created. userLogin may be null or empty; if the login is still empty at
            // validation, an invalid-login violation is added.
            _defaultDomain = domain;
            _defaultUserLogin = userLogin;
        }

        /// <summary>
        /// Login de l'utilisateur
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Login")]
        public string UserLogin
        {
            get
            {
                return GetValue<string>(UserLoginProperty);
            }
            set
            {
                SetValue<string>(UserLoginProperty, value);
            }
        }

        /// <summary>
        /// Domaine
        /// </summary>
        public DomainDescription Domain
        {
            get;
            set;
        }

        /// <summary>
        /// Adresse email
        /// </summary>
        public string UserMail
        {
            get
            {
                return GetValue<string>(UserMailProperty);
            }
            set
            {
                SetValue<string>(UserMailProperty, value);
            }
        }

        /// <summary>
        /// Méthode de gestion de l'évènement  Validating de la propriété PasswordRetrieveInfoViewInstance
        /// </summary>
        static void PasswordRetrieveInfoViewInstance_Validating(object sender, 
                                                                EntityInstancePropertyValidatingEventArgs<PasswordRetrieveInfo, SendNewPasswordModule> e)
        {
            // Both emptiness checks attach violations to the entity as a whole rather than to a
            // field. Neither check returns or sets Handled, so execution continues to the provider
            // call.
            if (string.IsNullOrEmpty(e.EntityView.UserLogin))
            {
                e.BusinessResult.EntitiesRef[e.EntityView.Entity].Violations.Add(FrameworkBusinessErrorKinds.DomainRef.InvalidLogOn, 
                                                                         BusinessViolationLevel.Error,
                                                                         ResourceTypes.String,
                                                                         "Startup.Errors.InvalidLogin");
            }

            if (string.IsNullOrEmpty(e.EntityView.UserMail))
            {
                e.BusinessResult.EntitiesRef[e.EntityView.Entity].Violations.Add(FrameworkBusinessErrorKinds.DomainRef.InvalidMail,
                                                                         BusinessViolationLevel.Error,
                                                                         ResourceTypes.String,
                                                                         "Startup.Errors.InvalidMail");
            }

            var module = (SendNewPasswordModule)sender;

            BusinessResult r;
            
            // The domain id and login are read from the underlying entity, the mail from the view,
            // and the main window's title is passed as the last argument, so
            // Application.Current.MainWindow must exist when validation runs.
            module.InstanceFor(IProvidersHelper.IDomainsProviderDescription).SendNewPassword(e.EntityView.Entity.DomainId, 
                                                                                             e.EntityView.Entity.UserLogin, 
                                                                                             e.EntityView.UserMail, 
                                                                                             System.Windows.Application.Current.MainWindow.Title, out r);
            if (r.HasViolations())
            {
                // The provider's violations are merged as they are, not remapped per field, and
                // handling the event here stops before the confirmation.
                e.BusinessResult.Merge(r);
                e.Handled = true;
                return;
            }

            // The mail address is passed as a format argument to the resource string used for the
            // confirmation.
            DialogBox.ShowMessage(FrameworkResources.Instance.GetString("Startup.SendNewPasswordForm.SendConfirmation", e.EntityView.UserMail), MessageBoxButton.OK);
        }


        /// <summary>
        /// Méthode de gestion de l'évènement  Changing de la propriété UserMailProperty
        /// </summary>
        static void UserMailProperty_Changing(object sender, 
                                              UpdatablePropertyChangingEventArgs<PasswordRetrieveInfo, SendNewPasswordModule, string> e)
        {
            // Null or empty input skips the format check here and is left to Validating. A
            // non-empty value that ValidateEmail rejects gets an entity-level invalid-mail
            // violation.
            if (!string.IsNullOrEmpty(e.ProposedValue) && !StringValidationHelper.ValidateEmail(e.ProposedValue))
            {
                e.BusinessResult.EntitiesRef[e.EntityView.Entity].Violations.Add(FrameworkBusinessErrorKinds.DomainRef.InvalidMail,
                                                                       BusinessViolationLevel.Error,
                                                                       ResourceTypes.String,
                                                                       "Startup.Errors.InvalidMail");
            }
        }

        /// <summary>
        /// Méthode de gestion de l'évènement SetDefaultValues de la propriété PasswordRetrieveInfoViewInstance
        /// </summary>
        static void PasswordRetrieveInfoViewInstance_SetDefaultValues(object sender, 
                                                                      EntityInstancePropertySetDefaultValuesEventArgs<PasswordRetrieveInfo, SendNewPasswordModule> e)
        {
            var module = (SendNewPasswordModule)sender;
            // Defaults come from the constructor arguments, so every new entity created on the
            // same module gets the same login and domain id.
            e.NewEntity.UserLogin = module._defaultUserLogin;
            e.NewEntity.DomainId = module._defaultDomain.Id;
            e.IsRecordable = true;
        }
    }
}
