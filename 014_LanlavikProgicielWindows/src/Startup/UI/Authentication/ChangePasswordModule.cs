/*
 * Drives the change-password form over a ChangePasswordInfo entity. Static property descriptors
 * name the entity and view values, and the static constructor hooks two shared handlers that every
 * instance reaches through the event sender. When a new entity is created, the defaults handler
 * copies the current user's id, login and login-editability from the Params passed to the
 * constructor. On validation, the new password must first equal its confirmation. Only then is the
 * domains provider asked to change the password, and its violations are remapped onto the form's
 * fields. A success message is shown only when the provider returns no violations.
 */
using System;
using System.Linq;
using Lanlavik;
using Lanlavik.Data;
using Lanlavik.Data.Internal;
using Lanlavik.Data.PropertyDescription;
using Lanlavik.Progiciel.Data;
using Lanlavik.Progiciel.Startup;
using Lanlavik.Windows;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using System.Windows;

namespace Lanlavik.Progiciel.Windows.Startup.UI.Authentication
{
    /// <summary>
    /// Module personnalisé de la fiche changement de mot de passe
    /// </summary>
    public class ChangePasswordModule : UICustomModule<ChangePasswordInfo>
    {
        /// <summary>
        /// Propriété d'entité contenant les informations pour la fiche changement de mot de passe
        /// </summary>
        public static readonly EntityInstanceProperty<ChangePasswordInfo, ChangePasswordModule> ChangePasswordInfoViewInstance = new EntityInstanceProperty<ChangePasswordInfo, ChangePasswordModule>();
        
        /// <summary>
        /// Identifiant de l'utilisateur
        /// </summary>
        public static readonly EntityValueProperty<ChangePasswordInfo, ChangePasswordModule, Guid> UserIdProperty = new EntityValueProperty<ChangePasswordInfo, ChangePasswordModule, Guid>("UserId");
        
        /// <summary>
        /// Ancien mot de passe de l'utilisateur
        /// </summary>
        public static readonly EntityValueProperty<ChangePasswordInfo, ChangePasswordModule, string> OldPasswordProperty = new EntityValueProperty<ChangePasswordInfo, ChangePasswordModule, string>("OldPassword");
        
        /// <summary>
        /// Nouveau mot de passe de l'utilisateur
        /// </summary>
        public static readonly EntityValueProperty<ChangePasswordInfo, ChangePasswordModule, string> NewPasswordProperty = new EntityValueProperty<ChangePasswordInfo, ChangePasswordModule, string>("NewPassword");
        
        /// <summary>
        /// Nouveau mot de passe de l'utilisateur confirmé
        /// </summary>
        public static readonly ViewValueProperty<ChangePasswordInfo, ChangePasswordModule, string> NewPasswordConfirmationProperty = new ViewValueProperty<ChangePasswordInfo, ChangePasswordModule, string>("NewPasswordConfirmation");
        
        /// <summary>
        /// Valeur boléenne qui définit si l'utilisateur courant peut modifier son login
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Login")]
        public static readonly ViewValueProperty<ChangePasswordInfo, ChangePasswordModule, bool> IsUserLoginEditableProperty = new ViewValueProperty<ChangePasswordInfo, ChangePasswordModule, bool>("IsUserLoginEditable");

        /// <summary>
        /// Login de l'utilisateur
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Login")]
        public static readonly ViewValueProperty<ChangePasswordInfo, ChangePasswordModule, string> UserLoginProperty = new ViewValueProperty<ChangePasswordInfo, ChangePasswordModule, string>("UserLogin");

        /// <summary>
        /// Constructeur statique, initialise les propriétés
        /// </summary>
        static ChangePasswordModule()
        {
            // The handlers are static and registered once for the type, so they hold no instance
            // state; each casts the sender back to the module to reach its Params.
            ChangePasswordInfoViewInstance.SetDefaultValues += ChangePasswordInfoViewInstance_SetDefaultValues;
            ChangePasswordInfoViewInstance.Validating += ChangePasswordInfoViewInstance_Validating;
        }

