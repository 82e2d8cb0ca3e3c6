/*
 * Drives the administration list of users: it loads, adds, updates and deletes them through the
 * user service, and keeps the linked user-directory record in step after each successful add or
 * update. Once the module is initialised, its handlers react to edits of the current user. A login
 * typed by hand is checked against the directory. A first and last name entered by the user
 * produce a suggested login, or offer a directory user to link. Validation blocks removing the
 * admin flag from the only admin in the list. Two view commands open the portfolio form and mark
 * the current user's password for reset.
 */
namespace Lanlavik.Porc.Core.Administration
{
	using System;
	using System.Linq;
	using System.Collections.Generic;
	using System.Windows;
	using System.Windows.Documents;
	using System.Windows.Controls;
	using System.Reflection;
	using Lanlavik.Data;
	using Lanlavik;
	using Lanlavik.Windows.Data;
	using Lanlavik.Windows.Data.Internal;
	using Lanlavik.Windows.Data.PropertyDescription;
	using Lanlavik.Windows;
	using Lanlavik.Windows.Input;
	using Lanlavik.Windows.Lookups;
	using Lanlavik.Windows.Controls;
	using Lanlavik.ComponentModel;
	using Lanlavik.Porc.Core.Administration.InputPOUser;
	using Lanlavik.Porc.Core.Common;
	using Lanlavik.ServiceModel;
	using Lanlavik.Porc.Common;
	using Lanlavik.Progiciel.Data.Domain;
	using Lanlavik.Progiciel.Data.Authentication;
	using Lanlavik.Porc.Core;
	using Lanlavik.Porc.Core.Common.Modules;
	using System.Diagnostics.CodeAnalysis;
	using Lanlavik.Progiciel.ServiceModel;
	
	/// <summary>
	/// Module d'entrée pour les utilisateurs.
	/// </summary>
	public class InputPOUserModule : POInputListModule<POUser, InputPOUser.POUserView>
	{
		#region Public properties

		#region ViewCommands

		/// <summary>
		/// Commande "PortFolio".
		/// </summary>
		public ViewCommand PortFolioCommand
		{
			get { return this.GetValue(PortFolioCommandProperty); }
		}
		
		/// <summary>
		/// Propriété "PortFolioCommand" de la vue.
		/// </summary>
		public static readonly ViewBase<ListOfEntities<POUser>>.ViewCommandProperty<InputPOUserModule> PortFolioCommandProperty = new ViewBase<ListOfEntities<POUser>>.ViewCommandProperty<InputPOUserModule>("PortFolioCommand", PortFolioCommandProperty_Execute);

		/// <summary>
		/// Runs the portfolio command for the module that raised it, through the view's manager and
		/// its current item.
		/// </summary>
		private static void PortFolioCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputPOUserModule> e)
		{
			// The portfolio form is opened only when saving the pending changes succeeds, so it
			// always receives the id of a saved user.
			if (e.EntityView.Manager.SaveExecutedDefault(sender))
			{
				// The using block disposes the form once the modal dialog returns.
				using (InputPortFolioForm inputPortFolioForm = new InputPortFolioForm())
				{
					inputPortFolioForm.ShowModal(e.EntityView.CurrentItems.CurrentItem.Id);
				}
			}
		}
		
		/// <summary>
		/// Commande "ResetPassword".
		/// </summary>
		public ViewCommand ResetPasswordCommand
		{
			get { return this.GetValue(ResetPasswordCommandProperty); }
		}
		
		/// <summary>
		/// Propriété "ResetPasswordCommand" de la vue.
		/// </summary>
		public static readonly ViewBase<ListOfEntities<POUser>>.ViewCommandProperty<InputPOUserModule> ResetPasswordCommandProperty = new ViewBase<ListOfEntities<POUser>>.ViewCommandProperty<InputPOUserModule>("ResetPasswordCommand", ResetPasswordCommandProperty_Execute);

		/// <summary>
		/// Marks the current user so that its password is reset when it is saved, and clears both
		/// password fields.
		/// </summary>
		private static void ResetPasswordCommandProperty_Execute(object sender, ViewCommandExecutedEventArgs<InputPOUserModule> e)
		{
			// Nothing is changed when there is no current item or when the user does not confirm
			// with OK.
			if (e.EntityView.CurrentItems.CurrentItem != null && Windows.DialogBox.Confirm("Core.Administration.InputPOUserForm.ResetPasswordConfirm") == MessageBoxResult.OK)
			{
				// BeginEdit puts the item into edit mode before the fields change, so the reset is
				// saved like any other edit.
				e.EntityView.CurrentItems.CurrentItem.BeginEdit();
				e.EntityView.CurrentItems.CurrentItem.ResetPassword = true;
				e.EntityView.CurrentItems.CurrentItem.Password = null;
				e.EntityView.CurrentItems.CurrentItem.PasswordConfirmation = null;
			}
		}
		#endregion
		#endregion

