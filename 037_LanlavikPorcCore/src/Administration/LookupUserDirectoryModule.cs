using System;
using System.Collections.Generic;
using System.Linq;
using Lanlavik.Data;
using Lanlavik.Porc.Core.Common;
using Lanlavik.Progiciel.Data.Domain;
using Lanlavik.Progiciel.ServiceModel;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Data.Internal;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Porc.Core.Administration {
	/// <summary>
	/// Module de recherche sur les utilisateurs de l'annuaire.
	/// </summary>
	public class LookupUserDirectoryModule
		: UICustomLookupModule<LookupUserDirectoryModule, User, Guid, UserDirectoryParams> {

		/// <summary>
		/// When implemented in derived classes, converts the specified key to the corresponding
		/// entity.
		/// </summary>
		/// <remarks>
		/// This method is used when the lookup module's text is changed to retrieve the entity
		/// corresponding to the specified text in entity module.
		/// </remarks>
		/// <param name="key"> The key. </param>
		/// <returns> Corresponding entity. </returns>
		protected override User KeyToEntity(Guid key) {
			BusinessResult<User> result =
				this.InstanceFor(UserDirectoryDataProvider.Description).LoadUserDirectory(ClientContext.Current.DomainId, key);
			// Failures are reported through CheckBusinessResult, and the lookup then resolves to
			// null instead of throwing.
			this.CheckBusinessResult(result);
			return result.IsSuccess ? result.Value : null;
		}

		/// <summary>
		/// When implemented in derived classes, loads all entities.
		/// </summary>
		/// <returns> Loaded entities. </returns>
		protected override IEnumerable<User> LoadEntities() {
			BusinessResult<IEnumerable<User>> result =
				this.InstanceFor(UserDirectoryDataProvider.Description).LoadUsersDirectory(ClientContext.Current.DomainId);
			this.CheckBusinessResult(result);
			if (result.IsSuccess &&
				result.Value != null) {

				// The name filters are exact comparisons through AreEqual, not substring matches.
				// An empty name filter is skipped.
				if (!String.IsNullOrEmpty(Params.Entity.UserFirstName)) {
					result.Value = result.Value.Where(item => item.FirstName.AreEqual(this.Params.Entity.UserFirstName));
				}

				if (!String.IsNullOrEmpty(Params.Entity.UserLastName)) {
					result.Value = result.Value.Where(item => item.LastName.AreEqual(this.Params.Entity.UserLastName));
				}

				// Exclusion des utilisateurs de l'annuaire déjà lié à des utilisateurs PO
				if (Params.Entity.DirectoryUserLinkToPOUserIds != null) {
					// Hides directory users already linked to an application user, so the same
					// directory account cannot be picked twice. When the list of ids is null,
					// nothing is excluded.
					result.Value = result.Value.Where(item => !Params.Entity.DirectoryUserLinkToPOUserIds.Contains(item.Id));
				}
			}
			// The filters are deferred LINQ queries, so they run when the caller enumerates the
			// result. On failure an empty list is returned rather than null.
			return result.IsSuccess ? result.Value : new List<User>();
		}

		/// <summary>
		/// When implemented in derived classes, converts the specified entity to the corresponding text.
		/// </summary>
		/// <param name="view"> Entity view. </param>
		/// <returns> Corresponding text. </returns>
		protected override String ViewToText(EntityViewBase<User> view) {
			if (view == null)
				throw new ArgumentNullException("view");
			// The display text is the first name and last name separated by one space. A null part
			// is rendered as empty text.
			return view.Entity.FirstName + " "+ view.Entity.LastName;
		}
	}
}
