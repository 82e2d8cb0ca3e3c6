using System.Collections.Generic;
using Lanlavik.ComponentModel;
using Lanlavik.Rights;
using Lanlavik.Windows.Data;
using Lanlavik.Windows.Lookups;

namespace Lanlavik.Porc.Core.Health.Lists
{
	/// <summary>
	/// Liste déroulante des types d'événement des protocoles sanitaires
	/// </summary>
	public class LookupHealthProtocolEventKindModule : EnumLookupModule<LookupHealthProtocolEventKindModule, HealthProtocolEventKind, HealthProtocolEventKindParams>
	{
		/// <summary>
		/// Charge les valeurs de l'énumération
		/// </summary>
		/// <returns>les valeurs de l'énumération</returns>
		protected override IEnumerable<HealthProtocolEventKind> LoadValues()
		{
			// The event kinds offered depend on the population of the entity in the parameters, so
			// the list must be reloaded when that population changes.
			return HealthProtocolRule.GetEventKinds(Params.Entity.Population);
		}
	}
}