		#region Constructor

		/// <summary>
		/// Constructeur.
		/// </summary>
		public InputPOUserModule() : base(UIListModuleOptions.ItemSaveMode)
		{
		}
		#endregion

		#region Override methods

		/// <summary>
		/// Méthode invoquée à l'initialisation du module.
		/// </summary>
		public override void OnInitialized()
		{
			// The base initialisation runs first, before the module subscribes to notifiers and to
			// the property events of the user view.
			base.OnInitialized();
			// Both notifier handlers write to the first profile of the current user, so they rely
			// on a current item with at least one profile.
			InstanceFor(UINotifierDescriptions.PortFolioChangedUINotifierDescription).Notified += PortFolioChanged_Notified;
			InstanceFor(UINotifierDescriptions.ProfileAddedUINotifierDescription).Notified += AddProfile_Notified;
			// These handlers are static events of the view description, so they receive the edited
			// view through their event arguments rather than through this module.
			POUserView.POUserViewInstance.Validating += POUserViewInstance_Validating;
			POUserView.LoginProperty.Changing += LoginProperty_Changing;
			POUserView.FirstNameProperty.Changed += UserName_Changed;
			POUserView.LastNameProperty.Changed += UserName_Changed;
		}

		/// <summary>
		/// Copies the portfolio's access-all-production-units flag onto the first profile, then
		/// refreshes the item so the change is displayed.
		/// </summary>
		private void PortFolioChanged_Notified(object sender, PortFolioChangedEventArgs e)
		{
			// SetValueWithoutEdit changes the value without starting an edit of the profile.
			this.CurrentItems.CurrentItem.UserProfiles[0].SetValueWithoutEdit(POUserProfileView.AccessAllProductionUnitProperty, (bool?)e.AccessAllProdutionUnit);
			this.CurrentItems.CurrentItem.Refresh();
		}

		/// <summary>
		/// Unlike the portfolio handler, this one starts an edit, so assigning the new profile
		/// leaves the current user pending a save.
		/// </summary>
		private void AddProfile_Notified(object sender, UINotifierAddedEventArgs<POProfile> e)
		{
			this.CurrentItems.CurrentItem.UserProfiles[0].BeginEdit();
			this.CurrentItems.CurrentItem.UserProfiles[0].ProfileId = e.Value.Id;
		}

		/// <summary>
		/// Stops the last admin from losing the admin flag. For example, if the list holds admin A
		/// and non-admin B, clearing IsAdmin on A raises the LastAdmin error, but with two admins
		/// no error is raised.
		/// </summary>
		private void POUserViewInstance_Validating(object sender, EntityInstancePropertyValidatingEventArgs<POUser, POUserView> e)
		{
			List<POUser> admins = this.CurrentEntities.Where(user => user.IsAdmin).ToList();
			if (admins.Count == 1 && e.EntityView.UpdatingEntity.Id.IsEqual(admins[0].Id) && !e.EntityView.UpdatingEntity.IsAdmin)
			{
				e.EntityView.CheckBusinessError(() => e.EntityView.IsAdmin, BusinessErrorKindsCore.UserLastAdmin, "//Core.Administration.Errors.LastAdmin");
			}
		}

