using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Lanlavik.Porc.Core.Common.Modules;
using Lanlavik.Porc.Common.Administration;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.PropertyDescription;
using Lanlavik.Windows.Input;
using Lanlavik.ServiceModel;
using Lanlavik.Data;
using System.ComponentModel;
using Lanlavik.Rights;

namespace Lanlavik.Porc.Core.Administration
{   
    /// <summary>
    /// Module for the form InputHostedUserForm
    /// </summary>
    public class InputHostedUserModule : POInputListModule<HostedUser, HostedUserView>
    {
        [Browsable(false)]
        public static RightType HostedUserTypeRightType
        {
            // The user type column is visible only when the installed licence holds both the
            // Export and EP modules; if either is missing, the right resolves to hidden.
            get { return Windows.Rights.RightTypeHelper.VisibilityToRightType(Progiciel.ServiceModel.ClientContext.Current.InstalledLicence.HasLicenseModule(LicenseModule.Export) && Progiciel.ServiceModel.ClientContext.Current.InstalledLicence.HasLicenseModule(LicenseModule.EP)); }
        }

        [Browsable(false)]
        public static RightType IntegratedProfileRightType
        {
            // The integrated profile column needs only the Export licence module, so it can be
            // visible while the user type column stays hidden.
            get { return Windows.Rights.RightTypeHelper.VisibilityToRightType(Progiciel.ServiceModel.ClientContext.Current.InstalledLicence.HasLicenseModule(LicenseModule.Export)); }
        }

        #region Properties & Fields
        /// <summary>
        /// UI command : Use to Reset PassWord Command
        /// </summary>
        public static readonly ViewCommandProperty<InputHostedUserModule> ResetPasswordCommandProperty = new ViewCommandProperty<InputHostedUserModule>("ResetPasswordCommand",
                                                                                                                            ResetPasswordCommandProperty_Execute);

        /// <summary>
        /// Get Use to Reset PassWord Command
        /// </summary>
        public ViewCommand ResetPasswordCommand
        {
            get { return this.GetValue<ViewCommand>(ResetPasswordCommandProperty); }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// InputHostedUserModule constructor
        /// </summary>
        public InputHostedUserModule()
            : base(UIListModuleOptions.ItemSaveMode)
        {
        }


        #endregion

        #region Initialization
        /// <summary>
        /// module initialization
        /// </summary>
        public override void OnInitialized()
        {
            base.OnInitialized();

            // When a profile is added through its own screen, the notification assigns it to the
            // current hosted user without reselecting it.
            this.InstanceFor(Common.UINotifierDescriptions.ProfileAddedUINotifierDescription).Notified += new EventHandler<Common.UINotifierAddedEventArgs<POProfile>>(AddProfile_Notified);

            // Événements permettant l'initialiser le Login en fonction du "Nom" et du "Prénom" uniquement si le login n'a pas été saisie par le user
            HostedUserView.FirstNameProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<HostedUser, HostedUserView, String>>(UserName_Changed);
            // The same handler serves both name properties, so the login is rebuilt whichever of
            // the two changes, using the current value of the other.
            HostedUserView.LastNameProperty.Changed += new EventHandler<UpdatablePropertyChangedEventArgs<HostedUser, HostedUserView, String>>(UserName_Changed);
        }
		
        /// <summary>
        /// Méthode appelée au changement des propriétés FirstName et LastName
        /// Modification de la propriété Login en fonction du "Nom" et "Prénom", seulement si "Nom" et "Prénom" ne sont pas vide 
        /// </summary>
        /// <param name="sender">définis l'objet appelant</param>
        /// <param name="e">informations concernant l'interception</param>
        [SuppressMessage("Microsoft.Globalization", "CA1308:NormalizeStringsToUppercase", Justification = "Autorisé dans cette méthode.")]
        private void UserName_Changed(object sender, UpdatablePropertyChangedEventArgs<HostedUser, HostedUserView, string> e)
        {
            //Modification de la propriété Login en fonction du "Nom" et "Prénom", seulement si "Nom" et "Prénom" ne sont pas vide 
            //Modification seulement si le l'utilisateur n'a pas fait de modification sur ce champs 
            if (e.PropertyChangeTrigger == PropertyChangeTrigger.None)
            {
                //On met en miniscule la Propriéte FirstName
                string firstName = (e.EntityView.FirstName == null) ? string.Empty : e.EntityView.FirstName.ToLowerInvariant();
                //On met en miniscule la Propriéte LastName
                string lastName = (e.EntityView.LastName == null) ? string.Empty : e.EntityView.LastName.ToLowerInvariant();

                //Modification de la propriété Login en fonction du "Nom" et "Prénom", seulement si "Nom" et "Prénom" ne sont pas vide 
                if (string.IsNullOrEmpty(firstName) == false && string.IsNullOrEmpty(lastName) == false)
                {
                    // Both names are lowercased before generation, so "Jean" and "DUPONT" give the
                    // same login as "jean" and "dupont".
                    string login = Progiciel.Data.Authentication.UserDirectoryHelper.GenerateUserLogin(firstName, lastName);
                    // Logins longer than the configured maximum are truncated rather than
                    // rejected; with a maximum of 20, a 25-character login keeps its first 20
                    // characters.
                    if (login.Length > FrameworkResources.Instance.GetInteger("Startup.DomainInitialization.MaxLoginSize"))
                    {
                        login = login.Substring(0, FrameworkResources.Instance.GetInteger("Startup.DomainInitialization.MaxLoginSize"));
                    }

                    //Modification de la propriété Login seulement si l'utilisateur n'avait pas encore saisi le Login
                    if (!e.EntityView.States.IsActive(HostedUserView.LogOnChangedByUserState))
                    {
                        // Once the user has typed a login, LogOnChangedByUserState stays active
                        // and later name edits no longer overwrite it.
                        e.EntityView.Login = login;
                    }
                }
            }
        }

		/// <summary>
        /// Méthode appelée à la notification d'un profil ajouté 
        /// </summary>
        /// <param name="sender">Information concernant l'objet déclenchant l'événement</param>
        /// <param name="e">Paramètre de l'événement</param>
        private void AddProfile_Notified(object sender, Common.UINotifierAddedEventArgs<POProfile> e)
        {
            //Debut d'edition, CurrentItems contient allways un ou plusieurs item (Mode list ou item)
            this.CurrentItems.CurrentItem.BeginEdit();
            //Modification de IntegratedProfileId en fonction de l'ID du profil intégré ajouté
            this.CurrentItems.CurrentItem.IntegratedProfileId = e.Value.Id;
        }
        #endregion       

        #region Overridden methods
        /// <summary>
        /// Method which loads the data from WCF service
        /// </summary>
        /// <returns>The loaded data and the result of the load</returns>
        protected override BusinessResult<IList<HostedUser>> Load()
        {
            // The service returns a List while the base class expects an IList, so its messages
            // and status are merged into a result of the expected type.
            BusinessResult<IList<HostedUser>> brListHostedUsers = new BusinessResult<IList<HostedUser>>();

            BusinessResult<List<HostedUser>> brHostedUsers = ServiceProviderHelper<IHostedUserService>.Instance.LoadHostedUsers();
            brListHostedUsers.Merge(brHostedUsers);

            // The value is copied even when the load fails, so callers must check the merged
            // result before using it.
            brListHostedUsers.Value = brHostedUsers.Value;

            return brListHostedUsers;
        }

        /// <summary>
        /// Method which add the item to the database
        /// </summary>
        /// <param name="entity">The item to add to the DB</param>
        /// <returns>Result information about the operation</returns>
        protected override BusinessResult Add(HostedUser entity)
        {
            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }

            // The service returns the new Guid; it is written back to the entity only on success,
            // so a failed add leaves the entity's Id unchanged.
            BusinessResult<Guid> brHostedUser = ServiceProviderHelper<IHostedUserService>.Instance.AddHostedUser(entity);

            if (brHostedUser.IsSuccess)
            {
                entity.Id = brHostedUser.Value;
            }

            return brHostedUser;
        }

