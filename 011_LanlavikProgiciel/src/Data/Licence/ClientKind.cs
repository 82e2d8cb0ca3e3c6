/*
 * Licence client categories, whose descriptions come from the framework resources under
 * Licence.ClientKind; only the named members valued 0 to 5 carry a description attribute.
 */
using Lanlavik.Data;
using Lanlavik.Resources;

namespace Lanlavik.Progiciel.Data.Licence
{
	[EnumDescription("Licence.ClientKind")]
	public enum ClientKind
	{
		[EnumValueDescription("Lanlavik", ResourcesSource.Framework)] 
		Lanlavik = 0,
		[EnumValueDescription("Provider", ResourcesSource.Framework)]
		Provider = 1,
		[EnumValueDescription("Individual", ResourcesSource.Framework)]
		Individual = 2,
		[EnumValueDescription("School", ResourcesSource.Framework)]
		School = 3,
		/// <summary>
		/// IndependantFarm and Mono are other names for Individual (2), and ClientServer for Domain
		/// (4); since every value is explicit, none of them shifts the numbering.
		/// </summary>
		IndependantFarm = Individual,
		[EnumValueDescription("Domain", ResourcesSource.Framework)]
		Domain = 4,
		[EnumValueDescription("DomainIndependantFarm", ResourcesSource.Framework)]
		DomainIndependantFarm = 5,
		/// <summary>Edition de démonstration.</summary>
		DemoEdition = 6,
		/// <summary>Indépendant (tous les utilisateurs du domaine comptent).</summary>
		Freelance = 7,
		Mono = Individual,
		ClientServer = Domain,
		Company = 8,
		Delegation = 9,
		/// <summary>Licence fournisseur (formation).</summary>
		ProviderTraining = 10,
		/// <summary>Licence fournisseur (conception).</summary>
		ProviderConception = 11,
	}
}