		/// <summary>
		/// Before a new login is accepted, looks it up in the user directory and decides whether to
		/// link to that directory entry, reject the value or let it through.
		/// </summary>
		private void LoginProperty_Changing(object sender, UpdatablePropertyChangingEventArgs<POUser, POUserView, string> e)
		{
			BusinessResult<User> brUserDirectory = e.EntityView.Module.InstanceFor(UserDirectoryDataProvider.Description).LoadLogOnUserDirectory(ClientContext.Current.DomainId, e.ProposedValue);
			// When the lookup fails, or no directory user or an empty login comes back, the
			// proposed value is accepted unchanged.
			if (brUserDirectory.IsSuccess && brUserDirectory.Value != null)
			{
				if (!string.IsNullOrEmpty(brUserDirectory.Value.Login))
				{
					// Asks the service which of the given directory ids are already linked to a
					// user, and merges that outcome so that a failure there also stops the checks.
					BusinessResult<List<Guid>> brLinkUsers = ServiceProviderHelper<IPOUserService>.Instance.ExistUsersByUserDirectoryIds(new List<Guid> { brUserDirectory.Value.Id });
					brUserDirectory.Merge(brLinkUsers);
					if (brUserDirectory.IsSuccess)
					{
						// The directory user is offered only if no user is linked to it yet and
						// its first and last names match the view's. Otherwise the login is
						// treated as taken.
						if (!brLinkUsers.Value.Contains(brUserDirectory.Value.Id) && POStringHelper.AreEqual(brUserDirectory.Value.FirstName, e.EntityView.FirstName) && POStringHelper.AreEqual(brUserDirectory.Value.LastName, e.EntityView.LastName))
						{
							// Answering anything but OK cancels the new login value.
							e.CancelValue = !(Windows.DialogBox.Confirm(ApplicationResources.Instance.GetString("Core.Administration.InputPOUserForm.UserDirectoryConfirm", e.ProposedValue)) == MessageBoxResult.OK);
							if (!e.CancelValue)
							{
								// After confirmation, the view takes the directory user's id,
								// names and email, which links the user to that directory entry.
								e.EntityView.UserDirectoryId = brUserDirectory.Value.Id;
								e.EntityView.FirstName = brUserDirectory.Value.FirstName;
								e.EntityView.LastName = brUserDirectory.Value.LastName;
								e.EntityView.Email = brUserDirectory.Value.Email;
							}
						}
						else
						{
							Windows.DialogBox.Warning(ApplicationResources.Instance.GetString("Core.Administration.Errors.LoginExist", e.ProposedValue));
							e.CancelValue = true;
						}
					}
				}
			}
		}

		/// <summary>
		/// The suppression covers the ToLowerInvariant calls below, which lower-case the names
		/// before a login is built from them.
		/// </summary>
		[SuppressMessage("Microsoft.Globalization", "CA1308:NormalizeStringsToUppercase", Justification = "Autorisé dans cette méthode.")]
		private void UserName_Changed(object sender, UpdatablePropertyChangedEventArgs<POUser, POUserView, string> e)
		{
			// Only changes made by the user run this logic, so values set by code, such as the
			// directory copy in UserNameChange_BellatroPO, do not run it again.
			if (e.PropertyChangeTrigger == PropertyChangeTrigger.User)
			{
				string firstName = e.EntityView.FirstName == null ? string.Empty : e.EntityView.FirstName.ToLowerInvariant();
				string lastName = e.EntityView.LastName == null ? string.Empty : e.EntityView.LastName.ToLowerInvariant();
				// A login is produced only when both names are non-empty after null has been
				// turned into an empty string.
				if (!string.IsNullOrEmpty(firstName) && !string.IsNullOrEmpty(lastName))
				{
					string login = UserDirectoryHelper.GenerateUserLogin(firstName, lastName);
					// The generated login is cut to the configured maximum size. For example, a
					// 10-character login with a maximum of 8 keeps its first 8 characters.
					if (login.Length > FrameworkResources.Instance.GetInteger("Startup.DomainInitialization.MaxLoginSize"))
					{
						login = login.Substring(0, FrameworkResources.Instance.GetInteger("Startup.DomainInitialization.MaxLoginSize"));
					}
					BusinessResult<User> brUserDirectory = this.InstanceFor(UserDirectoryDataProvider.Description).LoadLogOnUserDirectory(ClientContext.Current.DomainId, login);
					// The suggested login is blanked when the directory lookup fails or when a
					// directory user already has exactly that login, so no taken login is
					// proposed.
					if (!brUserDirectory.IsSuccess || (brUserDirectory.Value != null && brUserDirectory.Value.Login == login))
					{
						login = string.Empty;
					}
					// A login the user has already changed by hand is left alone; only otherwise
					// does the directory matching run.
					if (!e.EntityView.States.IsActive(POUserView.LogOnChangedByUserState))
					{
						UserNameChange_BellatroPO(firstName, lastName, login, e.EntityView);
					}
					// Any lookup error is still reported on the view, even after the login has
					// been blanked.
					e.EntityView.CheckBusinessResult(brUserDirectory);
				}
			}
		}