        /// <summary>
        /// Instancie un nouveau module de changement de mot de passe
        /// </summary>
        public ChangePasswordModule(ChangePasswordParams param)
            : base(UIModuleBaseOptions.NotNotifyEditing)
        {
            // Params may be null, in which case the defaults handler leaves the new entity and
            // view untouched.
            Params = param;
        }

        /// <summary>
        /// Identifiant de l'utilisateur
        /// </summary>
        public Guid UserId
        {
            // Like the other descriptor-backed properties here, the value is held by the base
            // module under UserIdProperty rather than in a field, so reads and writes go through
            // GetValue and SetValue.
            get
            {
                return GetValue<Guid>(UserIdProperty);
            }
            set
            {
                SetValue<Guid>(UserIdProperty, value);
            }
        }

        /// <summary>
        /// Ancien mot de passe de l'utilisateur
        /// </summary>
        public string OldPassword
        {
            get
            {
                return GetValue<string>(OldPasswordProperty);
            }
            set
            {
                SetValue<string>(OldPasswordProperty, value);
            }
        }
        
        /// <summary>
        /// Nouveau mot de passe de l'utilisateur
        /// </summary>
        public string NewPassword
        {
            get
            {
                return GetValue<string>(NewPasswordProperty);
            }
            set
            {
                SetValue<string>(NewPasswordProperty, value);
            }
        }
        
        /// <summary>
        /// Nouveau mot de passe de l'utilisateur confirmé
        /// </summary>
        public string NewPasswordConfirmation
        {
            // The confirmation is declared as a view value, not an entity value, yet Validating
            // compares it with NewPassword and attaches errors to both fields.
            get
            {
                return GetValue<string>(NewPasswordConfirmationProperty);
            } 
            set
            {
                SetValue<string>(NewPasswordConfirmationProperty, value);
            }
        }
        
