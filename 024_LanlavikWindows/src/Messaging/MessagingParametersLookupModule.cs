/*
 * Looks up messaging accounts keyed by Guid and shows each one by its AccountName. Entities come
 * from the messaging parameters data provider. A failed business result yields null rather than a
 * value, both for the list and for a single key.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Lanlavik.Data;
using Lanlavik.Data.Messaging;
using Lanlavik.Messaging;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Windows.Messaging
{
	/// <summary>
	/// Lookup des comptes de messagerie : ceux des identifiants passés en paramètres, tous sinon.
	/// </summary>
	internal class MessagingParametersLookupModule : UICustomLookupModule<MessagingParametersLookupModule, MessagingParameter, Guid, MessageParametersLookupParam>
	{
		protected override IEnumerable<MessagingParameter> LoadEntities()
		{
			IMessagingParametersDataProvider provider = InstanceFor(MessageManager.messagingParametersDataProviderDescriptionInternal);
			// With ParameterIdList holding, for example, two ids, only those two accounts are
			// fetched; with an empty list, every account is fetched.
			BusinessResult<List<MessagingParameter>> result = Params.Entity.ParameterIdList.Count > 0
				? provider.GetMessagingParameters(new Collection<Guid>(Params.Entity.ParameterIdList))
				: provider.GetMessagingParameters();
			return CheckBusinessResult(result) ? result.Value : null;
		}

		protected override MessagingParameter KeyToEntity(Guid key)
		{
			BusinessResult<MessagingParameter> result = InstanceFor(MessageManager.messagingParametersDataProviderDescriptionInternal).GetMessagingParameter(key);
			return CheckBusinessResult(result) ? result.Value : null;
		}

		protected override Guid EntityToKey(MessagingParameter entity)
		{
			// A null entity maps to Guid.Empty.
			return entity == null ? Guid.Empty : entity.Id;
		}

		protected override string ViewToText(EntityViewBase<MessagingParameter> view)
		{
			// A null view shows as empty text.
			return view == null ? string.Empty : view.Entity.AccountName;
		}
	}
}