		/// <summary>
		/// Looks for directory users with the same first and last name that no user is linked to
		/// yet. It lets the user pick one of them, or falls back to an unlinked user with the
		/// generated login.
		/// </summary>
		private void UserNameChange_BellatroPO(string firstName, string lastName, string login, POUserView userView)
		{
			BusinessResult<List<User>> brUsersDirectory = this.InstanceFor(UserDirectoryDataProvider.Description).LoadFirstLastNameUsersDirectory(ClientContext.Current.DomainId, firstName, lastName);
			if (brUsersDirectory.IsSuccess)
			{
				if (!EnumerableHelper.IsNullOrEmpty(brUsersDirectory.Value))
				{
					// Collects the ids of every matching directory user and asks the service which
					// ones are already linked.
					BusinessResult<List<Guid>> brLinkUsers = ServiceProviderHelper<IPOUserService>.Instance.ExistUsersByUserDirectoryIds(brUsersDirectory.Value.Select(item => item.Id).ToList());
					brUsersDirectory.Merge(brLinkUsers);
					if (brUsersDirectory.IsSuccess)
					{
						// Only the directory users that are not linked remain, and these are
						// offered in the lookup.
						brUsersDirectory.Value = brUsersDirectory.Value.Where(directoryUser => !brLinkUsers.Value.Contains(directoryUser.Id)).ToList();
						if (brUsersDirectory.Value.Count > 0)
						{
							// A single-selection lookup over the user directory, filled in by
							// UserDirectoryLookup_Initialize.
							LookupHelper helper = LookupHelper.CreateHelper();
							helper.KindId = "UserDirectoryLookup";
							helper.SelectedKeys = new List<Guid>();
							helper.IsMultiSelection = false;
							LookupUserDirectoryModule.LookupEvents[helper].Initialize += UserDirectoryLookup_Initialize;
							// When a directory user is chosen, the view copies its id, names,
							// login and email. Cancelling, or choosing nothing, unlinks the user
							// and applies the generated login instead.
							if (helper.ShowDialog() == DialogResult.Ok && helper.SelectedKeys.Count > 0)
							{
								// The chosen key is searched only among the filtered, unlinked
								// directory users.
								User updatedUserDirectory = brUsersDirectory.Value.Where(item => item.Id == (Guid)helper.SelectedKeys[0]).FirstOrDefault();
								userView.UserDirectoryId = updatedUserDirectory.Id;
								userView.FirstName = updatedUserDirectory.FirstName;
								userView.LastName = updatedUserDirectory.LastName;
								userView.Login = updatedUserDirectory.Login;
								userView.Email = updatedUserDirectory.Email;
							}
							else
							{
								// Guid.Empty marks the user as not linked to any directory entry.
								userView.UserDirectoryId = Guid.Empty;
								userView.Login = login;
							}
						}
						else
						{
							userView.UserDirectoryId = Guid.Empty;
							userView.Login = login;
						}
					}
				}
				else
				{
					userView.UserDirectoryId = Guid.Empty;
					userView.Login = login;
				}
			}
			// Reports any error from the name search or from the linked-id query. When the search
			// fails, the view's login and link are left unchanged.
			this.CheckBusinessResult(brUsersDirectory);
		}
		
		/// <summary>
		/// Gives the directory lookup the current user's names and the directory ids already linked
		/// to users in the list.
		/// </summary>
		private void UserDirectoryLookup_Initialize(object sender, InitializeLookupModuleEventArgs<UserDirectoryParams> e)
		{
			e.Params.UserFirstName = this.CurrentItems.CurrentItem.FirstName;
			e.Params.UserLastName = this.CurrentItems.CurrentItem.LastName;
			e.Params.DirectoryUserLinkToPOUserIds = this.CurrentEntities.Select(item => item.UserDirectoryId).ToList();
		}

		/// <summary>
		/// Charge la liste des utilisateurs.
		/// </summary>
		///
		/// <returns>Informations métier.</returns>
		protected override BusinessResult<IList<POUser>> Load()
		{
			// The service returns a List, so its status is merged into an IList result and its
			// value is then assigned to it.
			BusinessResult<IList<POUser>> brUsers = new BusinessResult<IList<POUser>>();
			BusinessResult<List<POUser>> brUserList = ServiceProviderHelper<IPOUserService>.Instance.LoadUsers(this.CurrentNavigationContext.FarmGroupId);

			brUsers.Merge(brUserList);
			brUsers.Value = brUserList.Value;

			return brUsers;
		}