        /// <summary>
        /// Valeur boléenne qui définit si l'utilisateur courant peut modifier son login
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Login")]
        public bool IsUserLoginEditable
        {
            get
            {
                return GetValue<bool>(IsUserLoginEditableProperty);
            }
            set
            {
                SetValue<bool>(IsUserLoginEditableProperty, value);
            }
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
        /// Paramètres associés au module de changement de mot de passe
        /// </summary>
        public ChangePasswordParams Params
        {
            // Plain auto-property, not a descriptor; the SetDefaultValues handler reads it to seed
            // the new entity and view.
            get;
            set;
        }

        /// <summary>
        /// Méthode de gestion de l'évènement  SetDefaultValues de la propriété ChangePasswordInfoViewInstance
        /// </summary>
        static void ChangePasswordInfoViewInstance_SetDefaultValues(object sender, 
                                                                    EntityInstancePropertySetDefaultValuesEventArgs<ChangePasswordInfo, ChangePasswordModule> e)
        {
            // The sender is the module whose entity is being created; the static handler depends
            // on this cast to reach per-instance Params.
            var module = (ChangePasswordModule)sender;

            // Without Params nothing is set, and IsRecordable keeps whatever value the event
            // supplied. When Params is present, Params.CurrentUser must be non-null, since its Id
            // and Login are read unconditionally.
            if (module.Params != null)
            {
                e.IsRecordable = true;
                // UserId is an entity value, so it is written on NewEntity, whereas UserLogin and
                // IsUserLoginEditable are view values and go through EntityView.
                e.NewEntity.UserId = module.Params.CurrentUser.Id;
                e.EntityView.UserLogin = module.Params.CurrentUser.Login;
                e.EntityView.IsUserLoginEditable = module.Params.IsUserLoginEditable;
            }
        }

        /// <summary>
        /// Méthode de gestion de l'évènement  Validating de la propriété ChangePasswordInfoViewInstance
        /// </summary>
        static void ChangePasswordInfoViewInstance_Validating(object sender, 
                                                              EntityInstancePropertyValidatingEventArgs<ChangePasswordInfo, ChangePasswordModule> e)
        {
            // Null is treated as empty on both sides, so a null password with an empty
            // confirmation passes, while "abc" against "abd" fails. The comparison is ordinal and
            // case-sensitive.
            if ((e.EntityView.NewPassword ?? string.Empty) !=
                (e.EntityView.NewPasswordConfirmation ?? string.Empty))
            {
                // The same mismatch violation is attached to both the new password and its
                // confirmation so that each field reports the error; the message comes from the
                // string resource key given.
                e.BusinessResult.EntitiesRef[e.EntityView.Entity].
                    PropertiesRef[NewPasswordProperty.Name].Violations.Add(FrameworkBusinessErrorKinds.DomainRef.WrongPasswordConfirmation, 
                                                                           BusinessViolationLevel.Error, 
                                                                           ResourceTypes.String, 
                                                                           "Startup.Errors.WrongPasswordConfirmation");

                e.BusinessResult.EntitiesRef[e.EntityView.Entity].
                PropertiesRef[NewPasswordConfirmationProperty.Name].Violations.Add(FrameworkBusinessErrorKinds.DomainRef.WrongPasswordConfirmation,
                                                                           BusinessViolationLevel.Error,
                                                                           ResourceTypes.String,
                                                                           "Startup.Errors.WrongPasswordConfirmation");

                // Marking the event handled and returning before the provider call means a
                // mismatched pair never reaches the password change.
                e.Handled = true;
                return;
            } 
            var module = (ChangePasswordModule)sender;

            BusinessResult r;
            // The provider is asked to change the password for the stored UserId and reports its
            // outcome through r rather than through a return value.
            module.InstanceFor(IProvidersHelper.IDomainsProviderDescription).ChangePassword(e.EntityView.UserId, 
                                                                                            e.EntityView.OldPassword, 
                                                                                            e.EntityView.NewPassword, 
                                                                                            out r);

            if (r.HasViolations())
            {
                BusinessViolation v;
                // A wrong old password is reported on the OldPassword field; only the first
                // violation of that kind is copied, with its kind, level, message and parameters.
                if (r.HasViolations(FrameworkBusinessErrorKinds.DomainRef.WrongOldPassword))
                {
                    v = r.AllViolations(FrameworkBusinessErrorKinds.DomainRef.WrongOldPassword).First();
                    e.BusinessResult.EntitiesRef[e.EntityView.Entity].
                        PropertiesRef[OldPasswordProperty.Name].Violations.Add(v.ErrorKind, v.Level, v.Message, v.Parameters);
                }

                // A rejected new password is shown on both new-password fields, since at this
                // point the two values are known to be equal.
                if (r.HasViolations(FrameworkBusinessErrorKinds.DomainRef.InvalidPassword))
                {
                    v = r.AllViolations(FrameworkBusinessErrorKinds.DomainRef.InvalidPassword).First();
                    e.BusinessResult.EntitiesRef[e.EntityView.Entity].
                        PropertiesRef[NewPasswordProperty.Name].Violations.Add(v.ErrorKind,
                                                                               v.Level,
                                                                               v.Message,
                                                                               v.Parameters);
                    e.BusinessResult.EntitiesRef[e.EntityView.Entity].
                       PropertiesRef[NewPasswordConfirmationProperty.Name].Violations.Add(v.ErrorKind,
                                                                               v.Level,
                                                                               v.Message,
                                                                               v.Parameters);
                }

                // Validation stops here whenever the provider reported any violation, including
                // kinds other than the two mapped above, which are not copied into
                // e.BusinessResult.
                e.Handled = true;
                return;
            }

            // Reached only when the confirmation matched and the provider returned no violations;
            // the message text comes from a framework string resource.
            DialogBox.ShowMessage(FrameworkResources.Instance.GetString("Startup.ChangePasswordForm.ChangedPasswordConfirmation"), MessageBoxButton.OK);
        }
    }
}
