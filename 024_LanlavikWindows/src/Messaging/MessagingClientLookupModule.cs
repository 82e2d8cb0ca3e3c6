using System.Collections.Generic;
using System.Linq;
using Lanlavik.Windows.Lookups;
using Lanlavik.Windows.Lookups.Internal;
using Lanlavik.Messaging;
using System.Collections;

namespace Lanlavik.Windows.Messaging
{
	/// <summary>
	/// Lookup permettant d'afficher les différents clients email disponibles sur le poste
	/// </summary>
	class MessagingClientLookupModule : UIValueLookupModule<MessagingClientLookupModule, string, LookupParamsEmpty>
	{
		protected override IEnumerable<string> LoadValues()
		{
			// The list is built once per provider instance and then reused.
			MailProgramDataProvider dp = InstanceFor<MailProgramDataProvider>(MailProgramDataProvider.Description);
			return dp.DefaultMailPrograms;
		}
	}
}