		/// <summary>
		/// Ajoute un utilisateur au modèle.
		/// </summary>
		///
		/// <param name="entity">Entité à ajouter.</param>
		///
		/// <returns>Informations métier.</returns>
		protected override BusinessResult Add(POUser entity)
		{
			if (entity == null)
			{
				throw new ArgumentNullException("entity");
			}
			// The service returns a directory id. When that id is not empty it becomes the
			// entity's UserDirectoryId before the directory record is written.
			BusinessResult<Guid> brAdd = ServiceProviderHelper<IPOUserService>.Instance.AddUser(this.CurrentNavigationContext.FarmGroupId, entity);
			if (brAdd.IsSuccess)
			{
				if (!brAdd.Value.IsNullOrEmpty())
				{
					entity.UserDirectoryId = brAdd.Value;
				}
				// The directory record is rebuilt from the entity and written only after a
				// successful add. The add's own result is what gets returned.
				this.InstanceFor(UserDirectoryDataProvider.Description).UpdateUser(POUserRule.CreateUserDirectory(ClientContext.Current.DomainId, ClientContext.Current.ClientId, entity));
			}
			return brAdd;
		}

		/// <summary>
		/// Modifie un utilisateur dans le modèle.
		/// </summary>
		///
		/// <param name="entity">Entité à modifier.</param>
		///
		/// <returns>Informations métier.</returns>
		protected override BusinessResult Update(POUser entity)
		{
			if (entity == null)
			{
				throw new ArgumentNullException("entity");
			}
			// Follows the same steps as Add: apply the returned directory id, then update the
			// directory record only on success.
			BusinessResult<Guid> brUpdate = ServiceProviderHelper<IPOUserService>.Instance.UpdateUser(this.CurrentNavigationContext.FarmGroupId, entity);
			if (brUpdate.IsSuccess)
			{
				if (!brUpdate.Value.IsNullOrEmpty())
				{
					entity.UserDirectoryId = brUpdate.Value;
				}
				this.InstanceFor(UserDirectoryDataProvider.Description).UpdateUser(POUserRule.CreateUserDirectory(ClientContext.Current.DomainId, ClientContext.Current.ClientId, entity));
			}
			return brUpdate;
		}

		/// <summary>
		/// Supprime des utilisateurs du modèle.
		/// </summary>
		///
		/// <param name="entities">Entités à supprimer.</param>
		///
		/// <returns>Informations métier contenant la liste des entités supprimées.</returns>
		protected override BusinessResult<IList<POUser>> Delete(IList<POUser> entities)
		{
			if (entities == null)
			{
				throw new ArgumentNullException("entities");
			}
			// With an empty input list, an empty result is returned and the service is not called.
			BusinessResult<IList<POUser>> brDeletedEntities = new BusinessResult<IList<POUser>>();
			IEnumerable<Guid> ids = entities.Select(entity => entity.Id);
			if (!ids.IsEmpty())
			{
				// The current user's id is passed along with the ids to delete. The service
				// answers with the list of ids it deleted.
				BusinessResult<List<Guid>> brDelete = ServiceProviderHelper<IPOUserService>.Instance.DeleteUsers(this.CurrentNavigationContext.FarmGroupId, ids.ToList(), UserContext.Current.Id);
				brDeletedEntities.Merge(brDelete);
				if (brDeletedEntities.IsSuccess && brDelete != null)
				{
					// Only the entities whose ids the service reported as deleted are returned as
					// removed.
					brDeletedEntities.Value = entities.Where(entity => brDelete.Value.Contains(entity.Id)).ToList();
					foreach (POUser entity in entities)
					{
						if (!brDelete.Value.Contains(entity.Id))
						{
							this.InstanceFor(UserDirectoryDataProvider.Description).DeleteUser(entity.UserDirectoryId);
						}
					}
				}
			}
			return brDeletedEntities;
		}

		/// <summary>
		/// Retourne une valeur texte à partir d'une entité.
		/// </summary>
		///
		/// <param name="entity">Entité.</param>
		///
		/// <returns>Valeur texte.</returns>
		protected override string EntityToText(POUser entity)
		{
			if (entity == null)
			{
				throw new ArgumentNullException("entity");
			}
			// A null name concatenates as an empty string, so a user with first name A and no last
			// name gives "A ".
			return entity.FirstName + " " + entity.LastName;
		}
		#endregion
	}
}