        /// <summary>
        /// Method which update the item to the database
        /// </summary>
        /// <param name="entity">The item to modify to the DB</param>
        /// <returns>Result information about the operation</returns>
        protected override BusinessResult Update(HostedUser entity)
        {
            return ServiceProviderHelper<IHostedUserService>.Instance.UpdateHostedUser(entity);
        }

        /// <summary>
        /// Method which remove the items from the database
        /// </summary>
        /// <param name="entities">List of item to remove from the DB</param>
        /// <returns>Result information about the operation</returns>
        protected override BusinessResult<IList<HostedUser>> Delete(IList<HostedUser> entities)
        {
            BusinessResult<IList<HostedUser>> brListHostedUser = new BusinessResult<IList<HostedUser>>();

            // Only the ids are sent to the service, and the entities themselves stay on the
            // client.
            var idToDelete = entities.Select(entity => entity.Id);
            BusinessResult<List<Guid>> brDelete = ServiceProviderHelper<IHostedUserService>.Instance.DeleteHostedUsers(idToDelete.ToList());
            brListHostedUser.Merge(brDelete);

            if (brListHostedUser.IsSuccess && brDelete.Value != null)
            {
                // Only entities whose ids the service reports as deleted are returned, so partly
                // failed deletions leave the rest in the list. If the service returns a null list,
                // the value stays unset.
                brListHostedUser.Value = entities.Where(entity => brDelete.Value.Contains(entity.Id)).ToList();
            }

            return brListHostedUser;
        }
        #endregion

        #region Command Handlers

        /// <summary>
        /// Method to reset the password
        /// </summary>
        /// <param name="sender">Source of the event</param>
        /// <param name="e">Event Data</param>
        private static void ResetPasswordCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputHostedUserModule> e)
        {
            // Without a selected user the command does nothing and shows no confirmation.
            if (e.EntityView.CurrentItems.CurrentItem != null)
            {
                if (Windows.DialogBox.Confirm("Core.Administration.InputHostedUserForm.ResetPasswordConfirm")
                                                                    == System.Windows.MessageBoxResult.OK)
                {
                    // BeginEdit must come first, so the flag and the cleared password fields are
                    // part of an edit that can be saved or cancelled.
                    e.EntityView.CurrentItems.CurrentItem.BeginEdit();
                    e.EntityView.CurrentItems.CurrentItem.ResetPassword = true;
                    // Both password fields are cleared together, so a stale confirmation cannot be
                    // left that fails to match an empty password.
                    e.EntityView.CurrentItems.CurrentItem.Password = null;
                    e.EntityView.CurrentItems.CurrentItem.PasswordConfirmation = null;
                }
            }
        }
        #endregion
    }    
}
